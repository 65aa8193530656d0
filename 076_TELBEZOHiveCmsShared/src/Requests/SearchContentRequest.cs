/*
 * Bundles a content search's query text, paging values, library and tag ids, sort choice and many
 * optional filters into one mutable object. Both constructors start every list property as a new
 * empty list. The second constructor then sets the search id, query, paging, libraries and
 * optional saved-search id, and leaves every other filter at its empty or default value.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
    public class SearchContentRequest
    {
        public Guid SearchId { get; set; }

        /// <summary>
        /// Stays null unless a saved-search id is given; the second constructor defaults it to null
        /// when the argument is omitted.
        /// </summary>
        public Guid? SavedSearchId { get; set; }

        // search query text
        public string Query { get; set; }

        /// <summary>
        /// Neither paging value is checked here, so zero or negative numbers are stored as given.
        /// </summary>
        public int PageNumber { get; set; }

        public int ItemsPerPage { get; set; }

        // search libraries
        public IList<Guid> LibraryIds { get; set; }

        // filter result by tags
        public IList<Guid> TagIds { get; set; }

        // sort
        public SortContentBy SortBy { get; set; }

        // sort direction
        public SortDirection SortDirection { get; set; }

        // search min average ratings
        public int? MinAvgRating { get; set; }

        // search max version
        public int? MaxFileVersion { get; set; }

        // search sources
        public List<ContentSource> Sources { get; set; }

        // filter by DisplayUnit
        public List<DisplayUnit> DisplayUnits { get; set; }

        public List<int> FileVersions { get; set; }

        // filter by Revit category ids
        public List<int> RevitCategoryIds { get; set; }

        public List<RevitFamilyHost> RevitFamilyHosts { get; set; }

        // filter by User who edited content
        public string UpdatedBy { get; set; }

        // filter by User who added content
        public string AddedBy { get; set; }

        public DateTime? AddedStartDate { get; set; }

        public DateTime? AddedEndDate { get; set; }

        public DateTime? UpdatedStartDate { get; set; }

        public DateTime? UpdatedEndDate { get; set; }

        /// <summary>
        /// Defaults to false in both constructors, since neither one sets it.
        /// </summary>
        public bool FilterContentByNotTagged { get; set; }

        public List<string> FileExtensions { get; set; }

        public SearchContentRequest()
        {
            LibraryIds = new List<Guid>();
            TagIds = new List<Guid>();
            Sources = new List<ContentSource>();
            DisplayUnits = new List<DisplayUnit>();
            FileVersions = new List<int>();
            RevitCategoryIds = new List<int>();
            RevitFamilyHosts = new List<RevitFamilyHost>();
            FileExtensions = new List<string>();
        }

        /// <summary>
        /// itemsPerPage comes before pageNumber here, so swapped arguments go unnoticed: passing
        /// (..., 1, 20) asks for 1 item on page 20.
        /// </summary>
        public SearchContentRequest(
            Guid searchId,
            string query,
            IList<Guid> libraryIds,
            int itemsPerPage,
            int pageNumber,
            Guid? savedSearchId = null)
        {
            LibraryIds = new List<Guid>();
            TagIds = new List<Guid>();
            Sources = new List<ContentSource>();
            DisplayUnits = new List<DisplayUnit>();
            FileVersions = new List<int>();
            RevitCategoryIds = new List<int>();
            RevitFamilyHosts = new List<RevitFamilyHost>();
            FileExtensions = new List<string>();

            SearchId = searchId;
            Query = query;
            // Replaces the empty list made above with the caller's own list reference, so later
            // changes through either reference are shared, and a null argument leaves LibraryIds
            // null.
            LibraryIds = libraryIds;
            ItemsPerPage = itemsPerPage;
            PageNumber = pageNumber;
            SavedSearchId = savedSearchId;
        }
    }
}
