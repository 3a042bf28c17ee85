namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using LansaLin.CommonControlLibrary.CaseJudege.InformationInput.ViewModels;

    /// <summary>
    /// PersonsInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PersonsInfoWindow : DevExpress.Xpf.Core.DXWindow
    {
        public PersonsInfoWindow()
        {
            InitializeComponent();
            // Owned by the main window, so it stays in front of it and closes with it.
            this.Owner = Application.Current.MainWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;                      
        }

        /// <summary>
        /// A click on the entry that is already selected reloads it into the form.
        /// </summary>
        private void ListBox_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((PersonInfosViewModel)this.DataContext).PreviewMouseLeftButtonUpCmd.Execute(e);
        }
    }
}
