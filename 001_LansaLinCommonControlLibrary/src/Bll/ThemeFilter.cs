/*
 * Filters a camera tree by keyword. Leaf entries stay when their name contains the keyword, and
 * group nodes (CameraEnum.Type) stay when a child is still visible in their filtered view or when
 * their own name matches. TraversalSetFilter applies the filter bottom-up so that each group sees
 * its children's result. SetSelectedNode and GetSearch walk the same tree, either to select a
 * match or to flatten the matches into a list.
 */
using System;
using System.Linq;
using LansaLin.CommonControlLibrary.ViewModels;
using System.Collections.ObjectModel;
using System.Windows.Data;
using LansaLin.Commons;

namespace LansaLin.CommonControlLibrary.Bll
{
    /// <summary>
    /// 搜索视频的的过滤器
    /// </summary>
   public class ThemeFilter:ViewFilterBase<ObservableCollection<CameraInfoViewModel>>
    {
        protected override bool DisabledFilter()
        {
            return false;
        }

        protected override bool Filter(object obj)
        {
            CameraInfoViewModel info = (CameraInfoViewModel)obj;
            if (info.CameraType == CameraEnum.Type)
            {
                // The default view's Count reflects the filter already set on the children, so a
                // group with any visible child is kept and expanded.
                if (info.CameraTrees?.Count > 0 && ((ListCollectionView)CollectionViewSource.GetDefaultView(info.CameraTrees)).Count > 0)
                {
                    info.IsExpanded = true;
                    return true;
                }
                else
                {
                    // A null or empty keyword becomes "", which every name contains.
                    return info.Name.Contains(string.IsNullOrEmpty(this.Keyword) ? "" : this.Keyword);
                }
            }
            else
            {
                return info.Name.Contains(string.IsNullOrEmpty(this.Keyword) ? "" : this.Keyword);
            }
        }

        public void TraversalSetFilter(ObservableCollection<CameraInfoViewModel> collection, bool isClearFilter = false)
        {
            if (collection == null || collection?.Count < 1) return;
            foreach (var item in collection)
            {
                // Children's collections are filtered before this level's, because Filter on a
                // group reads its children's filtered count.
                this.TraversalSetFilter(item.CameraTrees, isClearFilter);
            }
            this.SetFilter(collection,isClearFilter);
        }
        /// <summary>
        /// 设置节点为选中状态
        /// </summary>
        /// <param name="collection"></param>
        public void SetSelectedNode(ObservableCollection<CameraInfoViewModel> collection)
        {
            foreach (var item in collection)
            {
                // The return leaves only the current level; the caller's loop then moves on to its
                // next sibling.
                if (item.CameraType != CameraEnum.Type && item.Name.Contains(this.Keyword))
                {
                    item.IsSelected = true;
                    return;
                }
                this.SetSelectedNode(item.CameraTrees);
            }
        }
        /// <summary>
        /// 获取与搜索关联的项集合
        /// </summary>
        /// <param name="collection">原数据集合</param>
        /// <param name="searchs">待返回搜索项集合</param>
        public void GetSearch(ObservableCollection<CameraInfoViewModel> collection, ObservableCollection<CameraInfoViewModel> searchs)
        {
            foreach (var item in collection)
            {
                // Group nodes are always added. For a group G with leaves "a1" and "b1" and the
                // keyword "a", searchs receives G and then a1.
                if (item.CameraType == CameraEnum.Type || item.Name.Contains(Keyword))
                {
                    searchs.Add(item);
                }
                if(item.CameraTrees.Count>0)
                {
                    this.GetSearch(item.CameraTrees, searchs);
                }
            }
        }

    }
}
