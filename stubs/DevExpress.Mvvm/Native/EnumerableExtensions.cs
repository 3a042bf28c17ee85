// Stand-in for the ForEach extension of DevExpress.Mvvm.Native (DevExpress is not served here).
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.Native
{
    /// <summary>
    /// Extension methods for sequences.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Calls the action for each element, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
