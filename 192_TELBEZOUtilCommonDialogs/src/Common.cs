/*
 * Helpers shared by the dialog library, all static and with no shared state. Two checks compare a
 * caller's authorization key and application name with expected values and throw on a mismatch.
 * ShowMessage shows plain text in a scrollable box, or, when given an exception, sends it to
 * ExceptionDialog with the message wrapped around it. GetImageResource loads PNG images from the
 * assembly's pack-URI resource folder.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using Media = System.Windows.Media;


namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Common support methods
    /// </summary>
    internal class Common
    {
        /// <summary>
        /// Rejects callers that don't hand in this library's authorization key.
        /// </summary>
        internal static void CheckAuthorizationKey(string authorizationKey)
        {
            // Null, empty or whitespace keys fail before the comparison, which is ordinal and
            // case-sensitive, unlike the name check below.
            if (string.IsNullOrWhiteSpace(authorizationKey) || authorizationKey != GetExpectedAuthorizationKey())
            {
                throw new System.UnauthorizedAccessException("The authorization key is invalid.");
            }
        }

        internal static string GetExpectedAuthorizationKey()
        {
            return "AUTHORIZATION-KEY-PLACEHOLDER";
        }

        /// <summary>
        /// The key this library hands to the system information of the debug tools.
        /// </summary>
        internal static string GetApplicationUserAccessEnabled()
        {
            return "AUTHORIZATION-KEY-PLACEHOLDER";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetExpectedApplicationName()
        {
            // The name is read from DebugTools.ProductInformation at each call, so
            // ValidateApplicationName compares against that property's current value.
            return DebugTools.ProductInformation.ApplicationDisplayName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ValidateApplicationName(string e)
        {
            // A whitespace-only name fails here too, since Trim leaves an empty string.
            if (string.IsNullOrEmpty(e) || string.IsNullOrEmpty(e.Trim()))
            {
                throw new System.ArgumentNullException("name");
            }

            // Do a case insensitive compare for the value...
            if (e.Trim().ToUpperInvariant() != GetExpectedApplicationName().ToUpperInvariant())
            {
                // Example: " wall legends " trims and uppercases to "WALL LEGENDS", which matches
                // an expected name of "Wall Legends"; any other value throws.
                throw new System.Exception("Repair installation...");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ShowMessage(string message, string title, System.Windows.Forms.Form parentForm, System.Exception ex, string applicationDisplayName, System.Reflection.Assembly applicationAssembly, string revitVersionNumber, string revitVersionBuild, string revitLanguage)
        {
            // Without an exception, the message goes to the scrollable box; with one, the message
            // becomes the outer exception's text and ex its inner exception.
            if (ex == null)
            {
                ScrollableTextMessage alert = new ScrollableTextMessage(message);
                alert.Text = title;
                alert.ShowDialog(parentForm);
            }
            else
            {
                // The application and Revit details are passed through unchanged, and the dialog
                // is owned by parentForm.
                TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(new System.Exception(message, ex), applicationDisplayName, applicationAssembly, revitVersionNumber, revitVersionBuild, revitLanguage, parentForm);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetResourcePath()
        {
            return "pack://application:,,,/TELBEZO.Util.CommonDialogs;component/Resources/";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Media.ImageSource GetImageResource(string e)
        {
            // Example: "Support_32x32.png" gives the full pack URI ending in
            // component/Resources/Support_32x32.png.
            string imageName = GetResourcePath() + e;

            // The image is read through its pack URI; a missing resource leaves the decoder null,
            // so callers must then handle a null image.
            System.UriParser.IsKnownScheme(System.IO.Packaging.PackUriHelper.UriSchemePack);
            // Only IOException is swallowed; other failures from building the URI or decoder
            // propagate to the caller.
            PngBitmapDecoder iconDecoder = null;
            try
            {
                iconDecoder = new PngBitmapDecoder(
                    new System.Uri(imageName, System.UriKind.Absolute),
                    BitmapCreateOptions.PreservePixelFormat,
                    BitmapCacheOption.Default);
            }
            catch (System.IO.IOException)
            {
            }

            BitmapFrame iconBmp32 = null;
            if (iconDecoder != null)
            {
                // Only the first frame is taken.
                iconBmp32 = iconDecoder.Frames[0];
            }
            // Null when the resource could not be read.
            return iconBmp32;
        }
    }
}
