namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Views
{
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using System.Windows;
    using System.Windows.Controls;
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
            // Owning the main window keeps this dialog in front of it and closes it with it.
            // Application.Current must exist before construction.
            this.Owner = Application.Current.MainWindow;
            // CenterScreen centres on the screen, not on the owner.
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;   
        }                                                
    }
}
