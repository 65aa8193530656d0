using System.Diagnostics;
using System.IO;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Products.Data;

namespace TELBEZO.Client.Shared.Utils
{
    /// <summary>
    /// Opens a tool's help documentation as its product data names it (written from its callers, 104;
    /// 192's obsolete UserGuideFunctions points here).
    /// </summary>
    public static class HelpDocumentationUtils
    {
        public static void OpenHelpDocumentation(OpenHelpDocumentationData data)
        {
            ProductDeploymentData productData = ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", data.ProductDataFolder);
            string location = productData.GetUserGuideLocation();
            if (!File.Exists(location))
            {
                throw new FileNotFoundException("The help documentation of the tool " + data.CurrentToolId + " could not be found.", location);
            }
            Process.Start(location);
        }
    }
}
