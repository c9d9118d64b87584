// Stands in for Prism 4 (Microsoft.Practices.Prism.CollectionExtensions): only the members the program calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.Prism
{
    public static class CollectionExtensions
    {
        /// <summary>Adds each item in turn to the collection and returns the collection.</summary>
        public static Collection<T> AddRange<T>(this Collection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }

            return collection;
        }
    }
}
