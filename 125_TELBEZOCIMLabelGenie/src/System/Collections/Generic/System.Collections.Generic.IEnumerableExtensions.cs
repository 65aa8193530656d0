/*
 * Materializes the source, flattens each element's selection, groups equal values and keeps those
 * whose group size equals the element count, giving their intersection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.Collections.Generic
{
	internal static class IEnumerableExtensions
	{
		public static IEnumerable<TOut> IntersectMany<TIn, TOut>(this IEnumerable<TIn> source, Func<TIn, IEnumerable<TOut>> selector)
		{
			TIn[] array = source.ToArray();
			int count = array.Length;
			return from g in (from g in array.SelectMany(selector).GroupBy((TOut n) => n)
				where g.Count() == count
				select g).Select(g => g.Key)
				select g;
		}
	}
}
