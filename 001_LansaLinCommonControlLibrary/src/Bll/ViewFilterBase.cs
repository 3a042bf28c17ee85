/*
 * Applies a subclass-supplied predicate as the filter of a collection's WPF default view, and
 * keeps a multicast callback so the filter can be reapplied later. FilterEventRegster adds a
 * SetFilter call for the collection to refreshEvent and applies it at once unless the channel-view
 * converter reports Channel mode. Refresh then invokes every registered callback. SetFilter
 * chooses between the subclass Filter and no filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using LansaLin.CommonControlLibrary.Converters;

namespace LansaLin.CommonControlLibrary.Bll
{
    public abstract class ViewFilterBase<T> where T : System.Collections.IEnumerable
    {
        private Predicate<object> _predicate;
        protected abstract bool DisabledFilter();

        protected abstract bool Filter(object obj);

        public string Keyword { get; set; }

        protected virtual RefreshFilterEvent refreshEvent { get; set; }

        /// <summary>
        /// 将过滤方法绑定到可刷新过滤的事件跟踪
        /// </summary>
        public virtual void FilterEventRegster(T collection)
        {
            refreshEvent -= () => SetFilter(collection);
            refreshEvent += () => SetFilter(collection);
            // In Channel mode the filter is only registered here, not applied, so it takes effect
            // on the next Refresh.
            if (Converters.ChannelViewToBoolConverter.Instance.ChannelViewType != Entities.Enum.ChannelViewType.Channel)
                SetFilter(collection);
        }

        /// <summary>
        /// 刷新状态
        /// </summary>
        public virtual void Refresh()
        {
            this.refreshEvent?.Invoke();
        }

        /// <summary>
        /// 设置过滤
        /// </summary>
        public virtual void SetFilter(T collection , bool isClearFilter = false)
        {
            // A null collection has no default view, so nothing is changed.
            if (collection == null)
                return;
            var view = CollectionViewSource.GetDefaultView(collection);
            // If DisabledFilter returns true or isClearFilter is passed, Filter becomes null and
            // the view shows every item.
            if (DisabledFilter()||isClearFilter)
            {
                view.Filter = null;
            }
            else
            {
                view.Filter = Filter;
            }
        }
    }
}
