using System.Windows;
using System.Windows.Input;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 消息详情窗口，DataContext 为调用方给的 <see cref="ViewModels.MessageDetailViewModel"/>
    /// </summary>
    public partial class MessageDetail : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MessageDetail()
        {
            InitializeComponent();
        }

        private void Header_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down. This handler only runs on a left-button
            // press, which meets that.
            this.DragMove();
        }
    }
}
