using System.Collections.ObjectModel;

namespace System.Collections.Generic
{
    /// <summary>
    /// Collection helpers the callers use on dictionaries and observable collections (written from them, beside 011's
    /// IEnumerableExtensions).
    /// </summary>
    internal static class CollectionExtensions
    {
        /// <summary>The value of the key, or the type's default when the dictionary has none.</summary>
        public static TValue GetOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
            => dictionary.TryGetValue(key, out var value) ? value : default;

        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>Replaces the collection's items with the given ones.</summary>
        public static void Reset<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            var list = new List<T>(items);
            collection.Clear();
            collection.AddRange(list);
        }
    }
}
