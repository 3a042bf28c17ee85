/*
 * Modal dialog that asks for a new plan name: OK with a blank or whitespace-only entry shows a
 * notice and keeps the window open; otherwise it stores the trimmed text in PlanName and closes
 * with a true result, while Cancel closes with false.
 */
using System.Windows;
using LansaLin.CommonControlLibrary.Bll;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// MatrixPlanAddNew.xaml 的交互逻辑
    /// </summary>
    public partial class MatrixPlanAddNew : Window
    {
        /// <summary>
        /// 新增预案的名称
        /// </summary>
        public string PlanName { get; set; }

        public MatrixPlanAddNew()
        {
            InitializeComponent(); btnOK.Click += btnOK_Click;
            this.btnCancel.Click += btnCancel_Click;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtPlanName.Text))
            {
                XHNotifyIcon.ShowFancyBalloon("预案名称不能为空.", "提示");
                return;
            }

            // Trimmed, so "  A1 " is stored as "A1"; read PlanName only after ShowDialog returns
            // true.
            this.PlanName = txtPlanName.Text.Trim();
            DialogResult = true;
        }
    }
}
