/*
 * Code-behind for a DevExpress window: it loads the XAML layout, attaches itself to the
 * application's main window, and forwards left-button releases on the list to the command of the
 * CarInfosViewModel set as its DataContext.
 */
namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Views
{
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using LansaLin.CommonControlLibrary.CaseJudege;
    using LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels;

    /// <summary>
    /// CarsInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CarsInfoWindow : DevExpress.Xpf.Core.DXWindow
    {
        public CarsInfoWindow()
        {
            InitializeComponent();
            // Application.Current.MainWindow must already exist; as owner it keeps this window
            // above it and closes this window when it closes.
            this.Owner = Application.Current.MainWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;   
        }                                                

        /// <summary>
        /// A click on the entry that is already selected reloads it into the form.
        /// </summary>
        private void ListBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((CarInfosViewModel)this.DataContext).PreviewMouseLeftButtonUpCmd.Execute(e);
        }
    }
}
