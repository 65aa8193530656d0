/*
 * Bundles what a client receives when a session starts: identifiers, settings, user details,
 * service URIs and several lookup collections. Both constructors start every collection non-null,
 * the full one replacing each null collection argument with an empty list. Only the URIs object is
 * required there, and a null one throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Hive.Cms.Shared.Revit.Models;

namespace TELBEZO.Hive.Cms.Shared.Responses
{
	public class StartSessionResponse
	{
		public Guid SessionId { get; set; }
		public AppSettings AppSettings { get; set; }
		public UserDetails User { get; set; }
		public bool NotifyIfUpdateIsAvailable { get; set; }
		public HiveCmsUris Uris { get; set; }
		public string NotificationMessage { get; set; }
		public IReadOnlyCollection<MyLibrary> Libraries { get; set; }
		public IReadOnlyCollection<MyTag> Tags { get; set; }
		public IReadOnlyCollection<SavedSearch> SavedSearches { get; set; }
		public IReadOnlyCollection<RevitCategory> RevitCategories { get; set; }
		public IReadOnlyCollection<RevitFamilyHost> RevitFamilyHosts { get; set; }
		public int AccountType { get; set; }
		public IReadOnlyCollection<HomeTile> HomeTiles { get; set; }
		public IReadOnlyCollection<string> FileExtensions { get; set; }

		/// <summary>
		/// Starts every collection empty but leaves Uris, AppSettings and User null, so an instance
		/// built this way may hold a null Uris that the full constructor would reject.
		/// </summary>
		public StartSessionResponse()
		{
			Libraries = new List<MyLibrary>();
			Tags = new List<MyTag>();
			SavedSearches = new List<SavedSearch>();
			RevitCategories = new List<RevitCategory>();
			RevitFamilyHosts = new List<RevitFamilyHost>();
			HomeTiles = new List<HomeTile>();
			 FileExtensions = new List<string>();
		}

        /// <summary>
        /// Parameter order differs from property order: home tiles come before libraries, and file
        /// extensions and family hosts come last, so positional callers must follow this signature.
        /// </summary>
        public StartSessionResponse(
            Guid sessionId, 
            AppSettings appSettings, 
            UserDetails user, 
            bool notifyIfUpdateIsAvailable, 
            HiveCmsUris uris,
			IReadOnlyCollection<HomeTile> homeTiles,
            IReadOnlyCollection<MyLibrary> libraries,
            IReadOnlyCollection<MyTag> tags,
            IReadOnlyCollection<SavedSearch> savedSearches,
            IReadOnlyCollection<RevitCategory> revitCategories,
			int accountType,
			IReadOnlyCollection<string> fileExtensions,
			IReadOnlyCollection<RevitFamilyHost> revitfamilyHosts)
		{
            SessionId = sessionId;
            AppSettings = appSettings;
			User = user;
            NotifyIfUpdateIsAvailable = notifyIfUpdateIsAvailable;
			// Throws before the later properties are assigned, so the failed call returns no
			// instance at all.
			Uris = uris ?? throw new ArgumentNullException(nameof(uris));
			HomeTiles = homeTiles ?? new List<HomeTile>();
			Libraries = libraries ?? new List<MyLibrary>();
			Tags = tags ?? new List<MyTag>();
			SavedSearches = savedSearches ?? new List<SavedSearch>();
			RevitCategories= revitCategories ?? new List<RevitCategory>();
			AccountType = accountType;
			FileExtensions = fileExtensions ?? new List<string>();
            RevitFamilyHosts = revitfamilyHosts ?? new List<RevitFamilyHost>();
        }
    }
}
