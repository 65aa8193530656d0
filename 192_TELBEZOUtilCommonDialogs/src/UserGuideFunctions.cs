using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// Functions for opening user guides
    /// </summary>
    public class UserGuideFunctions
    {
        /// <summary>
        /// Shows a TELBEZO user guide.
        /// </summary>
        [Obsolete("This method is obsolete.  Please use the Utils.HelpDocumentationUtils.OpenHelpDocumentation method in the TELBEZO.Client.Shared library instead.")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowUserGuide(string userGuideLocation, IWin32Window ownerForm)
        {
            try
            {
                // Checking the trimmed text as well rejects a location made only of spaces, and
                // gives a clear message instead of a failed path lookup.
                if (String.IsNullOrEmpty(userGuideLocation) || String.IsNullOrEmpty(userGuideLocation.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show("The Help Documentation location could not be determined to open the Help Documentation.  Please contact TELBEZO support for assistance.", "Active TELBEZO/Revit Integration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //check for a fully qualified path, otherwise, the user guide is relative to the install directory
                if (!Path.IsPathRooted(userGuideLocation))
                {
                    //pulling out just the assembly fully qualified path without the assembly name; i.e. "D:\TELBEZO.Suite\" and appending this to the relative docs path
                    userGuideLocation = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), userGuideLocation);
                }

                // Verify the user guide actually exists.
                if (!File.Exists(userGuideLocation))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("The Help Documentation file could not be found here:\n\n  {0}\n\nPlease contact TELBEZO support for assistance.",userGuideLocation), "Active TELBEZO/Revit Integration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                //user guide exists and the location could be determined; open it
                Process.Start(userGuideLocation);
            }
            catch (Exception exc)
            {
                ExceptionDialog.ShowDialog(exc, ownerForm);
            }
        }
    }
}
