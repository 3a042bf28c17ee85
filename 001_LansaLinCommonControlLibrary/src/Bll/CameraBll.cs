using System;
using DevExpress.Xpf.Grid;
using LansaLin.Commons;
using LansaLin.CommonControlLibrary.Model;
using LansaLin.CommonControlLibrary.ViewModels;
using System.Collections.ObjectModel;
using LansaLin.CommonControlLibrary.Controls;
using LansaLin.CommonControlLibrary.Common.CommonViewModle;

namespace LansaLin.CommonControlLibrary.Bll
{
    /// <summary>
    /// 视频的Bll
    /// </summary>
    public class CameraBll
    {
        /// <summary>
        /// 展示字典修改后在主题根节点上进行刷新处理
        /// </summary>
        public static Action<CameraInfoViewModel, ObservableCollection<CameraInfoViewModel>> AddDictModifyThemeNodeAction { get; set; }
    }
}
