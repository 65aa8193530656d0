/*
 * Holds a set of URI strings as settable properties, with one constructor that fills all nine at
 * once.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class HiveCmsUris
    {
        #region Public Properties

        public string EulaUri { get; set; }

        public string ManageLibrariesUri { get; set; }

        public string ManageOrganizationSettingsUri { get; set; }

        public string ManagementPortalUri { get; set; }

        public string ManageTagsUri { get; set; }

        public string ReleaseNotesUri { get; set; }

        public string RequestUri { get; set; }

        public string UserGuideUri { get; set; }

        public string VideosUri { get; set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Leaves every URI null until it is assigned.
        /// </summary>
        public HiveCmsUris() { }

        /// <summary>
        /// The parameter order differs from the property declaration order. Because all nine
        /// parameters are strings, a swapped positional argument still compiles and silently stores
        /// the wrong URI, so callers must follow this exact sequence.
        /// </summary>
        public HiveCmsUris(
            string managementPortalUri,
            string manageLibrariesUri,
            string manageTagsUri,
            string manageOrganizationSettingsUri,
            string videosUri,
            string userGuideUri,
            string releaseNotesUri,
            string requestUri,
            string eulaUri)
        {
            ManagementPortalUri = managementPortalUri;
            ManageLibrariesUri = manageLibrariesUri;
            ManageTagsUri = manageTagsUri;
            ManageOrganizationSettingsUri = manageOrganizationSettingsUri;
            VideosUri = videosUri;
            UserGuideUri = userGuideUri;
            ReleaseNotesUri = releaseNotesUri;
            RequestUri = requestUri;
            EulaUri = eulaUri;
        }

        #endregion Public Constructors
    }
}
