/*
 * Pairs a list of items with an optional total item count.
 */
using System.Collections.Generic;

namespace TELBEZO.Client.Shared.Collections
{
	public interface IPagedList<T>
	{
		/// <summary>
		/// Nullable, so the total may be absent.
		/// </summary>
		long? TotalItems { get; set; }

		List<T> Items { get; set; }
	}
}
