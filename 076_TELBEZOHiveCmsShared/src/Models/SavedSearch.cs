/*
 * Holds the criteria of a stored content search: a named query with its scope and sort order, plus
 * filters on rating, add and update dates and users, tags, libraries, permissions, sources, Revit
 * categories, file extensions and family host types. It extends TrackableEntity, and its
 * constructor gives every list property an empty list.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class SavedSearch : TrackableEntity
    {
        public string Name { get; set; }
        public IdName Organization { get; set; }
        public string Query { get; set; }
        public string Description { get; set; }
        public SavedSearchScope Scope { get; set; }
        public SortContentBy SortBy { get; set; }
        public SortDirection SortDirection { get; set; }
        public List<DisplayUnit> DisplayUnits { get; set; }
        public List<int> FileVersions { get; set; }
        /// <summary>
        /// Nullable, like the date bounds below, so a search can carry no value for it.
        /// </summary>
        public int? MinAvgRating { get; set; }
        public DateTime? AddedStartDate { get; set; }
        public DateTime? AddedEndDate { get; set; }
        public string AddedByUser { get; set; }
        public DateTime? UpdatedStartDate { get; set; }
        public DateTime? UpdatedEndDate { get; set; }
        public string UpdatedByUser { get; set; }
        public List<IdName> Tags { get; set; }
        public List<IdName> Libraries { get; set; }
        public List<PermissionResource> Permissions { get; set; }
        public List<ContentSource> Sources { get; set; }
        public List<int> RevitCategories { get; set; }
        public bool FilterContentByNotTagged { get; set; }
        public List<string> FileExtensions { get; set; }
        public List<RevitFamilyHost> RevitFamilyHostTypes { get; set; }

        /// <summary>
        /// Returns Name as is, so a search with no name shows as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Sets all nine list properties to empty lists so code can add to them at once; the public
        /// setters can still replace them with null.
        /// </summary>
        public SavedSearch()
        {
            DisplayUnits = new List<DisplayUnit>();
            FileVersions = new List<int>();
            Tags = new List<IdName>();
            Libraries = new List<IdName>();
            Permissions = new List<PermissionResource>();
            Sources = new List<ContentSource>();
            RevitCategories = new List<int>();
            FileExtensions = new List<string>();
            RevitFamilyHostTypes = new List<RevitFamilyHost>();
        }
    }
}
