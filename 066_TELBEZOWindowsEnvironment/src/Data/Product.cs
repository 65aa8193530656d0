/*
 * Holds one product's definition flags plus what was found about its installation, such as display
 * name, version, uninstall string and registry location. The constructor sets every string to
 * empty and defaults RequiresAdminToInstall and IsKnown to true. InstalledVersionFoundAsString
 * returns a string set directly when it has non-whitespace text, and otherwise derives one from
 * InstalledVersionFound.
 */
using System;
using TELBEZO.Windows.Environment.Enums;

namespace TELBEZO.Windows.Environment.Data
{
    //This class tries to match the Product Management portal -
    //but can map the Product Definition to other settings if there is a need to more descriptive.
    public class Product
    {
        /// <summary>
        /// Backing field for InstalledVersionFoundAsString; the constructor starts it empty, so the
        /// getter derives a value until something is set.
        /// </summary>
        private string _installedVersionFoundAsString;

        public string ProductDefinitionDisplayName { get; set; }
        public bool RequiresAdminToInstall { get; set; }
        public ProductCategory ProductCategory { get; set; }
        public bool UsesCommonRevit { get; set; }
        public bool UsesCommonAcad { get; set; }
        public bool UsesAuthenticator { get; set; }
        public bool IsInstalled { get; set; }
        public string InstalledDisplayNameFound { get; set; }
        public Version InstalledVersionFound { get; set; }
        public string InstalledVersionFoundAsString
        {
            get
            {
                var result = _installedVersionFoundAsString;
                // Empty or whitespace text, including the constructor's default, falls through to
                // the derived value.
                if (string.IsNullOrWhiteSpace(_installedVersionFoundAsString))
                {
                    result = "Unknown";
                    if (InstalledVersionFound != null)
                    {
                        // Majors of 23 and up drop the build number: version 23.1.4 gives "23.1",
                        // while 22.1.4 gives "22.1.4".
                        if (InstalledVersionFound.Major >= 23)
                        {
                            return InstalledVersionFound.Major + "." + InstalledVersionFound.Minor.ToString();
                        }
                        else
                        {
                            return InstalledVersionFound.Major + "." + InstalledVersionFound.Minor.ToString() + "." + InstalledVersionFound.Build.ToString();
                        }
                    }
                    // Reached only when InstalledVersionFound is null, so "Unknown" is stored and
                    // returned by later reads until the setter replaces it.
                    _installedVersionFoundAsString = result;
                }
                return result;
            }
            set { _installedVersionFoundAsString = value; }
        }
        public string UninstallString { get; set; }
        public string InstalledProductCode { get; set; }
        public bool IsKnown { get; set; }
        public string UninstallRegistryKeyHive { get; set; }
        public string UninstallRegistryParentKeyPath { get; set; }
        public string UninstallRegistrySubKeyName { get; set; }
        public string ProductManagementPortalProductID { get; set; }

        public Product()
        {
            ProductDefinitionDisplayName = string.Empty;
            RequiresAdminToInstall = true;
            InstalledDisplayNameFound = string.Empty;
            _installedVersionFoundAsString = string.Empty;
            UninstallString = string.Empty;
            InstalledProductCode = string.Empty;
            IsKnown = true;
            UninstallRegistryKeyHive = string.Empty;
            UninstallRegistryParentKeyPath = string.Empty;
            UninstallRegistrySubKeyName = string.Empty;
            ProductManagementPortalProductID = string.Empty;
        }
    }
}
