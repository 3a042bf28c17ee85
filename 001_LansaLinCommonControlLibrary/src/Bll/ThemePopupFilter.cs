/*
 * Filters a camera list so that only non-group entries remain; it ignores any keyword and is never
 * reported as disabled.
 */
using System;
using LansaLin.CommonControlLibrary.ViewModels;
using System.Collections.ObjectModel;
using LansaLin.Commons;

namespace LansaLin.CommonControlLibrary.Bll
{
    /// <summary>
    /// 搜索视频的的过滤器
    /// </summary>
    public class ThemePopupFilter : ViewFilterBase<ObservableCollection<CameraInfoViewModel>>
    {
        protected override bool DisabledFilter()
        {
            return false;
        }

        protected override bool Filter(object obj)
        {
            return ((CameraInfoViewModel)obj).CameraType != CameraEnum.Type;
        }
    }
}
