using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LansaLin.BaseControlLibrary.Helper
{
    /// <summary>
    /// Extension methods for collections such as ObservableCollection.
    /// </summary>
    public static class CollectionHelper
    {
        /// <summary>
        /// Adds the items in order, one Add at a time (so an ObservableCollection reports each addition).
        /// </summary>
        public static void AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
