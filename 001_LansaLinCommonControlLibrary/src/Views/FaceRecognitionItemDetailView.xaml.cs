namespace LansaLin.CommonControlLibrary.Views
{
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using LansaLin.CommonControlLibrary.ViewModels;
    using LansaLin.Models.Entities;

    /// <summary>
    /// 人脸识别详情：上一条、下一条与当前图片，DataContext 为 XAML 中的 <see cref="FaceRecognitionItemDetailViewModel"/>
    /// </summary>
    public partial class FaceRecognitionItemDetailView : UserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FaceRecognitionItemDetailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示一组识别结果，从 currentItem 开始
        /// </summary>
        public void InitDatas(Collection<FaceRecognitionInfo> items, FaceRecognitionInfo currentItem)
        {
            (this.DataContext as FaceRecognitionItemDetailViewModel)?.InitData(items, currentItem);
        }
    }
}
