/*
 * Checks that a product folder exists and loads its deployment data once, at construction. The
 * data is exposed read-only to the factory's tool-based overload.
 */
using TELBEZO.CIM.SuitesData;
using System;

namespace TELBEZO.CIM.AppLicensingUtils
{
    internal class ProductDataManager
    {
        private readonly Products.Data.ProductDeploymentData ProductDeploymentData;

        internal Products.Data.ProductDeploymentData ProductDeployment => ProductDeploymentData;

        internal ProductDataManager(string AppsDataFolder)
        {
            // Rejects null, empty and whitespace-only paths. Trim runs only after the null check
            // has passed, so a null path never reaches it.
            if (string.IsNullOrEmpty(AppsDataFolder) ||
                           string.IsNullOrEmpty(AppsDataFolder.Trim()))
            {
                throw new ArgumentNullException("AppDataFolder in AppsDataDAL constructor.");
            }

            if (!System.IO.Directory.Exists(AppsDataFolder))
            {
                throw new System.IO.DirectoryNotFoundException(
                    string.Format("The specified folder was not found: {0}", AppsDataFolder));
            }

            // Loading is eager, so any exception from the loader surfaces from the constructor
            // rather than on later access.
            this.ProductDeploymentData = Products.Data.ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER", AppsDataFolder);
        }
    }
}
