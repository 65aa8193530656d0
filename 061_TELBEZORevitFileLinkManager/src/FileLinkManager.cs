using System.Windows.Forms;

using TELBEZO.APIs.Revit.Configuration;
using TELBEZO.BaseClasses.Revit.Configuration;
using TELBEZO.APIs.Revit.FileReader;
using TELBEZO.APIs.Revit.LinkUtils;
using TELBEZO.APIs.LicensingLib.API;
using TELBEZO.APIs.Revit.Licensing;
using TELBEZO.Licensing.Client;
using TELBEZO.Licensing.Client.Common;
using TELBEZO.LicensingDep.Common;
using TELBEZO.APIs.PA.PAWS.Util;
using TELBEZO.APIs.PA.PAs.CachingModel;
using TELBEZO.APIs.PA.PAWS.Util.ModelTraversal;
using TELBEZO.APIs.PA.PAWS.Util.ModelTraversal.Strategies;
using TELBEZO.APIs.WS.LinkUtils.Wrappers.RollBackPackage;
using TELBEZO.APIs.LinkUtils.Wrappers.XMLAccessLayer;
using TELBEZO.BaseClasses.BIMManager.Properties;
using TELBEZO.APIs.BIMManager.Product.Properties;
using TELBEZO.APIs.Kernel.Revit.CacheModelFactory;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.DebugTools.Orchestrator;
using TELBEZO.Registry;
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
