/*
 * Checks a caller's authorization key against a value from the localized string table, and gets
 * the editor title, settings folder name and product name from that same table by fixed index. It
 * also wraps an exception with optional context text before showing it in a shared exception
 * dialog.
 */
using System;
using System.Reflection;
using System.Text;
using LocalizedStrings;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.SuiteSettingsCommon
{
    internal partial class Common
    {
        //Software license information
        internal static bool KeyChecked = false;
        internal static bool Initialized = false;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateAuthorizationKey(string key)
        {
            // A whitespace-only key such as "   " trims to empty, so it is rejected here as a
            // missing key rather than reaching the comparison.
            if (String.IsNullOrEmpty(key) || String.IsNullOrEmpty(key.Trim()))
            {
                throw new ArgumentNullException(StringLookup.GetString(0));
            }

            string expectedKey = StringLookup.GetString(36);

            // Both sides are upper-cased with the invariant culture, so the match ignores case:
            // "abc" and "ABC" compare equal.
            if (key.ToUpperInvariant() != expectedKey.ToUpperInvariant())
            {
                throw new ArgumentOutOfRangeException(StringLookup.GetString(112));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetEditorTitle()
        {
            return StringLookup.GetString(200);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsFolderName()
        {
            return StringLookup.GetString(276);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetProductName()
        {
            return StringLookup.GetString(352);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReportException(System.Exception exception, string context, string caption, string firstDetail, string secondDetail, string thirdDetail, System.Windows.Forms.IWin32Window owner)
        {
            //Handler for standard exceptions

            System.Exception shownException = null;

            // A null, empty or whitespace-only context shows the original exception unchanged.
            if (string.IsNullOrEmpty(context) || string.IsNullOrEmpty(context.Trim()))
            {
                shownException = exception;
            }
            else
            {
                // The lookup string is formatted with the context as {0} and the original message
                // as {1}. The original stays as the inner exception, so its type and stack trace
                // stay reachable.
                shownException = new System.Exception(string.Format(StringLookup.GetString(428), context, exception.Message), exception);
            }

            // The executing assembly passed here is this library's assembly, not the caller's.
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(shownException, caption, System.Reflection.Assembly.GetExecutingAssembly(), firstDetail, secondDetail, thirdDetail, owner);
        }
    }
}
