/*
 * Raises collection-change notifications on each subscriber's own dispatcher thread.
 * OnCollectionChanged goes through the subscribers one at a time. A handler owned by a
 * DispatcherObject on another thread gets a Reset notice posted asynchronously. Every other
 * handler is called at once with the original arguments.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class MTObservableCollection<T> : ObservableCollection<T>
    {
        
        public override event NotifyCollectionChangedEventHandler CollectionChanged;
       
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Uses a local copy, so handlers added or removed while the loop runs don't change
            // which handlers receive this change.
            NotifyCollectionChangedEventHandler CollectionChanged = this.CollectionChanged;
            if (CollectionChanged != null)
            {
                foreach (NotifyCollectionChangedEventHandler nh in CollectionChanged.GetInvocationList())
                {
                    if (nh.Target is DispatcherObject dispatcherObject)
                    {
                        Dispatcher dispatcher = dispatcherObject.Dispatcher;
                        if (dispatcher != null && !dispatcher.CheckAccess())
                        {
                            // The posted call sends Reset instead of e because the indices in e
                            // may be stale by the time it runs, and Reset makes the handler
                            // re-read the whole collection.
                            dispatcher.BeginInvoke(
                              (Action)(() =>
                                nh.Invoke(this,
                                  new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)))
                              , DispatcherPriority.DataBind);
                            continue;
                        }
                    }
                    nh.Invoke(this, e);
                }
            }
        }
    }
}
