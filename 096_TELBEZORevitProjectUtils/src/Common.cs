/*
 * Guard helpers for the add-in: two validators that each accept one exact text, and a version
 * check. The Document overload of RequireSupportedVersion null-checks and then delegates to the
 * Application overload, which does the actual comparison and throws if it fails.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using System;
using System.Reflection;
using System.IO;

namespace TELBEZO.Revit.ProjectUtils
{
    internal partial class Common
    {
        /// <summary>
        /// Accepts only "000 to 199", compared case-insensitively under the current culture; null,
        /// blank or any other text throws a plain Exception.
        /// </summary>
        internal static void ValidateFirstIdentifier(string o)
        {
            if (
                string.IsNullOrWhiteSpace(o)
                || !o.Equals("000 to 199", StringComparison.CurrentCultureIgnoreCase)
                )
            {
                throw new Exception("FIXME yadayada");
            }
        }

        /// <summary>
        /// Same rule as ValidateFirstIdentifier, but the only accepted text is "100 to 149".
        /// </summary>
        internal static void ValidateSecondIdentifier(string o)
        {
            if (
                string.IsNullOrWhiteSpace(o)
                || !o.Equals("100 to 149", StringComparison.CurrentCultureIgnoreCase)
                )
            {
                throw new Exception("FIXME yadayada");
            }
        }

        internal static void RequireSupportedVersion(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            RequireSupportedVersion(document.Application);
        }

        internal static void RequireSupportedVersion(Application application)
        {
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            var expectedVersion = "2021";

            // Upper-casing leaves a numeric version unchanged, so only an exact "2021" returns;
            // "2020", for example, falls through to the exception.
            var actualVersion = application.VersionNumber.ToUpperInvariant();
            if (actualVersion == expectedVersion)
            {
                return;
            }

            // The user message names the executing assembly's file without its extension, so an
            // assembly loaded from X.dll reports "X cannot be used with version 2020."
            var expectedAddInName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            var messageToUser = string.Format("{0} cannot be used with version {1}.", expectedAddInName, actualVersion);

            throw new Exception(messageToUser);
        }

        internal static string GetSettingsKey() => "IMPLEMENTED_FOR_REVIT_2020_ALL_VERSIONS_NOW_USE_COMMON_CLASSNAMES";
    }
}
