namespace LansaLin.CommonControlLibrary.CaseJudege.InformationInput.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// ThingsInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ThingsInfoWindow : DevExpress.Xpf.Core.DXWindow
    {
        public ThingsInfoWindow()
        {
            InitializeComponent();
            // Owned by the main window, so it stays in front of it and closes with it.
            this.Owner = Application.Current.MainWindow;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;                      
        }          
    }
}
