/*
 * Modal dialog for naming a preset: OK closes with true only when the name is non-empty and its
 * trimmed form passes the shared character check, otherwise a notice explains and the dialog stays
 * open; Cancel closes with false. Callers then read the trimmed name through GetPresettingName.
 */
using System.Windows;
using System.Windows.Controls;
using LansaLin.CommonControlLibrary.Bll;
using LansaLin.Commons;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// NewPreset.xaml 的交互逻辑
    /// </summary>
    public partial class NewPreset : Window
    {
        private string cameraID;

        public NewPreset(string _cameraID)
        {
            cameraID = _cameraID;
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Checked untrimmed, so all-space input passes here and is left to the trimmed check
            // below.
            if (string.IsNullOrEmpty(tbName.Text))
            {
                XHNotifyIcon.ShowFancyBalloon("请输入预置位名称！","预置位");
                return;
            }

            if (!AppUtil.VerifyIsLetterDigitAndChineseParam(tbName.Text.Trim()))
            {
                XHNotifyIcon.ShowFancyBalloon("无效的字符，不能输入汉字、字母、数字以外的字符，且字符数必须小于30！", "预置位");
                return;
            }
            DialogResult =true;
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
            return tbName.Text.Trim();
        }
    }
}
