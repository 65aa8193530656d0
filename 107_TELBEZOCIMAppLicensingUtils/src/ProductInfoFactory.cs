/*
 * Builds a filled ProductInfo from one of two on-disk sources: a suite data folder looked up by
 * button name, or a product deployment folder looked up by tool id. The constructor only validates
 * the key through Common, so an invalid key throws before any method can run. The instance holds
 * no state. Each method loads its data fresh through a manager and throws if the named button or
 * tool is absent. It then copies names, ids, version and licensing-type flags into a new record
 * whose three permission flags are set to true.
 */
using TELBEZO.CIM.SuitesData;
using TELBEZO.RET.AppLicensing;
using System;
using System.Linq;

namespace TELBEZO.CIM.AppLicensingUtils
{
    public class ProductInfoFactory
    {
        public ProductInfoFactory(string authorizationKey)
        {
            Common.ValidateAuthorizationKey(authorizationKey);
        }

        public ProductInfo CreateAndFillProductInfo(string applicationFolder, string buttonName)
        {
            // A new manager reloads suite data on every call. Its constructor throws for a blank
            // or missing folder before the button check runs.
            SuiteDataManager suiteDataManager = new SuiteDataManager(applicationFolder);

            //Make sure the current Suite has the specified Button.
            if (suiteDataManager.SuitesData.RibbonItem.FindByButtonName(buttonName) == null)
            {
                throw new Exception(string.Format("The current Suite doesn't have the specified Button '{0}'.", buttonName));
            }

            // The record is keyed by the fixed application id from Common, not by the suite's
            // license id, which goes into ProductID below.
            ProductInfo productInfo = new ProductInfo(Common.ApplicationId());
            productInfo.ApplicationDisplayName = suiteDataManager.SuitesDataAccess.GetSuiteDisplayName();
            productInfo.ApplicationInstallationFolder = applicationFolder;
            productInfo.ButtonName = buttonName;
            productInfo.BuyNowURL = suiteDataManager.SuitesDataAccess.GetSuiteBuyNowURL();

            productInfo.CurrentUserIsAllowedToBorrowAFloatingLicense = true;
            productInfo.CurrentUserIsAllowedToBuyNow = true;
            productInfo.CurrentUserIsAllowedToChangeLicenseSettings = true;

            productInfo.ProductID = suiteDataManager.SuitesDataAccess.GetSuiteProductLicenseID();
            productInfo.ProductLicenseName = suiteDataManager.SuitesDataAccess.GetSuiteProductLicenseName();
            productInfo.ProductLicenseVersion = suiteDataManager.SuitesDataAccess.GetSuiteProductLicenseVersion();

            // Here this property takes the suite's Civil 3D version product id, while the
            // tool-based overload fills it with the licensing id.
            productInfo.MaxRevitVersionSupportedProductID = suiteDataManager.SuitesDataAccess.GetSuiteProductMaxCivil3DVersionProductID();

            productInfo.SupportsFloatingLicensing = suiteDataManager.SuitesDataAccess.GetSuiteSupportsFloatingLicensing();
            productInfo.SupportsNodeLockedLicensing = suiteDataManager.SuitesDataAccess.GetSuiteSupportsNodeLockedLicensing();
            productInfo.SupportsTrialLicensing = suiteDataManager.SuitesDataAccess.GetSuiteSupportsTrialLicensing();

            // Collects the extra product ids listed on every suite row into AllProductIDsInSuite.
            // Any exception while reading them is swallowed, so ids added before the failure stay
            // and the record is still returned.
            try
            {
                foreach (SuitesDataDS.SuiteRow suite in suiteDataManager.SuitesData.Suite)
                {
                    // Rows whose field is DBNull or blank are skipped. The null test comes first
                    // because reading a DBNull typed-dataset column throws.
                    if (!suite.IsOtherCivil3DVersionProductIDsNull()
                        && !string.IsNullOrWhiteSpace(suite.OtherCivil3DVersionProductIDs))
                    {
                        // Entries are separated by ';'. For example, "101;abc;101;102" adds 101
                        // and 102 once each: "abc" fails to parse and the repeated 101 is skipped
                        // by the Contains check.
                        foreach (string pid in suite.OtherCivil3DVersionProductIDs.Split(new char[] { ';' }))
                        {
                            int pidInt;
                            if (int.TryParse(pid, out pidInt) && !productInfo.AllProductIDsInSuite.Contains(pidInt))
                            {
                                productInfo.AllProductIDsInSuite.Add(pidInt);
                            }
                        }
                    }
                }
            }
            catch
            {
                //Ignore.
            }

            productInfo.ProductContainsAnyPaidComponents = true;

            return productInfo;
        }

        /// <summary>
        /// Reads from a product deployment folder instead of suite data, and also sets ProductId,
        /// ProductVersionId and ToolId.
        /// </summary>
        public ProductInfo CreateAndFillProductInfo(string productFolder, Guid toolId)
        {
            ProductDataManager productDataManager = new ProductDataManager(productFolder);

            var toolData = productDataManager.ProductDeployment.TryGetToolData(toolId);

            // TryGetToolData gives null for an unknown tool id, and that becomes an exception, so
            // no record is built for a tool the product lacks.
            if (toolData == null)
            {
                throw new Exception($"The current Product doesn't have the Tool '{toolId}'.");
            }

            // ProductLicenseVersion comes from the deployment's maximum supported version. Each
            // Supports flag is true when its bit is set in SupportedLicensingTypes: a value
            // combining Floating and Trial yields floating and trial true and node-locked false.
            return new ProductInfo(Common.ApplicationId())
            {
                ApplicationDisplayName = productDataManager.ProductDeployment.Name,
                ApplicationInstallationFolder = productFolder,
                ButtonName = toolData.Name,
                BuyNowURL = productDataManager.ProductDeployment.GetBuyNowUrl(),
                CurrentUserIsAllowedToBorrowAFloatingLicense = true,
                CurrentUserIsAllowedToBuyNow = true,
                CurrentUserIsAllowedToChangeLicenseSettings = true,
                ProductID = productDataManager.ProductDeployment.LicensingId,
                ProductLicenseName = productDataManager.ProductDeployment.LicensingName,
                ProductLicenseVersion = productDataManager.ProductDeployment.MaxSupportedVersion,
                MaxRevitVersionSupportedProductID = productDataManager.ProductDeployment.LicensingId,
                SupportsFloatingLicensing = productDataManager.ProductDeployment.SupportedLicensingTypes.HasFlag(Products.Enumerations.LicensingType.Floating),
                SupportsNodeLockedLicensing = productDataManager.ProductDeployment.SupportedLicensingTypes.HasFlag(Products.Enumerations.LicensingType.Locked),
                SupportsTrialLicensing = productDataManager.ProductDeployment.SupportedLicensingTypes.HasFlag(Products.Enumerations.LicensingType.Trial),
                ProductId = productDataManager.ProductDeployment.Id,
                ProductVersionId = productDataManager.ProductDeployment.VersionId,
                ToolId = toolData.Id,
                ProductContainsAnyPaidComponents = true
            };
        }
    }
}
