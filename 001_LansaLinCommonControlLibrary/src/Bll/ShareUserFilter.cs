/*
 * Filters share-user entries by keyword and records in HasSearchResult whether any entry matched.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using LansaLin.CommonControlLibrary.Model;

namespace LansaLin.CommonControlLibrary.Bll
{
    /// <summary>
    /// 协查人员过滤器
    /// </summary>
   public class ShareUserFilter:ViewFilterBase<ObservableCollection<ShareUserExtendModel>>
    {
        /// <summary>
        /// 是否存在搜索数据
        /// </summary>
        public bool HasSearchResult { get; set; }
        protected override bool DisabledFilter()
        {
            return false;
        }

        protected override bool Filter(object obj)
        {
            // An empty keyword keeps every entry and counts as a result.
            if (string.IsNullOrEmpty(this.Keyword))
            {
                this.HasSearchResult = true;
                return true;
            }
            var item = (ShareUserExtendModel)obj;
            // Entries of type 1 always stay visible and never change HasSearchResult.
            if (item.type == 1)
                return true;
            var result = item.name.Contains(this.Keyword);
            // The flag only ever becomes true here, so the caller clears it before a new pass.
            if (!this.HasSearchResult)
                this.HasSearchResult = result;
            return result;
        }
    }
}
