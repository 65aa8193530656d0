/*
 * Holds shared guard helpers. Two validators throw unless a string matches one fixed phrase. The
 * release checks stop work unless the host Revit version is 2022. It also supplies a fixed
 * progress title.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;

namespace TELBEZO.Revit.ProjectUtils
{
    internal partial class Common
    {
        /// <summary>
        /// Validate that the value equals "argument dependency".
        /// </summary>
        internal static void Validate1(string value)
        {
            // Null, empty or whitespace input fails before any comparison. The match uses the
            // current culture and ignores case, so "Argument Dependency" passes.
            if (string.IsNullOrWhiteSpace(value) ||
                !value.Equals("argument dependency", System.StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception($@"could not persuade the application crash reporting operation to appended new crashes to bottom of the crash report.");
            }
        }

        /// <summary>
        /// Validate that the value equals "argument dependency".
        /// </summary>
        internal static void Validate2(string value)
        {
            if (string.IsNullOrWhiteSpace(value) ||
                !value.Equals("argument dependency", System.StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception($@"could not persuade the application crash reporting operation to appended new crashes to bottom of the crash report.");
            }
        }

        internal static void ValidateDocumentIsReleaseSupported(Document o)
        {
            if (o is null) { throw new ArgumentNullException(nameof(o)); }

            // A document is judged by the release of its owning application, so both overloads
            // apply the same rule.
            ValidateDocumentIsReleaseSupported(o.Application);
        }

        internal static void ValidateDocumentIsReleaseSupported(Application o)
        {
            if (o is null) { throw new ArgumentNullException(nameof(o)); }
            
            string releaseId = o.VersionNumber.ToUpperInvariant();
            // Only the exact string "2022" returns; "2023" or any other value reaches the throw.
            if (releaseId == "2022") return;
            // The message names the executing assembly by file name without extension, so
            // "C:\\Add-ins\\Utils.dll" gives "Utils".
            string caller = System.IO.Path.GetFileNameWithoutExtension(
                System.Reflection.Assembly.GetExecutingAssembly().Location);


            throw new Exception($@"""{caller}"" is not supported for {releaseId}.");
        }

        internal static string GetProgressTitle()
        {
            return $@"Revit Project Utilities";
        }
    }
}
