/*
 * Code-behind for a window that shows failure details for one channel. It loads the XAML, sets the
 * window's owner or topmost state, and hands the channel to a new view model.
 */
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using LansaLin.CommonControlLibrary.ViewModels;
using LansaLin.Commons;
using LansaLin.Entities;

namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// EquimentFailureView.xaml 的交互逻辑
    /// </summary>
    public partial class EquimentFailureView : Window
    {
        /// <summary>
        /// 构造函数
        /// </summary>  
        /// <param name="channelinfo"></param>
        public EquimentFailureView(Channelinfo channelinfo)    
        {
            InitializeComponent();
            WinShowHelper.SetWinOwnerOrTop(this);
            // Bindings that inherit DataContext resolve against this view model, which is built
            // from the channel passed in.
            this.DataContext = new EquimentFailureViewModel(channelinfo);
        }
    }
}
