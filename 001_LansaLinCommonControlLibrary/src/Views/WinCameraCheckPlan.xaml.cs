using LansaLin.CommonControlLibrary.ViewModels;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// WinCameraCheckPlan.xaml 的交互逻辑
    /// </summary>
    public partial class WinCameraCheckPlan : Window
    {
        public Action SaveSucceedAction;

        public WinCameraCheckPlan(WinCameraCheckPlanViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
            this.pbFtpPwd.Password = viewModel.FtpPwd ?? string.Empty;
            viewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// Loads the camera tree when the window opens.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as WinCameraCheckPlanViewModel)?.LoadedCommand.Execute(null);
        }

        /// <summary>
        /// A password box can't be bound: its text goes to the view model as it is typed.
        /// </summary>
        private void FtpPwd_PasswordChanged(object sender, RoutedEventArgs e)
        {
            WinCameraCheckPlanViewModel viewModel = this.DataContext as WinCameraCheckPlanViewModel;
            if (viewModel != null)
            {
                viewModel.FtpPwd = this.pbFtpPwd.Password;
            }
        }

        /// <summary>
        /// The view model clears the password when anonymous login is toggled; the box follows. Other
        /// properties also change on the tree-loading thread, so they are left alone.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "FtpPwd")
            {
                return;
            }
            string password = (sender as WinCameraCheckPlanViewModel).FtpPwd ?? string.Empty;
            if (this.pbFtpPwd.Password != password)
            {
                this.pbFtpPwd.Password = password;
            }
        }

        /// <summary>
        /// A click on a node's check box (not the view model's own changes to the other nodes)
        /// updates the count and the nodes above and below it.
        /// </summary>
        private void NodeCheckBox_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as WinCameraCheckPlanViewModel)?.SelectSingleCommand.Execute((sender as FrameworkElement).DataContext);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// A checkbox is two-state only while the pointer is over it. User clicks then toggle only
        /// between checked and unchecked, while the indeterminate state can still be shown at other
        /// times.
        /// </summary>
        private void CheckBox_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as CheckBox).IsThreeState = false;
        }
        private void CheckBox_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as CheckBox).IsThreeState = true;
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //利用正则表达式。非数字的输入不可用
            Regex re = new Regex("[^0-9]+");
            // Handled = true drops the typed text. One disallowed character rejects the whole
            // composition string.
            e.Handled = re.IsMatch(e.Text);
        }

        private void TextBox_PreviewTextInputPhoneNum(object sender, TextCompositionEventArgs e)
        {
            //允许输入数字和英文逗号
            Regex re = new Regex("[^0-9,]+");
            // The number list is comma-separated with no spaces, e.g. "13800000000,13900000000".
            e.Handled = re.IsMatch(e.Text);
        }
        private void TextBox_PreviewTextInput_IP(object sender, TextCompositionEventArgs e)
        {
            //利用正则表达式。非数字和.的输入不可用
            Regex re = new Regex("[^0-9.]+");
            // Only the characters are limited here; the dotted-address form is not checked.
            e.Handled = re.IsMatch(e.Text);
        }
    }
}
