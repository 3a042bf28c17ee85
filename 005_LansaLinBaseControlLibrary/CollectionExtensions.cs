using System;
using System.Collections.ObjectModel;

namespace LansaLin.BaseControlLibrary
{
    /// <summary>
    /// Extension methods for collections such as ObservableCollection.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Removes every item that matches the predicate, one Remove at a time (so an
        /// ObservableCollection reports each removal), and returns how many were removed.
        /// </summary>
        public static int RemoveAll<T>(this Collection<T> collection, Func<T, bool> predicate)
        {
            int removed = 0;
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                if (predicate(collection[i]))
                {
                    collection.RemoveAt(i);
                    removed++;
                }
            }
            return removed;
        }
    }
}
