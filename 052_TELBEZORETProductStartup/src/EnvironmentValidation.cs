/*
 * Decides whether a product startup may go ahead by checking whether a second, conflicting tool is
 * installed for the same release year. The constructor rejects any key other than the one from
 * Common.GetAuthorizationKey. ValidateEnvironment then reads a list of display names: the first
 * must equal this product's title and the second names the other tool. For the recognised tool
 * names, CheckVersionCompatibility looks for a marker file under the common application data
 * folder. If the file is found, the result is set to Failed with a message naming both tools;
 * otherwise the result is returned unchanged.
 */
using Autodesk.Revit.UI;
using TELBEZO.RET.ProductStartup.Data;
using System;
using System.IO;

namespace TELBEZO.RET.ProductStartup
{
    public class EnvironmentValidation
    {
        /// <summary>
        /// Throws for a null, empty or whitespace-only key, or for any mismatch, so no instance can
        /// exist without the exact key.
        /// </summary>
        public EnvironmentValidation(string authorizationKey)
        {
            if (string.IsNullOrEmpty(authorizationKey) ||
                string.IsNullOrEmpty(authorizationKey.Trim()) ||
                authorizationKey != Common.GetAuthorizationKey())
            {
                throw new Exception("You do not have the correct authorization key to use this tool.");
            }
        }

        public ValidateEnvironmentResult ValidateEnvironment(ValidateEnvironmentData validateEnvironmentData)
        {
            ValidateEnvironmentResult validateEnvironmentResult = new ValidateEnvironmentResult();
            // A null input returns the result exactly as its constructor left it, with no checks
            // done.
            if (validateEnvironmentData == null)
            {
                return validateEnvironmentResult;
            }
            // Index 1 is read below, so at least two names are required; a list with zero or one
            // names skips every check.
            if (validateEnvironmentData.IncompatibleProductDefinitionDisplayNames == null ||
                validateEnvironmentData.IncompatibleProductDefinitionDisplayNames.Count <= 1)
            {
                //Get Out, this is being called when it should not be.
                return validateEnvironmentResult;
            }


            bool allowLaunch = true;

            //The first item is always the name of the product starting revit
            if (validateEnvironmentData.IncompatibleProductDefinitionDisplayNames[0] == Common.GetProductTitle()) {

                int revitProductYear = Common.GetReleaseYear();

                // Only the six listed names are checked; any other second name falls through to
                // default and the launch is allowed. Each case passes its own name, so the marker
                // file looked up is named exactly after that tool.
                switch (validateEnvironmentData.IncompatibleProductDefinitionDisplayNames[1])
                {
                    case "TELBEZO.RMD.FloorConversion":
                        if (CheckVersionCompatibility("TELBEZO.RMD.FloorConversion", revitProductYear))
                        {
                            allowLaunch = false;
                        }
                        break;

                    case "TELBEZO.RMD.EquipmentConversion":
                        if (CheckVersionCompatibility("TELBEZO.RMD.EquipmentConversion", revitProductYear))
                        {
                            allowLaunch = false;
                        }
                        break;

                    case "TELBEZO.RMD.FabricationRevisionManager":
                        if (CheckVersionCompatibility("TELBEZO.RMD.FabricationRevisionManager", revitProductYear))
                        {
                            allowLaunch = false;
                        }
                        break;

                    case "TELBEZO.RMD.MannedCastingsRevisionManager":
                        if (CheckVersionCompatibility("TELBEZO.RMD.MannedCastingsRevisionManager", revitProductYear))
                        {
                            allowLaunch = false;
                        }
                        break;

                    case "TELBEZO.RMD.ProductionLampSelector":
                        if (CheckVersionCompatibility("TELBEZO.RMD.ProductionLampSelector", revitProductYear))
                        {
                            allowLaunch = false;
                        }
                        break;

                    case "TELBEZO.RMD.RevisionRenumber":
                        if (CheckVersionCompatibility("TELBEZO.RMD.RevisionRenumber", revitProductYear))
                        {
                            allowLaunch = false;
                        }
                        break;

                    default:
                        break;
                }
            }

            // The message quotes entries 0 and 1 so the user can see which of the two tools to
            // disable.
            if (!allowLaunch) {
                validateEnvironmentResult.AutoDeskResult = Result.Failed;
                validateEnvironmentResult.ErrorMessage = "The product you are attempting to launch will have issues running " +
                    "with two other special tools enabled.  Please disable the '" + 
                    validateEnvironmentData.IncompatibleProductDefinitionDisplayNames[0] + "' tool or the " +
                    "'" + validateEnvironmentData.IncompatibleProductDefinitionDisplayNames[1] + 
                    "' tool and launch Revit again.";
                return validateEnvironmentResult;
            }

            return validateEnvironmentResult;
        }

        /// <summary>
        /// Builds CommonApplicationData, then a fixed folder, then the year, then productName. With
        /// a year of 2023, the path ends in "2023" followed by the tool name. Only the file's
        /// existence counts; its contents are never read.
        /// </summary>
        private bool CheckVersionCompatibility(string productName, int revitProductYear) {
            if (File.Exists(Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "XtremeRevitTools"), revitProductYear.ToString()), productName)))
            {
                return true;
            }
            return false;
        }
    }
}
