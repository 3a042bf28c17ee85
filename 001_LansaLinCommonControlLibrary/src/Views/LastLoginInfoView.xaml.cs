using System.Windows.Controls;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 上次登录信息（IP、时间、在线时长），DataContext 为 XAML 中的 <see cref="ViewModels.LastLoginInfoViewModel"/>
    /// </summary>
    public partial class LastLoginInfoView : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LastLoginInfoView()
        {
            InitializeComponent();
        }
    }
}
