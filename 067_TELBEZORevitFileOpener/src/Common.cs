/*
 * Gathers shared checks and lookups for the opener. Two tag validators throw unless a tag matches
 * an expected value, ignoring case. The version checks reject any Revit application whose
 * upper-cased version number differs from one expected value. Accessors return location, title and
 * tag strings, and a RevitFileReadingFunctions instance is created lazily and kept in a static
 * field. The Document overload of ValidateVersion checks the document and its application for
 * null, then defers to the Application overload. GetReadingFunctions builds its reader from
 * GetReaderLocation on the first call and returns that same instance afterwards.
 */
using TELBEZO.Revit.FileReader;
using fSxStKlmqHyEdGRUYu;
using System;
using System.Reflection;

namespace TELBEZO.Revit.FileOpener
{
    internal class Common
    {
        /// <summary>
        /// Cached reader shared by every caller; it is null until GetReadingFunctions first runs
        /// and is never reset here.
        /// </summary>
        private static RevitFileReadingFunctions readingFunctions;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateFirstTag(string tag)
        {
            // A null or whitespace-only tag fails before Equals runs, so Equals is never called on
            // null; the match uses the current culture and ignores case.
            if (string.IsNullOrWhiteSpace(tag) || !tag.Equals(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6136), StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6212));
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateSecondTag(string tag)
        {
            // Same rule as ValidateFirstTag but against a different expected value; both failures
            // throw with the same message.
            if (string.IsNullOrWhiteSpace(tag) || !tag.Equals(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6268), StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6212));
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateVersion(Autodesk.Revit.DB.Document document)
        {
            if (document is null)
            {
                throw new ArgumentNullException(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6344));
            }
            if (document.Application is null)
            {
                throw new ArgumentNullException(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6364));
            }
            ValidateVersion(document.Application);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateVersion(Autodesk.Revit.ApplicationServices.Application application)
        {
            if (application is null)
            {
                throw new ArgumentNullException(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6408));
            }
            // The reported version is upper-cased with the invariant culture before the exact ==
            // comparison below, and it is also the value reported on failure.
            string versionNumber = application.VersionNumber.ToUpperInvariant();
            if (versionNumber == m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6434))
            {
                return;
            }
            var assemblyName = System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            // The message takes two arguments: this assembly's file name without extension and the
            // version number that failed to match.
            throw new Exception(string.Format(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6446), assemblyName, versionNumber));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetReaderLocation()
        {
            return m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6562);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetOpenerTitle() => m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6638);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetOpenerTag() => m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6714);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RevitFileReadingFunctions GetReadingFunctions()
        {
            // Created on first use from GetReaderLocation; later calls skip construction and
            // return the stored instance.
            if (readingFunctions is null)
            {
                readingFunctions = new RevitFileReadingFunctions(GetReaderLocation());
            }
            return readingFunctions;
        }
    }
}
