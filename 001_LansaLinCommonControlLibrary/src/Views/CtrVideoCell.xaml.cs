using System.Windows.Controls;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 专题轮巡分屏中的一个视频格子，DataContext 为 <see cref="ViewModels.VideoCell"/>
    /// </summary>
    public partial class CtrVideoCell : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CtrVideoCell()
        {
            InitializeComponent();
        }
    }
}
