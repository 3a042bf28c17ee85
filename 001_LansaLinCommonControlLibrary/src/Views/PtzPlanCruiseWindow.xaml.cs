/*
 * Hosts a plan-cruise view model in a window and lets that view model close it. The view-model
 * constructor sets the DataContext and, once the window has loaded, hooks the model's CloseEvent
 * to Close; the parameterless constructor does neither.
 */
using System.Windows;
using System.Windows.Controls;
using LansaLin.CommonControlLibrary.ViewModels;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// PtzPlanCruiseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PtzPlanCruiseWindow : Window
    {
        #region PtzPlanCruiseWindow 构造函数

        public PtzPlanCruiseWindow()
        {
            InitializeComponent();
        }

        public PtzPlanCruiseWindow(PtzPlanCruiseViewModel vm)
        {
            InitializeComponent();

            DataContext = vm;

            // Hooking up waits for Loaded, so the close subscription is made only after the window
            // is shown.
            this.Loaded += PtzPlanCruiseWindow_Loaded;
        }

        #endregion
        
        private void PtzPlanCruiseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // A failed cast yields null, so a DataContext of another type leaves CloseEvent
            // unhooked.
            var vm = this.DataContext as PtzPlanCruiseViewModel;
            if (vm != null)
            {
                vm.CloseEvent += Close;
            }
        }
    }
}
