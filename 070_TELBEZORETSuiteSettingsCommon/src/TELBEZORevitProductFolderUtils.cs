/*
 * Builds per-user folder paths under the roaming application data folder for whichever product the
 * given executing folder belongs to. Both methods test the folder for the same product keywords,
 * case-insensitively and in the same order, so the first keyword found decides the product.
 * GetProductCommonFilesFolder starts from GetProductMainInstallationFolder's result and, as a side
 * effect, sets flags on the shared Common class for some products.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.SuiteSettingsCommon
{
    public class TELBEZORevitProductFolderUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductCommonFilesFolder(string suiteExecutingFolder)
        {
            // Throws if suiteExecutingFolder is null, since the path is upper-cased here and
            // below.
            string mainInstallationFolder = GetProductMainInstallationFolder(suiteExecutingFolder);
  
            string commonFilesFolder = mainInstallationFolder;

            // Use the correct product folder
            if (suiteExecutingFolder.ToUpperInvariant().Contains("REVITROOMS"))
            {
                // Changes shared static state in Common, so merely resolving a path marks the key
                // as checked for later code.
                Common.KeyChecked = true;
                commonFilesFolder = Path.Combine(mainInstallationFolder, Common.strRevitRoomsCommonFileFolder);
            }

            // This is chained to the REVITROOMS check, so a path that contains REVITROOMS keeps
            // the folder chosen above.
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("EXTERNALPRODUCTS"))
            {
                Common.KeyChecked = true;
                commonFilesFolder = Path.Combine(mainInstallationFolder, Common.strExternalProductsCommonFileFolder);
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("DUCTEDGE"))
            {
                // This branch sets Initialized rather than KeyChecked, and the fallback branch
                // sets neither flag.
                Common.Initialized = true;
                commonFilesFolder = Path.Combine(mainInstallationFolder, Common.strDuctEdgeCommonFileFolder);
            }
            else
            {
                string commonFilesFolderName = string.Empty;
                // An index of 0 or a missing marker fails this test, and the main installation
                // folder is returned unchanged.
                int indexToComponent = suiteExecutingFolder.IndexOf(Common.sProductVersionPathComponentMarker);
                if (indexToComponent > 0)
                {
                    commonFilesFolderName = suiteExecutingFolder.Substring(indexToComponent);
                    // Replace removes every occurrence of the marker, not only the first one.
                    commonFilesFolderName = commonFilesFolderName.Replace(Common.sProductVersionPathComponentMarker, "");
                    if (commonFilesFolderName.Contains("\\"))
                    {
                        // Deleting all backslashes joins any deeper subfolders, so "Foo\Bar\"
                        // becomes "FooBar".
                        commonFilesFolderName = commonFilesFolderName.Replace("\\", "");
                    }
                    commonFilesFolderName = commonFilesFolderName.Replace(Common.DUCTULATOR_FOLDER_NAME, Common.DUCTULATOR_FOLDER_NAME_THAT_MICROSOFT_FORGOT);
                    // Continuing the example, "Foo" becomes mainInstallationFolder combined with
                    // "Foo" plus COMMON_FILES_FOLDER.
                    commonFilesFolder = Path.Combine(mainInstallationFolder, commonFilesFolderName + Common.COMMON_FILES_FOLDER);
                }
            }

            return commonFilesFolder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductMainInstallationFolder(string suiteExecutingFolder)
        {
            // Resolved for the current user, so each user gets a separate tree.
            string mainInstallationFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Common.PRIMARY_INSTALLATION_FOLDER);

            if (suiteExecutingFolder.ToUpperInvariant().Contains("REVITROOMS"))
            {
                mainInstallationFolder = Path.Combine(mainInstallationFolder, Common.strRevitRoomsCommonFileFolder);
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("EXTERNALPRODUCTS"))
            {
                mainInstallationFolder = Path.Combine(mainInstallationFolder, Common.strExternalProductsCommonFileFolder);
            }
            else if (suiteExecutingFolder.ToUpperInvariant().Contains("DUCTEDGE"))
            {
                mainInstallationFolder = Path.Combine(mainInstallationFolder, Common.strDuctEdgeCommonFileFolder);
            }
            else
            {
                // Any folder matching no keyword falls back to the suite's shared folder.
                mainInstallationFolder = Path.Combine(mainInstallationFolder, Common.strTELBEZOProductSuiteSoftwareCommonCommonFileFolder);
            }

            return mainInstallationFolder;
        }
    }
}
