/*
 * Holds the add-in's user-facing message text as shared static strings. Several are composite
 * format templates whose numbered placeholders are filled by a String.Format-style call where the
 * message is shown. The fields are not readonly, so any code can reassign them.
 */
using System;
using System.Linq;

namespace TELBEZO.RET.ProjectActivityLogger
{
    static class AppStrings
    {
        public static string ApplicationName = "Project Activity Logger";
        /// <summary>
        /// Takes four values. Placeholder {3} is the last one, so formatting it with only three
        /// arguments throws FormatException.
        /// </summary>
        public static string AddInEnabledAt = "This Revit Add-In has been enabled for {0}, {1} at {2}.  Environment ID = {3}";
        public static string AddInLicenseOverride = "This Revit Add-In has been enabled for {0}, {1}. E-mail support@vendor.example to request a License Code for this Revit Add-In.";
        /// <summary>
        /// Has no placeholders, so it is shown as written, and the spaced vertical bars are part of
        /// the displayed text.
        /// </summary>
        public static string AddinNotEnabled = "This Revit Add-In has BEEN BLOCKED      |    Please contact your IT department  |    To enable click the Project Activity Logger button";
        public static string AddInNotUpdatedNetworkAvailable = "This Revit add-in has not been updated. There were possible network connection issues.";
        public static string AddInRecievedNotificationAt = "{0}, {1} at {2}. telbezo-ret-pal-auth";
        public static string AddInUpdatedMessage = "This Revit add-in has been automatically updated to the latest release. Please restart Revit and log in again.";
        /// <summary>
        /// Expects three values in order: the product name, the current version (shown in
        /// parentheses), then the minimum recommended version.
        /// </summary>
        public static string ClientNotCurrent = "You are using a non-recommended version of {0} ({1}); minimum recommended version is {2}";
        public static string LatestVersionString = "Latest version {0} of {1} installed";
        public static string NetworkAvailableMessage = "Checking network available to see if latest version is installed {0}";
        public static string ProductVersionErrorMessage = "This version of the add-in is not supported for your current Revit version. Please download the latest version for {0} from the telbezo-ret download site.";
        public static string ProductVersionMessage = "You are using the latest version {0} of the {1}";
        public static string ProjectSelectionBlocked = "Project not selected. Please select a project to use";
    }
}
