/*
 * Validates a suite data folder and, at construction, creates a data-access object from the
 * relative name "Data Sources/" and that folder, then loads the suite dataset. Both are exposed
 * read-only to the factory's button-based overload.
 */
using TELBEZO.CIM.SuitesData;
using System;

namespace TELBEZO.CIM.AppLicensingUtils
{
    internal class SuiteDataManager
    {
        private SuitesDataDS SuitesDataDSV;
        internal SuitesDataDS SuitesData => SuitesDataDSV;

        private SuitesDataDAL SuitesDataDALV;
        internal SuitesDataDAL SuitesDataAccess => SuitesDataDALV;

        internal SuiteDataManager(string AppsDataFolder)
        {
            // Same blank-path and missing-folder checks as the product manager. A null path is
            // caught before Trim is called.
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

            this.SuitesDataDALV =
                new SuitesDataDAL("Data Sources/", AppsDataFolder);
            // Load must follow creation of the access object. Both fields are set only here, so
            // after a successful construction the getters never expose one without the other.
            this.SuitesDataDSV = SuitesDataDALV.Load();
        }
    }
}
