using System;
using System.IO;

namespace TELBEZO.RET.SuiteSettingsDAL
{
    /// <summary>
    /// Defines the TELBEZORevitProductFolderUtils class is used to get the telbezo Revit product cache file folder and product main installation folder
    /// </summary>
    public class TELBEZORevitProductFolderUtils
    {
        /// <summary>
        /// Defines the method to get telbezo Revit product cache file folder
        /// </summary>
        /// <param name="suiteExecutingFolder">the telbezo Revit product executing folder</param>
        /// <returns>return the telbezo Revit product cache folder path</returns>
        public static string GetProductCommonFilesFolder(string suiteExecutingFolder)
        {
            // The edition folder is resolved first, and the cache folder below always nests inside
            // it.
            string productMainInstallationFolder = GetProductMainInstallationFolder(suiteExecutingFolder);

            string currentProductFolderPath = productMainInstallationFolder;
            // The same edition checks, in the same order, as GetProductMainInstallationFolder, so
            // both methods pick the same edition for a given path.
            if (suiteExecutingFolder.ToUpperInvariant().Contains("\\BIM360DESIGN\\"))
            {
                currentProductFolderPath = Path.Combine(productMainInstallationFolder, "AutoDesk Revit");
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("\\AUTODESK360\\"))
            {
                currentProductFolderPath = Path.Combine(productMainInstallationFolder, "Autodesk AEC Collection");
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("\\FABRICATIONPART\\"))
            {
                currentProductFolderPath = Path.Combine(productMainInstallationFolder, "Fab Parts for Revit");
            }
            else
            {
                string version = string.Empty;
                var searchString = "\\BITOOLS\\REVIT";
                // This search is case-sensitive, unlike the edition checks above, and a match at
                // index 0 is skipped, leaving the main folder as the result.
                var searchStringIndex = suiteExecutingFolder.IndexOf(searchString);
                if (searchStringIndex > 0)
                {
                    // Example: "...\BITOOLS\REVIT_2020.SE\EXE" gives "2020.SE\EXE", then
                    // "2020.SE\", then "2020", so the folder is "2020.Products".
                    version = suiteExecutingFolder.Substring(searchStringIndex);
                    version = version.Replace("\\BITOOLS\\REVIT_", "");
                    if (version.Contains("\\EXE"))
                    {
                        version = version.Replace("\\EXE", "").TrimEnd('\\') + "\\";
                    }

                    version = version.Replace(".SE\\", "");
                    currentProductFolderPath = Path.Combine(productMainInstallationFolder, version + ".Products");
                }
            }

            return currentProductFolderPath;
        }

        /// <summary>
        /// Defines the method to get telbezo Revit product main installation folder
        /// </summary>
        /// <param name="suiteExecutingFolder">the telbezo Revit product executing folder</param>
        /// <returns>return the telbezo Revit product main installation folder path</returns>
        public static string GetProductMainInstallationFolder(string suiteExecutingFolder)
        {
            // Per-user roaming application data; the trailing separator keeps the edition name
            // joined below the TELBEZO folder.
            var productMainInstallationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"TELBEZO\");
            // Edition is matched by case-insensitive folder segment; the first match wins, and a
            // path matching none falls back to "Suite".
            if (suiteExecutingFolder.ToUpperInvariant().Contains("\\BIM360DESIGN\\"))
            {
                productMainInstallationFolder = Path.Combine(productMainInstallationFolder, "BIM360Design");
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("\\AUTODESK360\\"))
            {
                productMainInstallationFolder = Path.Combine(productMainInstallationFolder, "AUTODESK360");
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("\\FABRICATIONPART\\"))
            {
                productMainInstallationFolder = Path.Combine(productMainInstallationFolder, "Fabrication Part");
            }
            else
            {
                productMainInstallationFolder = Path.Combine(productMainInstallationFolder, "Suite");
            }

            return productMainInstallationFolder;
        }
    }
}
