/*
 * Carries a total count, a skip count and a list of items, stored as given without checking that
 * they agree.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Products.Data
{
	public class PartialList<T>
	{
		[JsonConstructor]
		public PartialList(int totalCount, int skip, IList<T> items)
		{
			TotalCount = totalCount;
			Skip = skip;
			Items = items;
		}

		public int TotalCount { get; }
		public int Skip { get; }
		public IList<T> Items;
	}
}
