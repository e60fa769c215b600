using System;
using System.Collections.Generic;

namespace ContractOne.UI.Extensions
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// The elements with distinct keys, in order; of the elements sharing a key the first is kept.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var seen = new HashSet<TKey>();
            foreach (var item in source)
                if (seen.Add(keySelector(item)))
                    yield return item;
        }
    }
}
