// Prism 5 stand-in: Microsoft.Practices.Prism.CollectionExtensions (Microsoft.Practices.Prism.Composition.dll).
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// Extension methods for collections.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds every item of <paramref name="items"/> to <paramref name="collection"/>, in order.
        /// </summary>
        /// <returns>The collection, for chaining.</returns>
        public static ICollection<T> AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null)
            {
                throw new ArgumentNullException(nameof(collection));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            foreach (var item in items)
            {
                collection.Add(item);
            }

            return collection;
        }
    }
}
