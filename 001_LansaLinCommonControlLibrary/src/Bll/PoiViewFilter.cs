/*
 * Filters camera entries by name for a view. It counts as disabled while no keyword is set, and
 * otherwise keeps entries whose Name contains the keyword, case-sensitively.
 */
using System;
using System.Linq;
using LansaLin.CommonControlLibrary.ViewModels;

namespace LansaLin.CommonControlLibrary.Bll
{
    /// <summary>
    /// PoiView过滤器
    /// </summary>
    public class PoiViewFilter : ViewFilterBase<System.Collections.ObjectModel.ObservableCollection<CameraInfoViewModel>>
    {
        protected override bool DisabledFilter()
        {
            return string.IsNullOrEmpty(this.Keyword);
        }

        protected override bool Filter(object obj)
        {
            return ((CameraInfoViewModel)obj).Name.Contains(this.Keyword);
        }
    }
}
