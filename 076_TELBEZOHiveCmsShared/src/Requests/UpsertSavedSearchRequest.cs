/*
 * Describes a saved search to create or update: its identity, name, description, scope, sharing
 * permissions, query text and a set of content filters. Both constructors start every list empty
 * rather than null, so callers can add filter values directly. The nullable rating and date bounds
 * and the two user-name strings stay null until set.
 */
using System;
using System.Collections.Generic;

using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class UpsertSavedSearchRequest
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public SavedSearchScope Scope { get; set; }
		public List<PermissionResource> Permissions { get; set; }
		public string Query { get; set; }

		// New Filters.
		public SortContentBy SortContentBy { get; set; }
		public SortDirection SortDirection { get; set; }
		public int? MinAvgRating { get; set; }
		public List<Guid> LibraryIds { get; set; }
		public List<Guid> TagIds { get; set; }
		public List<int> RevitCategoryIds { get; set; }
		public List<ContentSource> ContentSources { get; set; }
		public List<int> FileVersions { get; set; }
		public List<DisplayUnit> DisplayUnits { get; set; }
		public DateTime? AddedStartDate { get; set; }
		public DateTime? AddedEndDate { get; set; }
		public DateTime? UpdatedStartDate { get; set; }
		public DateTime? UpdatedEndDate { get; set; }
		public string AddedBy { get; set; }
		public string UpdatedBy { get; set; }
		public bool FilterContentByNotTagged { get; set; }
		public List<string> FileExtensions { get; set; }
		public List<RevitFamilyHost> RevitFamilyHostTypes { get; set; }

		/// <summary>
		/// Assigns a fresh Id, so a request built without arguments already has a distinct
		/// identifier.
		/// </summary>
		public UpsertSavedSearchRequest()
		{
			Id = Guid.NewGuid();
			Permissions = new List<PermissionResource>();
			LibraryIds = new List<Guid>();
			TagIds = new List<Guid>();
			RevitCategoryIds = new List<int>();
			ContentSources = new List<ContentSource>();
			FileVersions = new List<int>();
			DisplayUnits = new List<DisplayUnit>();
			FileExtensions = new List<string>();
			RevitFamilyHostTypes = new List<RevitFamilyHost>();
		}

		/// <summary>
		/// Repeats the parameterless setup rather than chaining to it. Name, Description, Scope and
		/// Query come from the arguments, while every filter list starts empty.
		/// </summary>
		public UpsertSavedSearchRequest(Guid id, string name, string description, SavedSearchScope scope, string query)
		{
			Id = Guid.NewGuid();
			Permissions = new List<PermissionResource>();
			LibraryIds = new List<Guid>();
			TagIds = new List<Guid>();
			RevitCategoryIds = new List<int>();
			ContentSources = new List<ContentSource>();
			FileVersions = new List<int>();
			DisplayUnits = new List<DisplayUnit>();
			FileExtensions = new List<string>();
			RevitFamilyHostTypes = new List<RevitFamilyHost>();

			// Overwrites the Guid.NewGuid value assigned above, so the stored Id is always the
			// caller's id argument.
			Id = id;
			Name = name;
			Description = description;
			Scope = scope;
			Query = query;
		}
	}
}
