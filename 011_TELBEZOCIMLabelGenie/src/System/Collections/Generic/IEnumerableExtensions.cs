/*
 * Adds IntersectMany, which yields the values found in every sequence the selector returns for the
 * source items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic {
    internal static class IEnumerableExtensions {
        public static IEnumerable<TOut> IntersectMany<TIn, TOut>(this IEnumerable<TIn> source, Func<TIn, IEnumerable<TOut>> selector) {
            TIn[] items = source.ToArray();
            int count = items.Length;

            // A value passes when its count equals the item count, so an empty source gives
            // nothing, and repeats inside one selection count too.
            var p8 = from n1 in items
                     from n3 in selector(n1)
                     group n3 by n3 into g
                     where g.Count() == count
                     select g.Key;
            return p8;
        }
    }
}
