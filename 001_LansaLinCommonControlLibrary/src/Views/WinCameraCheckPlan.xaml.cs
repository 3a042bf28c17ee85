using LansaLin.CommonControlLibrary.ViewModels;
using System;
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
