using System.Windows.Forms;

using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;

using TELBEZO.Client.Shared;

namespace TELBEZO.Revit.FileLinkManager
{
    /// <summary>
    /// Receives the path only after Program has checked its presence, extension and existence.
    /// </summary>
    class FileLinkManager
    {
        /// <summary>
        /// Typed as object, so any value compiles here; the only caller passes a string path. An
        /// empty body returns at once without touching the file.
        /// </summary>
        internal static void ManageFileLinks(object filePath)
        {
        }

    }
}
