using System.Windows;
using System.Windows.Input;
using LansaLin.CommonControlLibrary.ViewModels;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 修改密码窗口，DataContext 为 XAML 中的 <see cref="PasswordSettingViewModel"/>
    /// </summary>
    public partial class PasswordSettingView : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PasswordSettingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 密码框不能绑定，输入时把三个密码交给 view model
        /// </summary>
        private void Password_Changed(object sender, RoutedEventArgs e)
        {
            // The DataContext is set in XAML. If it is not this view model, the input is ignored.
            PasswordSettingViewModel viewModel = this.DataContext as PasswordSettingViewModel;
            if (viewModel != null)
            {
                // Whichever box changed, all three are copied, so the view model always holds the
                // current text of every box.
                viewModel.OldPassword = this.pbOld.Password;
                viewModel.NewPassword = this.pbNew.Password;
                viewModel.NewPasswordConfirmed = this.pbConfirm.Password;
            }
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
