/*
 * Finds which products from a fixed definition list are installed by reading Windows uninstall
 * registry entries, and can delete such an entry again. GetAllInstalledTELBEZOProducts walks three
 * uninstall keys in a fixed order: the current user, then the WOW6432Node subtree of the local
 * machine, then the machine's own key. It matches each entry's DisplayName against the definitions
 * with IsMatchingProduct and marks the matching definitions in place, turning registry DWORD
 * versions into System.Version through RegDwordVersionParse. The hive, parent path and subkey name
 * it records on each product are exactly what DeleteInstalledTELBEZOProductRegistryKeys later uses
 * to open the parent key and remove the entry through RecursiveDeleteBySubKeyName. Each step
 * writes to the given Logger, and a null logger is replaced by a new one.
 */
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Windows.Environment
{
    /// <summary>
    /// The class has no fields, so each method works only on its arguments, on what
    /// Constants.GetProducts returns and on the registry; the delete helpers are static and need no
    /// instance.
    /// </summary>
    public class TELBEZOApplicationTools
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this and the other marked methods, so each stays
        /// a separate frame at run time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Data.Products GetAllDefinedTELBEZOProducts()
        {
            // No registry lookup happens here; the definitions come back as Constants.GetProducts
            // gives them, while GetAllInstalledTELBEZOProducts marks the objects it gets from its
            // own call.
            return Constants.GetProducts();
        }

        /// <summary>
        /// Returns the products found in the three uninstall keys; the list may be empty, and after
        /// a caught failure it holds whatever was found before it. includeUnknownTELBEZOProducts
        /// decides whether entries that pass the name filter but attach to no definition are added
        /// as new products with IsKnown false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Data.Products GetAllInstalledTELBEZOProducts( Logger logger, bool includeUnknownTELBEZOProducts = true)
        {
            // A null logger is replaced by a local one, so the logging calls below never hit null;
            // the caller keeps no reference to that local logger and can't read what it recorded.
            if (logger == null) { logger = new Logger(); }
            string caller = nameof(GetAllInstalledTELBEZOProducts);
            logger.AddToLog(caller + ": Begin");
            logger.AddToLog(System.Environment.NewLine);
            // The definitions are fetched once per call and their Product objects are changed in
            // place. Once a definition is marked IsInstalled, no later entry or pass can match it
            // again, which is how the three passes avoid claiming one definition twice.
            Data.Products definedProducts = Constants.GetProducts();
            // Holds both marked definitions, which are the same objects as in definedProducts, and
            // newly built unknown products, in the order they were found.
            Data.Products installedProducts = new Data.Products();
            // One catch covers all three passes: an exception that escapes the inner catches, for
            // instance from GetSubKeyNames, ends the scan there. The remaining passes are skipped,
            // and the partial list is still logged and returned.
            try
            {
                logger.AddToLog("Enterting Registry Section...");

                //do for HKEY_CURRENT_USER
                string keyName = @"Software\Microsoft\Windows\CurrentVersion\Uninstall";
                // OpenSubKey with one argument opens read-only and returns null when the key
                // doesn't exist, which the else branch below only logs.
                using (RegistryKey key1 = Registry.CurrentUser.OpenSubKey(keyName))
                {
                    //do for key1
                    if (key1 != null)
                    {
                        // GetSubKeyNames returns an array of names, and each entry is then
                        // reopened by its full path from the hive root rather than through key1.
                        foreach (var subKeyName in key1.GetSubKeyNames())
                        {
                            using (RegistryKey key2 = Registry.CurrentUser.OpenSubKey(keyName + "\\" + subKeyName))
                            {
                                //do for key2
                                if (key2 != null)
                                {
                                    // GetValue gives null for a missing value, and the cast throws
                                    // for a value that isn't a string; both leave displayName
                                    // null, and the entry is skipped without further reads.
                                    string displayName = null;
                                    try
                                    {
                                        displayName = (string)key2.GetValue("DisplayName");
                                    }
                                    catch { }
                                    if (displayName != null)
                                    {
                                        // Only entries whose names match a defined product's display
                                        // name are considered. Anything else is ignored before any
                                        // other value is read.
                                        if (definedProducts.Exists(p => IsMatchingProduct(displayName, p.ProductDefinitionDisplayName)))
                                        {
                                            logger.AddToLog("displayName: " + displayName + " MATCH");
                                            // Set once this entry marks at least one definition;
                                            // while it stays false the entry may still be added as
                                            // an unknown product.
                                            bool matchFound = false;
                                            // Stays -1 when VersionMajor is missing (the unboxing
                                            // cast of null throws) or isn't a DWORD;
                                            // RegDwordVersionParse(-1) then yields 255.255.65535.
                                            int versionMajor = -1;
                                            string uninstallString = string.Empty;
                                            string installedProductCode = string.Empty;
                                            try
                                            {
                                                //The major version number of the publisher's product.
                                                //If areas of the version number are interpreted as decimals, version is the ones place of the version number.
                                                //For example, if the version number of a product is 7.0.9786, major version is 7.
                                                //For example, if the version number of a product is 10.0, major version is 10.
                                                versionMajor = (int)key2.GetValue("VersionMajor"); //some times there is no value for this key, thus the try/catch
                                                logger.AddToLog(string.Format("versionMajor: {0}", versionMajor));
                                            }
                                            catch { }
                                            try
                                            {
                                                // When the value is missing, the cast stores null
                                                // and the IndexOf below throws into the empty catch.
                                                // The log line is then skipped, and null, not the
                                                // empty string, is what the products receive.
                                                uninstallString = (string)key2.GetValue("UninstallString");
                                                // Cuts the uninstall command down to its "-i"
                                                // argument, ending with its ".ini" path, and
                                                // prefixes "setup ". For example, "C:\p\Setup.exe
                                                // -i C:\p\a.ini /q" becomes "setup -i C:\p\a.ini".
                                                int uninstallStringSetupArgumentStartPosition = uninstallString.IndexOf("-i");
                                                // With no "-i" anywhere, the registry string is kept
                                                // whole.
                                                if(uninstallStringSetupArgumentStartPosition >= 0)
                                                {
                                                    uninstallString = uninstallString.Substring(uninstallStringSetupArgumentStartPosition);
                                                    // Adding 3 turns the index of ".ini" into the index
                                                    // of its last letter; a missing ".ini" gives -1 + 3
                                                    // = 2, hence the test against 2 below. In "-i
                                                    // C:\p\a.ini /q", ".ini" starts at 9, so the end is
                                                    // 12 and Substring(0, 13) keeps everything through
                                                    // ".ini".
                                                    int uninstallStringSetupArgumentEndPosition = uninstallString.IndexOf(".ini", StringComparison.OrdinalIgnoreCase) + 3;
                                                    // If no ".ini" follows "-i", the string is left as
                                                    // the tail starting at "-i", without the "setup "
                                                    // prefix.
                                                    if (uninstallStringSetupArgumentEndPosition > 2)
                                                    {
                                                        uninstallString = uninstallString.Substring(0, uninstallStringSetupArgumentEndPosition + 1);
                                                        uninstallString = "setup " + uninstallString;
                                                    }
                                                }
                                                logger.AddToLog("uninstallString: " + uninstallString);
                                            }
                                            catch { }
                                            // A null or blank uninstall string leaves
                                            // installedProductCode as the empty string.
                                            if (!String.IsNullOrWhiteSpace(uninstallString))
                                            {
                                                // The search runs on the string as cut above, so
                                                // only a brace inside the kept part counts.
                                                int curlyBracePosition = uninstallString.IndexOf("{");
                                                // The test is > 0, not >= 0, so a "{" at index 0
                                                // yields no code; a "{" with no later "}" yields the
                                                // whole rest of the string.
                                                if (curlyBracePosition > 0)
                                                {
                                                    // Keeps what stands between the first "{" and the
                                                    // next "}". For example, "X {AB}" gives "AB".
                                                    installedProductCode = uninstallString.Substring(curlyBracePosition + 1).Split('}')[0];
                                                    logger.AddToLog("installedProductCode: " + installedProductCode);
                                                }
                                            }
                                            // From the current-user hive, only definitions that
                                            // aren't yet installed and don't need admin rights are
                                            // marked; admin-only definitions are left for the
                                            // machine passes. Each definition that passes these
                                            // tests is marked, not just the first: with defined
                                            // names "Foo" and "Foo Bar", an entry "Foo Bar 2"
                                            // marks both and adds both.
                                            foreach (var definedProduct in definedProducts)
                                            {
                                                if (IsMatchingProduct(displayName, definedProduct.ProductDefinitionDisplayName) && !definedProduct.IsInstalled && !definedProduct.RequiresAdminToInstall)
                                                {
                                                    matchFound = true;
                                                    definedProduct.InstalledDisplayNameFound = displayName;
                                                    definedProduct.IsInstalled = true;
                                                    // Only the VersionMajor DWORD feeds the version
                                                    // here; for example, a stored 7 gives "00000007" and
                                                    // so 0.0.7.
                                                    definedProduct.InstalledVersionFound = this.RegDwordVersionParse(versionMajor);
                                                    definedProduct.UninstallString = uninstallString;
                                                    definedProduct.InstalledProductCode = installedProductCode;
                                                    // This literal must equal the case label in
                                                    // DeleteInstalledTELBEZOProductRegistryKeys exactly,
                                                    // or deleting the entry only logs a bad hive.
                                                    definedProduct.UninstallRegistryKeyHive = @"HKEY_CURRENT_USER";
                                                    definedProduct.UninstallRegistryParentKeyPath = keyName;
                                                    definedProduct.UninstallRegistrySubKeyName = subKeyName;
                                                    // The object added is the same one held in
                                                    // definedProducts, so a change made through either
                                                    // list shows in both.
                                                    installedProducts.Add(definedProduct);
                                                    logger.AddToLog("Known match: " + displayName + " installed, Version: " + definedProduct.InstalledVersionFoundAsString);
                                                }
                                            }
                                            if (matchFound == false && includeUnknownTELBEZOProducts == true)
                                            {
                                                // Starts true and is cleared when any definition
                                                // matching the name is still not installed, so an
                                                // unknown product is created only when every
                                                // matching definition has already been marked.
                                                // Example: an entry matching only an admin-only
                                                // definition that nothing has marked yet is neither
                                                // marked above nor added here.
                                                bool productIsTechnicallyKnown = true;
                                                foreach (var definedProduct in definedProducts)
                                                {
                                                    if (IsMatchingProduct(displayName, definedProduct.ProductDefinitionDisplayName) && definedProduct.IsInstalled == false)
                                                    {
                                                        productIsTechnicallyKnown = false;
                                                        logger.AddToLog("known installed product " + definedProduct.InstalledDisplayNameFound + ", Version: " + definedProduct.InstalledVersionFoundAsString + " already previously identified and added to the list of installed products; omitting from list.");
                                                    }
                                                }
                                                // Unlike the two machine passes, this pass doesn't
                                                // look through installedProducts first. A second
                                                // current-user entry named like one already marked
                                                // here, whose matching definitions are all
                                                // installed, is therefore added as an unknown
                                                // product.
                                                if (productIsTechnicallyKnown == true)
                                                {
                                                    // The unknown product copies the full installed name
                                                    // into ProductDefinitionDisplayName, because there
                                                    // is no definition to take a name from.
                                                    Data.Product newProduct = new Data.Product();
                                                    newProduct.ProductDefinitionDisplayName = displayName;
                                                    newProduct.InstalledDisplayNameFound = displayName;
                                                    newProduct.ProductCategory = Enums.ProductCategory.Unknown;
                                                    newProduct.IsInstalled = true;
                                                    newProduct.InstalledVersionFound = this.RegDwordVersionParse(versionMajor);
                                                    newProduct.UninstallString = uninstallString;
                                                    newProduct.InstalledProductCode = installedProductCode;
                                                    // Set to false because the entry came from the
                                                    // current-user hive; the machine passes set it to
                                                    // true for their unknown products.
                                                    newProduct.RequiresAdminToInstall = false;
                                                    newProduct.UsesAuthenticator = true;
                                                    newProduct.UsesCommonAcad = true;
                                                    newProduct.UsesCommonRevit = true;
                                                    // IsKnown false together with
                                                    // ProductCategory.Unknown is what sets these
                                                    // products apart from marked definitions in the
                                                    // returned list.
                                                    newProduct.IsKnown = false;
                                                    newProduct.UninstallRegistryKeyHive = @"HKEY_CURRENT_USER";
                                                    newProduct.UninstallRegistryParentKeyPath = keyName;
                                                    newProduct.UninstallRegistrySubKeyName = subKeyName;
                                                    installedProducts.Add(newProduct);
                                                    logger.AddToLog("Unknown match: " + newProduct.InstalledDisplayNameFound + ", Version: " + newProduct.InstalledVersionFoundAsString);
                                                }
                                            }
                                        }
                                    }
                                    try { key2.Close(); } catch { }
                                }
                            }
                        }
                        try { key1.Close(); } catch { }
                    }
                    else
                    {
                        logger.AddToLog("key1 is null. keyName: " + keyName);
                    }
                }

                //do for HKEY_LOCAL_MACHINE - this gets logic in HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node based off of logic used above
                //Key: HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall

                keyName = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
                logger.AddToLog("Before: using (RegistryKey key1 = Registry.LocalMachine.OpenSubKey(keyName))");
                // The second pass reads the WOW6432Node subtree by its literal path. It repeats
                // the first pass, except that the uninstall string isn't cut and different rules
                // apply to admin-only definitions and to entries seen before.
                using (RegistryKey key1 = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    //do for key1
                    if (key1 != null)
                    {
                        foreach (var subKeyName in key1.GetSubKeyNames())
                        {
                            using (RegistryKey key2 = Registry.LocalMachine.OpenSubKey(keyName + "\\" + subKeyName))
                            {
                                //do for key2
                                if (key2 != null)
                                {
                                    string displayName = null;
                                    try
                                    {
                                        displayName = (string)key2.GetValue("DisplayName");
                                    }
                                    catch { }
                                    if (displayName != null)
                                    {
                                        // Same prefix filter as in the current-user pass: entries
                                        // matching no definition are skipped before any other
                                        // value is read.
                                        if (definedProducts.Exists(p => IsMatchingProduct(displayName, p.ProductDefinitionDisplayName)))
                                        {
                                            logger.AddToLog("displayName: " + displayName + " MATCH");
                                            bool matchFound = false;
                                            // Same fallback as above: -1 stays when VersionMajor
                                            // can't be read.
                                            int versionMajor = -1;
                                            string uninstallString = string.Empty;
                                            string installedProductCode = string.Empty;
                                            try
                                            {
                                                //The major version number of the publisher's product.
                                                //If areas of the version number are interpreted as decimals, version is the ones place of the version number.
                                                //For example, if the version number of a product is 7.0.9786, major version is 7.
                                                //For example, if the version number of a product is 10.0, major version is 10.
                                                versionMajor = (int)key2.GetValue("VersionMajor"); //some times there is no value for this key, thus the try/catch
                                                logger.AddToLog(string.Format("versionMajor: {0}", versionMajor));
                                            }
                                            catch { }
                                            try
                                            {
                                                // Kept whole here, unlike in the current-user pass.
                                                // A missing value leaves null, because concatenating
                                                // null into the log line doesn't throw, and the null
                                                // check below then skips the product code.
                                                uninstallString = (string)key2.GetValue("UninstallString");
                                                logger.AddToLog("uninstallString: " + uninstallString);
                                            }
                                            catch { }
                                            if (!String.IsNullOrWhiteSpace(uninstallString))
                                            {
                                                int curlyBracePosition = uninstallString.IndexOf("{");
                                                if (curlyBracePosition > 0)
                                                {
                                                    // For example, "MsiExec.exe /X{ABC}" has its "{" at
                                                    // 12 and gives "ABC".
                                                    installedProductCode = uninstallString.Substring(curlyBracePosition + 1).Split('}')[0];
                                                    logger.AddToLog("installedProductCode: " + installedProductCode);
                                                }
                                            }
                                            // Here matchFound is set for any matching definition
                                            // not yet installed, admin-only or not, but only
                                            // admin-only ones are marked. A match on a non-admin
                                            // definition is logged and skipped, and it also keeps
                                            // the entry out of both checks below.
                                            foreach (var definedProduct in definedProducts)
                                            {
                                                if (IsMatchingProduct(displayName, definedProduct.ProductDefinitionDisplayName) && !definedProduct.IsInstalled)
                                                {
                                                    matchFound = true;
                                                    if (definedProduct.RequiresAdminToInstall == true)
                                                    {
                                                        definedProduct.InstalledDisplayNameFound = displayName;
                                                        definedProduct.IsInstalled = true;
                                                        definedProduct.InstalledVersionFound = this.RegDwordVersionParse(versionMajor);
                                                        definedProduct.UninstallString = uninstallString;
                                                        definedProduct.InstalledProductCode = installedProductCode;
                                                        definedProduct.UninstallRegistryKeyHive = @"HKEY_LOCAL_MACHINE";
                                                        definedProduct.UninstallRegistryParentKeyPath = keyName;
                                                        definedProduct.UninstallRegistrySubKeyName = subKeyName;
                                                        installedProducts.Add(definedProduct);
                                                        logger.AddToLog("Known match: " + displayName + " installed, Version: " + definedProduct.InstalledVersionFoundAsString);
                                                    }
                                                    else
                                                    {
                                                        logger.AddToLog("Does not require Administrator to install, no match; skip: " + displayName + " installed, Version: " + definedProduct.InstalledVersionFoundAsString);
                                                    }
                                                }
                                            }
                                            // Reached only when every matching definition was
                                            // already installed. An earlier product with exactly
                                            // the same InstalledDisplayNameFound (case-sensitive
                                            // Equals) stops the entry here, so one name listed in
                                            // two of the scanned keys is returned once.
                                            if (matchFound == false)
                                            {
                                                foreach (var installedProduct in installedProducts)
                                                {
                                                    if (installedProduct.InstalledDisplayNameFound.Equals(displayName))
                                                    {
                                                        logger.AddToLog("known installed product " + installedProduct.InstalledDisplayNameFound + ", Version: " + installedProduct.InstalledVersionFoundAsString);
                                                        matchFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Names that differ only slightly are not caught by
                                            // the check above. If "Foo" was marked from "Foo
                                            // 2020", a later machine entry "Foo 2020 Update"
                                            // matches only installed definitions, equals no
                                            // earlier name and is added as unknown.
                                            if (matchFound == false && includeUnknownTELBEZOProducts == true)
                                            {
                                                bool productIsTechnicallyKnown = true;
                                                foreach (var definedProduct in definedProducts)
                                                {
                                                    // Same rule as in the current-user pass: any
                                                    // matching definition still not installed blocks the
                                                    // unknown product, here without logging.
                                                    if (IsMatchingProduct(displayName, definedProduct.ProductDefinitionDisplayName) && definedProduct.IsInstalled == false)
                                                    {
                                                        productIsTechnicallyKnown = false;
                                                    }
                                                }
                                                if (productIsTechnicallyKnown == true)
                                                {
                                                    Data.Product newProduct = new Data.Product();
                                                    newProduct.ProductDefinitionDisplayName = displayName;
                                                    newProduct.InstalledDisplayNameFound = displayName;
                                                    newProduct.ProductCategory = Enums.ProductCategory.Unknown;
                                                    newProduct.IsInstalled = true;
                                                    newProduct.InstalledVersionFound = this.RegDwordVersionParse(versionMajor);
                                                    newProduct.UninstallString = uninstallString;
                                                    newProduct.InstalledProductCode = installedProductCode;
                                                    // Machine-hive unknowns are recorded as needing
                                                    // admin rights, matching the hive literal stored
                                                    // below.
                                                    newProduct.RequiresAdminToInstall = true;
                                                    newProduct.UsesAuthenticator = true;
                                                    newProduct.UsesCommonAcad = true;
                                                    newProduct.UsesCommonRevit = true;
                                                    newProduct.IsKnown = false;
                                                    newProduct.UninstallRegistryKeyHive = @"HKEY_LOCAL_MACHINE";
                                                    newProduct.UninstallRegistryParentKeyPath = keyName;
                                                    newProduct.UninstallRegistrySubKeyName = subKeyName;
                                                    installedProducts.Add(newProduct);
                                                    logger.AddToLog("Unknown match: " + newProduct.InstalledDisplayNameFound + ", Version: " + newProduct.InstalledVersionFoundAsString);
                                                }
                                            }
                                        }
                                    }
                                    try { key2.Close(); } catch { }
                                }
                            }
                        }
                        try { key1.Close(); } catch { }
                    }
                    else
                    {
                        logger.AddToLog("key1 is null. keyName: " + keyName);
                    }
                }

                //do for HKEY_LOCAL_MACHINE - this is the base logic for getting HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node logic - both areas need to be checked
                //Key: HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall

                keyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                logger.AddToLog("Before: using (RegistryKey key1 = Registry.LocalMachine.OpenSubKey(keyName))");
                using (RegistryKey key1 = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    //do for key1
                    if (key1 != null)
                    {
                        foreach (var subKeyName in key1.GetSubKeyNames())
                        {
                            // Declared inside the loop, so each entry starts with no special
                            // version. They live outside the using block, and the marking loop
                            // further down reads them.
                            System.Version tmpSofwareVersion = null;
                            string tmpDotSeperatedSoftwareVersion = null;

                            using (RegistryKey key2 = Registry.LocalMachine.OpenSubKey(keyName + "\\" + subKeyName))
                            {
                                //do for key2
                                if (key2 != null)
                                {
                                    string displayName = null;
                                    try
                                    {
                                        displayName = (string)key2.GetValue("DisplayName");
                                    }
                                    catch { }
                                    if (displayName != null)
                                    {
                                        if (definedProducts.Exists(p => IsMatchingProduct(displayName, p.ProductDefinitionDisplayName)))
                                        {
                                            logger.AddToLog("displayName: " + displayName + " MATCH");
                                            bool matchFound = false;
                                            // Same -1 fallback as in the other passes; the special
                                            // case below tests for it.
                                            int versionMajor = -1;
                                            string uninstallString = string.Empty;
                                            string installedProductCode = string.Empty;
                                            try
                                            {
                                                //The major version number of the publisher's product.
                                                //If areas of the version number are interpreted as decimals, version is the ones place of the version number.
                                                //For example, if the version number of a product is 7.0.9786, major version is 7.
                                                //For example, if the version number of a product is 10.0, major version is 10.
                                                versionMajor = (int)key2.GetValue("VersionMajor"); //some times there is no value for this key, thus the try/catch
                                                logger.AddToLog(string.Format("versionMajor: {0}", versionMajor));
                                            }
                                            catch { }
                                            // Contains is ordinal and case-sensitive. For names
                                            // containing this literal whose VersionMajor couldn't
                                            // be read, the dotted DisplayVersion is parsed
                                            // instead: "2017.0.1" gives 2017.0.1. Text
                                            // System.Version can't parse throws into the empty
                                            // catch, which leaves tmpSofwareVersion null but keeps
                                            // the raw string.
                                            if (displayName.Contains("FBX_2017") && versionMajor == -1)
                                            {
                                                try
                                                {
                                                    tmpDotSeperatedSoftwareVersion = (string)key2.GetValue("DisplayVersion");
                                                    if (!string.IsNullOrWhiteSpace(tmpDotSeperatedSoftwareVersion))
                                                    {
                                                        tmpSofwareVersion = new System.Version(tmpDotSeperatedSoftwareVersion.Trim());
                                                    }
                                                }
                                                catch { }
                                            }
                                            try
                                            {
                                                // Kept whole, as in the WOW6432Node pass.
                                                uninstallString = (string)key2.GetValue("UninstallString");
                                                logger.AddToLog("uninstallString: " + uninstallString);
                                            }
                                            catch { }
                                            if (!String.IsNullOrWhiteSpace(uninstallString))
                                            {
                                                int curlyBracePosition = uninstallString.IndexOf("{");
                                                if (curlyBracePosition > 0)
                                                {
                                                    installedProductCode = uninstallString.Substring(curlyBracePosition + 1).Split('}')[0];
                                                    logger.AddToLog("installedProductCode: " + installedProductCode);
                                                }
                                            }
                                            // Same marking rule as the WOW6432Node pass: any
                                            // matching uninstalled definition sets matchFound, but
                                            // only admin-only definitions are marked and added.
                                            foreach (var definedProduct in definedProducts)
                                            {
                                                if (IsMatchingProduct(displayName, definedProduct.ProductDefinitionDisplayName) && !definedProduct.IsInstalled)
                                                {
                                                    matchFound = true;
                                                    if (definedProduct.RequiresAdminToInstall == true)
                                                    {
                                                        definedProduct.InstalledDisplayNameFound = displayName;
                                                        definedProduct.IsInstalled = true;
                                                        // The parsed DisplayVersion wins when present;
                                                        // otherwise the DWORD parse is used, which gives
                                                        // 255.255.65535 for a missing VersionMajor.
                                                        if (tmpSofwareVersion != null)
                                                        {
                                                            definedProduct.InstalledVersionFound = tmpSofwareVersion;
                                                        }
                                                        else
                                                        {
                                                            definedProduct.InstalledVersionFound = this.RegDwordVersionParse(versionMajor);
                                                        }
                                                        // Set whenever the text is non-blank, even when
                                                        // parsing failed and InstalledVersionFound fell back
                                                        // to RegDwordVersionParse(-1), so the two version
                                                        // fields can disagree.
                                                        if (!string.IsNullOrWhiteSpace(tmpDotSeperatedSoftwareVersion))
                                                        {
                                                            definedProduct.InstalledVersionFoundAsString = tmpDotSeperatedSoftwareVersion;
                                                        }
                                                        definedProduct.UninstallString = uninstallString;
                                                        definedProduct.InstalledProductCode = installedProductCode;
                                                        definedProduct.UninstallRegistryKeyHive = @"HKEY_LOCAL_MACHINE";
                                                        definedProduct.UninstallRegistryParentKeyPath = keyName;
                                                        definedProduct.UninstallRegistrySubKeyName = subKeyName;
                                                        installedProducts.Add(definedProduct);
                                                        logger.AddToLog("Known match: " + displayName + " installed, Version: " + definedProduct.InstalledVersionFoundAsString);
                                                    }
                                                    else
                                                    {
                                                        logger.AddToLog("Does not require Administrator to install, no match; skip: " + displayName + " installed, Version: " + definedProduct.InstalledVersionFoundAsString);
                                                    }
                                                }
                                            }
                                            // Same duplicate check by exact display name as in the
                                            // WOW6432Node pass. It also stops entries whose
                                            // definition was marked in either earlier pass.
                                            if (matchFound == false)
                                            {
                                                foreach (var installedProduct in installedProducts)
                                                {
                                                    if (installedProduct.InstalledDisplayNameFound.Equals(displayName))
                                                    {
                                                        logger.AddToLog("known installed product " + installedProduct.InstalledDisplayNameFound + ", Version: " + installedProduct.InstalledVersionFoundAsString);
                                                        matchFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (matchFound == false && includeUnknownTELBEZOProducts == true)
                                            {
                                                bool productIsTechnicallyKnown = true;
                                                foreach (var definedProduct in definedProducts)
                                                {
                                                    if (IsMatchingProduct(displayName, definedProduct.ProductDefinitionDisplayName) && definedProduct.IsInstalled == false)
                                                    {
                                                        productIsTechnicallyKnown = false;
                                                    }
                                                }
                                                if (productIsTechnicallyKnown == true)
                                                {
                                                    Data.Product newProduct = new Data.Product();
                                                    newProduct.ProductDefinitionDisplayName = displayName;
                                                    newProduct.InstalledDisplayNameFound = displayName;
                                                    newProduct.ProductCategory = Enums.ProductCategory.Unknown;
                                                    newProduct.IsInstalled = true;
                                                    // Unknown products ignore the DisplayVersion special
                                                    // case and always take the DWORD parse.
                                                    newProduct.InstalledVersionFound = this.RegDwordVersionParse(versionMajor);
                                                    newProduct.UninstallString = uninstallString;
                                                    newProduct.InstalledProductCode = installedProductCode;
                                                    newProduct.RequiresAdminToInstall = true;
                                                    newProduct.UsesAuthenticator = true;
                                                    newProduct.UsesCommonAcad = true;
                                                    newProduct.UsesCommonRevit = true;
                                                    newProduct.IsKnown = false;
                                                    newProduct.UninstallRegistryKeyHive = @"HKEY_LOCAL_MACHINE";
                                                    newProduct.UninstallRegistryParentKeyPath = keyName;
                                                    newProduct.UninstallRegistrySubKeyName = subKeyName;
                                                    installedProducts.Add(newProduct);
                                                    logger.AddToLog("Unknown match: " + newProduct.InstalledDisplayNameFound + ", Version: " + newProduct.InstalledVersionFoundAsString);
                                                }
                                            }
                                        }
                                    }
                                    try { key2.Close(); } catch { }
                                }
                            }
                        }
                        try { key1.Close(); } catch { }
                    }
                    else
                    {
                        logger.AddToLog("key1 is null. keyName: " + keyName);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is logged once and the loop stops; nothing is rethrown, so callers
                // can't tell a partial scan from a full one except through the log.
                logger.AddToLog("Exception in AM.GetInstalledProducts: " + ex.Message);
            }

            // Logged even after a caught exception, giving the size of the partial list.
            logger.AddToLog(string.Format("installedProducts.Count: {0}", installedProducts.Count));

            logger.AddToLog(caller + ": End");
            return installedProducts;
        }


        /// <summary>
        /// Deletes the uninstall entry recorded by a scan. It relies on UninstallRegistryKeyHive
        /// holding exactly one of the two literal strings written by
        /// GetAllInstalledTELBEZOProducts; any other value is only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DeleteInstalledTELBEZOProductRegistryKeys(  Data.Product installedProduct, Logger logger)
        {
            string caller = nameof(DeleteInstalledTELBEZOProductRegistryKeys);
            try
            {
                // Set inside the try. A null installedProduct makes the next line throw into the
                // catch below, which logs and rethrows; by then the logger is already non-null.
                if (logger == null) { logger = new Logger(); }
                logger.AddToLog(caller + ": Begin");
                logger.AddToLog("Product To Remove: " + installedProduct.InstalledDisplayNameFound + ", Version: " + installedProduct.InstalledVersionFoundAsString);
                logger.AddToLog("Product.UninstallRegistryKeyHive: " + installedProduct.UninstallRegistryKeyHive);
                logger.AddToLog("Product.UninstallRegistryParentKeyPath: " + installedProduct.UninstallRegistryParentKeyPath);
                logger.AddToLog("Product.UninstallRegistrySubKeyName: " + installedProduct.UninstallRegistrySubKeyName);
                // Only products marked IsInstalled are touched, so a definition no scan has marked
                // leads to nothing beyond the log line.
                if (installedProduct.IsInstalled == false)
                {
                    logger.AddToLog("Product is NOT installed; stop code logic");
                }
                else
                {
                    // A switch on a string compares ordinally and case-sensitively, so only the
                    // two literals written by the scan match; null also falls to the default.
                    switch (installedProduct.UninstallRegistryKeyHive)
                    {
                        case "HKEY_LOCAL_MACHINE":
                            // Opened writable. An exception from opening, such as when write
                            // access is refused, is raised outside the inner try, so the outer
                            // catch logs and rethrows it. A parent path that doesn't exist gives
                            // null instead, and the helper's first use of key then fails inside
                            // the inner try, which only logs.
                            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(installedProduct.UninstallRegistryParentKeyPath, true))
                            {
                                logger.AddToLog("Opened Registry Key.");
                                try
                                {
                                    // Exceptions from the helper are logged and swallowed here, so
                                    // the caller sees only failures from outside this block.
                                    // "Deleted Registry Key." is logged whenever the helper
                                    // returns normally, which includes the case where no subkey
                                    // had the recorded name.
                                    RecursiveDeleteBySubKeyName(key, installedProduct.UninstallRegistrySubKeyName, logger);
                                    logger.AddToLog("Deleted Registry Key.");
                                }
                                catch (Exception ex)
                                {
                                    logger.AddToLog("Exception trying to use: RecursiveDelete(key, product.UninstallRegistrySubKeyName, logger), Exception Message: " + ex.Message);
                                }
                            }
                            break;
                        case "HKEY_CURRENT_USER":
                            // Same steps in the current-user hive, where the scan recorded
                            // non-admin definitions and current-user unknown products.
                            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(installedProduct.UninstallRegistryParentKeyPath, true))
                            {
                                logger.AddToLog("Opened Registry Key.");
                                try
                                {
                                    RecursiveDeleteBySubKeyName(key, installedProduct.UninstallRegistrySubKeyName, logger);
                                    logger.AddToLog("Deleted Registry Key.");
                                }
                                catch (Exception ex)
                                {
                                    logger.AddToLog("Exception trying to use: RecursiveDelete(key, product.UninstallRegistrySubKeyName, logger), Exception Message: " + ex.Message);
                                }
                            }
                            break;
                        // Any other hive string, differently cased names included, is only logged,
                        // and the method returns normally.
                        default:
                            logger.AddToLog("Bad Product.UninstallRegistryKeyHive: " + installedProduct.UninstallRegistryKeyHive);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.AddToLog("DeleteInstalledTELBEZOProductRegistryKeys: Exception: " + ex.Message);
                // throw without an argument keeps the original stack trace; the finally block
                // still logs the End line before the exception leaves.
                throw;
            }
            finally
            {
                logger.AddToLog(caller + ": End");
            }
        }

        /// <summary>
        /// Deletes the child of key named subKeyName, together with its values and all keys below
        /// it, by emptying children depth first and then deleting the now childless key. It throws
        /// on the first failure, leaving whatever was already removed deleted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private void RecursiveDeleteBySubKeyName(RegistryKey key, string subKeyName, Logger logger)
        {
            string caller = nameof(RecursiveDeleteBySubKeyName);
            // A null logger is replaced only for this call; recursive calls receive the non-null
            // one.
            if (logger == null) { logger = new Logger(); }
            logger.AddToLog("----------------------------------------");
            logger.AddToLog(caller + ": Begin");
            // key.Name is read before the try, so a null key throws a NullReferenceException
            // without the catch's log line or the finally's End lines.
            logger.AddToLog("Registry Key: " + key.Name);
            logger.AddToLog("subKeyName: " + subKeyName);

            try
            {
                // Deleting during the loop leaves the array being walked unchanged. The == test is
                // ordinal and case-sensitive; names recorded by the scan came from GetSubKeyNames
                // on the same parent, so their case matches.
                foreach (var sk in key.GetSubKeyNames())
                {
                    logger.AddToLog("Subkey: " + sk + ".");
                    if (sk == subKeyName)
                    {
                        logger.AddToLog("Match!");
                        using (RegistryKey rk = key.OpenSubKey(sk, true))
                        {
                            // Each value in the matched key is removed one by one before any of
                            // its children is handled.
                            foreach (var rn in rk.GetValueNames())
                            {
                                logger.AddToLog("rk.DeleteValue: " + rn + ".");
                                rk.DeleteValue(rn);
                            }
                            // Each child name goes to a recursive call on rk, which lists rk's
                            // children again to find that one name and deletes it. Once this loop
                            // finishes without an exception, rk has no child keys left.
                            foreach (var subSubKeyName in rk.GetSubKeyNames())
                            {
                                logger.AddToLog("RecursiveDeleteBySubKeyName: " + subSubKeyName + ".");
                                RecursiveDeleteBySubKeyName(rk, subSubKeyName, logger);
                            }

                            rk.Close();
                        }
                        logger.AddToLog("key.DeleteSubKey: " + sk + ".");
                        // DeleteSubKey throws InvalidOperationException when the key still has
                        // child keys, which is why the children are removed first. Any failure
                        // goes to the catch below.
                        key.DeleteSubKey(sk);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.AddToLog("RecursiveDeleteBySubKeyName: Exception: " + ex.Message);
                // Rethrown so that the parent recursive call, or the inner catch in
                // DeleteInstalledTELBEZOProductRegistryKeys, sees it; each level of recursion logs
                // the same message again on the way up.
                throw;
            }
            finally
            {
                logger.AddToLog(caller + ": End");
                logger.AddToLog("----------------------------------------");
            }
        }

        /// <summary>
        /// Both names must be non-null: a null installed name throws NullReferenceException, and
        /// StartsWith throws ArgumentNullException for a null defined name. The scan checks
        /// displayName for null before every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static private bool IsMatchingProduct(string installedProductDisplayName, string definedProductDisplayName)
        {
            bool bReturn = false;

            // The prefix test ignores case under the invariant culture and needs no word boundary:
            // defined "Foo" matches "foo bar 2020" and also "Foobar".
            if (installedProductDisplayName.StartsWith(definedProductDisplayName, StringComparison.InvariantCultureIgnoreCase))
            {
                bReturn = true;
                //Autodesk Revit
                if (definedProductDisplayName == "Autodesk Revit")
                {
                    if (installedProductDisplayName == "Autodesk Revit Model Review"
                        || installedProductDisplayName == "Autodesk Revit LT"
                        || installedProductDisplayName == "Autodesk Revit Server"
                       )
                    {
                        bReturn = false;
                    }
                }

                //Autodesk AutoCAD
                if (definedProductDisplayName == "Autodesk AutoCAD")
                {
                    if (installedProductDisplayName == "Autodesk AutoCAD Mechanical")
                    {
                        bReturn = false;
                    }
                }
            }
            return bReturn;
        }


        /// <summary>
        /// Reads a registry DWORD as a version packed into bytes: top byte, next byte, low 16 bits.
        /// 0x16000000 (369098752) gives "16000000" and so 22.0.0, a plain 7 gives 0.0.7, and -1
        /// gives 255.255.65535.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Version RegDwordVersionParse(int registryDWORDVersionAsNumber)
        {
            string versionPart1 = string.Empty;
            string versionPart2 = string.Empty;
            string versionPart3 = string.Empty;
            int versionMajor = -1;
            int versionMinor = -1;
            int versionBuild = -1;
            try
            {
                //Add into formatted string to keep the leading hexadecimal zeros if they exist
                string hexAsString = registryDWORDVersionAsNumber.ToString("X8");
                // X8 gives eight hex digits for any int, with negative values in two's complement,
                // so the slices below are 2, 2 and 4 digits long.
                if (!string.IsNullOrEmpty(hexAsString) && hexAsString.Length >= 5)
                {
                    versionPart1 = hexAsString.Substring(0, 2);
                    versionPart2 = hexAsString.Substring(2, 2);
                    versionPart3 = hexAsString.Substring(4, hexAsString.Length - 4); 
                    versionMajor = Int32.Parse(versionPart1, System.Globalization.NumberStyles.HexNumber);
                    versionMinor = Int32.Parse(versionPart2, System.Globalization.NumberStyles.HexNumber);
                    versionBuild = Int32.Parse(versionPart3, System.Globalization.NumberStyles.HexNumber);
                    // The parts are at most 255, 255 and 65535 and never negative, which keeps
                    // them within the ranges the Version constructor accepts.
                    System.Version tmpSofwareVersion = new Version(versionMajor, versionMinor, versionBuild);
                    return tmpSofwareVersion;
                }
                else
                {
                    // new Version() is 0.0, with build and revision left undefined.
                    return new Version();
                }
            }
            catch
            {
                // Any exception during parsing also yields 0.0 instead of propagating to the scan.
                return new Version();
            }
        }
    }
}
