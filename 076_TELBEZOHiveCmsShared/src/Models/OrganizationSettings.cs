/*
 * Gathers an organization's policy settings into one mutable object: log and content-cache folders
 * and their automatic cleanup, preview generation, cloud hosting and app updates, library sharing
 * and contributor permissions, plus a request address and processing switches. Every setting
 * except the invite e-mail flag starts at its type's default (false, zero or null). Clone lets
 * callers take a copy to edit without changing the instance they were given.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class OrganizationSettings : ICloneable
    {
        public string LogFolderPath { get; set; }

        public bool AutoDeleteLogFiles { get; set; }

        public int AutoDeleteLogFilesAfterNoOfDays { get; set; }

        public string ContentCacheFolderPath { get; set; }

        public bool AutoDeleteContentCache { get; set; }

        public bool DisableAutomaticPreviewGeneration { get; set; }

        public bool UseExistingPreview { get; set; }

        public bool AllowClearingContentCache { get; set; }

        public int AutoDeleteContentCacheAfterNoOfDays { get; set; }


        public bool AllowHostingContentInCloud { get; set; }

        public bool PreferLoadingCloudHostedContent { get; set; }

        public bool AllowInstallingAppUpdates { get; set; }


        public bool AllowSharingPrivateLibrary { get; set; }

        public bool AllowCreatingPublicLibrary { get; set; }

        public bool AllowSubmittingRequest { get; set; }

        public bool AllowReviewingContent { get; set; }

        public bool AllowDownloadingContent { get; set; }

        public LibraryRole DefaultPublicLibrarySubscriptionRole { get; set; }

        public bool AutoFilterVersionByCurrentDesignApplication { get; set; }

        public bool AutoUpdateSearchByDesignApplication { get; set; }

        public bool AllowContributorToAssignTags { get; set; }

        public string RequestUri { get; set; }


        public bool SuppressSecurityDialogOnContentLoad { get; set; }

        /// <summary>
        /// Defaults to true, unlike the other flags, which start false until set.
        /// </summary>
        public bool SendEmailNotificationOnLibraryInvite { get; set; } = true;

        public bool IncludeContentResourcesWhenProcessing { get; set; }


        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the copy gets its own value fields and shares
        /// the same string instances; strings cannot be changed in place, so setting a property on
        /// the copy leaves the original alone.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
