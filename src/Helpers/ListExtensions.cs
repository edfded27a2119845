using System;
using System.Collections.Generic;
using System.Linq;

namespace UILayer.Helpers
{
    public static class ListExtensions
    {
        /// <summary>
        /// The first item that matches, or else the first item of the list.
        /// </summary>
        public static T FindInListOrFirst<T>(this IEnumerable<T> list, Func<T, bool> predicate)
        {
            foreach (T item in list.Where(predicate))
                return item;
            return list.First();
        }

        /// <summary>
        /// The first item that matches, or else the first item of the list, or the default of T
        /// for an empty list.
        /// </summary>
        public static T FindInListOrFirstOrDefault<T>(this IEnumerable<T> list, Func<T, bool> predicate)
        {
            foreach (T item in list.Where(predicate))
                return item;
            return list.FirstOrDefault();
        }
    }
}
