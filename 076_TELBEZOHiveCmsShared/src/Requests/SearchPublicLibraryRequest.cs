/*
 * Carries a public-library search: the query text, a sort choice and paging values, set through
 * properties or the four-argument constructor.
 */
using TELBEZO.Hive.Cms.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class SearchPublicLibraryRequest
	{
		public string Query { get; set; }
		public PublicLibrarySortBy SortBy { get; set; }
		public int Page { get; set; }
		public int PageSize { get; set; }

		/// <summary>
		/// The parameterless form leaves Query null and both paging numbers at zero.
		/// </summary>
		public SearchPublicLibraryRequest() { }

		public SearchPublicLibraryRequest(string query, PublicLibrarySortBy sortBy, int page, int pageSize)
		{
			Query = query;
			SortBy = sortBy;
			Page = page;
			PageSize = pageSize;
		}
	}
}
