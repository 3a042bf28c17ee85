/*
 * Modal dialog that reads a duration in seconds, starting with the text selected so typing
 * replaces it. OK accepts only 30 to 3600, stores the value in TimeSpan and closes with true; any
 * other input shows a notice and refocuses the box.
 */
using DevExpress.Xpf.Editors;
using System.Windows;
using System.Windows.Controls;
using LansaLin.CommonControlLibrary.Bll;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// NewGuardPosition.xaml 的交互逻辑
    /// </summary>
    public partial class NewGuardPosition : Window
    {
        public uint TimeSpan
        {
            get { return _timeSpan; }
            // Also writes the value into the text box, so a caller can preset the shown number.
            set { _timeSpan = value;tbName.Text = _timeSpan.ToString(); }
        }

        private uint _timeSpan;

        public NewGuardPosition()
        {
            InitializeComponent();
            tbName.Focus();
            tbName.SelectAll();

            tbName.GotFocus += TbName_GotFocus;
        }
        private void TbName_GotFocus(object sender, RoutedEventArgs e)
        {
            tbName.SelectAll();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // A failed parse leaves ts at 0, so "abc" or "-5" is rejected by the range check just
            // like "20"; "45" passes.
            uint.TryParse(tbName.Text, out uint ts);
            if (ts < 30u || ts > 3600u)//30-3600s
            {
                XHNotifyIcon.ShowFancyBalloon("请输入30-3600的数字！", "看守位");
                tbName.Focus();
                return;
            }
            TimeSpan = ts;
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// 获取输入的预置位名称
        /// </summary>
        /// <returns></returns>
        public string GetPresettingName()
        {
            return tbName.Text;
        }
    }
}
