/*
 * Checks out a product license through the RLMWrapper calls and records the result in the license
 * cache and the local borrow cache. CheckoutLicense drives the flow. When no RLMINSTANCE exists
 * yet, it calls CheckEnvironmentVariable, which picks a license path, rewrites it with
 * ProccesPorts, hands it to RLMWrapper and creates the instance. CheckoutLicense then releases or
 * keeps floating licenses, sets the feature status, checks out one license and decides success
 * from the count and expiry. The methods share state in fields: RLMINSTANCE, CHECKEDOUT_LICENSE,
 * CURRENT_LIC_TYPE, CURRENT_LIC_IS_BORROWED and RLM_ENVIRONMENT_VAR_IS_SET.
 */
using TELBEZO.Accounts.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Products.Shared;
using TELBEZO.Util.LoggingTools;
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
    public partial class LicenseManager : IDisposable
    {
        /// <summary>
        /// Rebuilds a semicolon-separated list of server entries, one entry at a time. Blank
        /// entries are dropped. Rooted entries and non-rooted entries get different prefixes or
        /// suffixes, depending on whether they contain a given marker string. The result is the
        /// joined list with trailing semicolons removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ProccesPorts(string licensePath)
        {
            string strSource = ENCRYPTEDSTRING.GetString(35600);
            string strLogMessage = string.Empty;
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(800), SeverityLevel.Information);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(35650) + licensePath, SeverityLevel.Information);

            // Each kept entry is appended together with its own suffix, so this accumulator can
            // end with separators that the TrimEnd below removes.
            string resultLicPath = string.Empty;

            // Split keeps empty entries, so "a;;b" gives three parts and the empty middle one is
            // skipped by the next check.
            string[] licPathParts = licensePath.Split(new char[] { ';' });
            bool isPathRooted = false;
            foreach (string pathPart in licPathParts)
            {
                // Parts made only of whitespace are skipped. Kept parts are not trimmed, so
                // leading or trailing spaces go into the result unchanged.
                if (!string.IsNullOrEmpty(pathPart) && !string.IsNullOrEmpty(pathPart.Trim()))
                {
                    // If Path.IsPathRooted throws on a malformed part, the part is treated as not
                    // rooted and goes down the second branch.
                    try
                    {
                        isPathRooted = Path.IsPathRooted(pathPart);
                    }
                    catch //path in wrong format for instance "@aaaa"
                    {
                        isPathRooted = false;
                    }

                    // The log message is started here and finished by whichever branch runs.
                    strLogMessage = string.Format(ENCRYPTEDSTRING.GetString(35708), pathPart);

                    if (isPathRooted)//it is server_file; means no port should be there
                    {
                        strLogMessage = strLogMessage + ENCRYPTEDSTRING.GetString(35778);
                        Common.AddLogEntry(strSource, strLogMessage, SeverityLevel.Information);

                        // A rooted entry containing the marker from GetString(288) is wrapped in a
                        // prefix and suffix. Otherwise only the common suffix is added.
                        if (pathPart.Contains(ENCRYPTEDSTRING.GetString(288)))
                        {
                            resultLicPath = resultLicPath + ENCRYPTEDSTRING.GetString(35794) + pathPart + ENCRYPTEDSTRING.GetString(35800);
                        }
                        else
                        {
                            resultLicPath = resultLicPath + pathPart + ENCRYPTEDSTRING.GetString(35808);
                        }
                    }
                    else  //it is server_port; means that port should be there
                    {
                        strLogMessage = strLogMessage + ENCRYPTEDSTRING.GetString(35814);
                        Common.AddLogEntry(strSource, strLogMessage, SeverityLevel.Information);

                        // A non-rooted entry without the GetString(35888) marker gets a prefix
                        // added in front. Entries that already contain it are copied as they are.
                        if (!pathPart.Contains(ENCRYPTEDSTRING.GetString(35888))) //PORT is ommited
                        {
                            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(35894), SeverityLevel.Information);
                            resultLicPath = resultLicPath + ENCRYPTEDSTRING.GetString(35976) + pathPart + ENCRYPTEDSTRING.GetString(35808);
                        }
                        else
                        {
                            resultLicPath = resultLicPath + pathPart + ENCRYPTEDSTRING.GetString(35808);
                        }
                    }
                }

            }

            // If every part was blank, the result is an empty string.
            resultLicPath = resultLicPath.TrimEnd(new char[] { ';' });
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(35990) + resultLicPath, SeverityLevel.Information);
            return resultLicPath;
        }

        /// <summary>
        /// Reports the outcome through the two ref parameters instead of a return value. isLicensed
        /// is set to false and a default error text is stored before anything else, so an early
        /// return or an exception leaves the caller with a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CheckoutLicense(ProductInfo product, bool IsBorrowed,int borrowedLicenseDays,bool checkinProductLicenseIfBorrowFails, string licensePath, ref bool isLicensed,  ref string licenseErrorDescription)
        {

            isLicensed = false;
            licenseErrorDescription = ENCRYPTEDSTRING.GetString(36044);

            string strSource = ENCRYPTEDSTRING.GetString(36066);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(800), SeverityLevel.Information);

            // The null checks come after the defaults are written, so a caller that catches these
            // exceptions still sees isLicensed as false.
            if (product == null)
            {
                throw new System.ArgumentNullException(ENCRYPTEDSTRING.GetString(182));
            }

            if (product.GetProductLicensingInfoFromCloud() == null)
            {
                throw new System.ArgumentNullException(ENCRYPTEDSTRING.GetString(36136));
            }

            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36206), SeverityLevel.Information);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36280) + product.GetProductLicensingInfoFromCloud().Name, SeverityLevel.Information);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36304) + IsBorrowed.ToString(), SeverityLevel.Information);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36368) + borrowedLicenseDays.ToString(), SeverityLevel.Information);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36434) + checkinProductLicenseIfBorrowFails.ToString(), SeverityLevel.Information);
            if (licensePath != null) Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36518) + licensePath, SeverityLevel.Information);

                // The instance is created only once. On later calls licensePath is not normalized
                // again, and the raw value only shows up in the final error text.
                if (RLMINSTANCE == IntPtr.Zero)
                {
                    Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36570), SeverityLevel.Information);
                    CheckEnvironmentVariable(ref licensePath);
                    Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36606), SeverityLevel.Information);
                }

            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36642), SeverityLevel.Information);
            BorrowedLicensesDS bDS = new BorrowedLicensesDS();
            // This runs whether or not a borrow is requested. Both operands of the
            // non-short-circuit & have no side effects, so the result matches &&. Any floating
            // licenses held are checked in before the new checkout.
            if (CURRENT_LIC_TYPE == LicenseType.NetworkFloating & checkinProductLicenseIfBorrowFails)
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36730), SeverityLevel.Information);
                CheckinAllProductLicenses();
                CURRENT_LIC_TYPE = LicenseType.Unknown;
            }

            // The feature status set here depends on whether the local borrow cache already holds
            // an entry for this product.
            if (bDS.GetBorrowedLicenseInfoFromLocalCache(product) != null) //it is currently borrowed
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36808), SeverityLevel.Information);
                RLMWrapper.RLM_SetFeatureStatus(ENCRYPTEDSTRING.GetString(36874));
            }
            else
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(1384), SeverityLevel.Information);
                RLMWrapper.RLM_SetFeatureStatus(ENCRYPTEDSTRING.GetString(36898));
            }

            if (IsBorrowed)
            {
                // A borrow request for zero days is rejected before any checkout, and isLicensed
                // stays false.
                if (borrowedLicenseDays!=0)
                {
                    Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(36922) +borrowedLicenseDays, SeverityLevel.Information);
                    RLMWrapper.RLM_SetFeatureStatus(ENCRYPTEDSTRING.GetString(37010) + borrowedLicenseDays.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    isLicensed = false;
                    licenseErrorDescription = ENCRYPTEDSTRING.GetString(37032);
                    Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(6180) + licenseErrorDescription, SeverityLevel.Error);
                    return;
                }
                // A floating license still held at this point is released, so the borrow checkout
                // starts from a clean state.
                if (CURRENT_LIC_TYPE == LicenseType.NetworkFloating)
                {
                    Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37156), SeverityLevel.Information);
                    CheckinAllProductLicenses();
                    CURRENT_LIC_TYPE = LicenseType.Unknown;
                }

            }


            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37296) + borrowedLicenseDays.ToString() + ENCRYPTEDSTRING.GetString(37370), SeverityLevel.Information);

            // Requests one license for the lower-cased product name and version. The handle is
            // stored in a shared field so that later calls can use it.
            CHECKEDOUT_LICENSE = RLMWrapper.RLM_CheckoutLicense(RLMINSTANCE, product.GetProductName().ToLowerInvariant(), product.GetProductVersion(), 1);

            // A count of zero is treated below as a successful checkout.
            int totalCheckedOutLicenses = RLMWrapper.RLM_GetCheckedOutLicenseCount(CHECKEDOUT_LICENSE);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37386) + totalCheckedOutLicenses.ToString(), SeverityLevel.Information);

            int expiration=RLMWrapper.GetLicenseExpiryDaysRemaining(CHECKEDOUT_LICENSE);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37442) + expiration.ToString(), SeverityLevel.Information);


            // A nonzero expiry takes precedence over the count. For example, expiration 5 with a
            // count of 1 means borrowed and licensed, while expiration 0 with a count of 0 means
            // licensed but not borrowed.
            CURRENT_LIC_IS_BORROWED = (expiration != 0);

            if (CURRENT_LIC_IS_BORROWED)
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37498), SeverityLevel.Information);
                isLicensed = true;
                licenseErrorDescription = string.Empty;
            }
            else if (totalCheckedOutLicenses == 0)
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37594), SeverityLevel.Information);
                isLicensed = true;
            }
            else
            {
                isLicensed = false;
                // This default text is kept if reading the error from the handle throws.
                string internalErrorMessage = ENCRYPTEDSTRING.GetString(36044);

                try
                {
                    // The error text is read from the failed handle into a 512-byte buffer. Any
                    // exception is swallowed so the default text is kept.
                    internalErrorMessage = RLMWrapper.GetStringFromPointer(RLMWrapper.RLM_GetError(CHECKEDOUT_LICENSE, RLMINSTANCE, new byte[512]));
                }
                catch { }

                // The failed handle is cleared so it is not kept as the current license.
                CHECKEDOUT_LICENSE = IntPtr.Zero;

                CURRENT_LIC_TYPE = LicenseType.Unknown;
                licenseErrorDescription = string.Format(ENCRYPTEDSTRING.GetString(37654), product.GetProductName(), internalErrorMessage);

                if (IsBorrowed)
                {
                    // A positive day count means the borrow itself failed, and a more specific
                    // message replaces the generic one.
                    if (borrowedLicenseDays > 0)//can not borrow
                    {
                        licenseErrorDescription = string.Format(ENCRYPTEDSTRING.GetString(37762), product.GetProductName(), internalErrorMessage);

                        if (checkinProductLicenseIfBorrowFails) //try to recover normal license without borrowing
                        {
                            string errorMessage = string.Empty;
                            bool issLicensed = false;
                            // Retries a plain checkout with IsBorrowed false, days 0 and the
                            // checkin option off, so this retry cannot retry again. Its result
                            // changes only the shared fields. This call still returns isLicensed
                            // false together with the borrow error.
                            CheckoutLicense(product, false, 0, false, licensePath, ref issLicensed, ref errorMessage);
                            if (!issLicensed)
                            {
                                CURRENT_LIC_TYPE = LicenseType.Unknown;
                            }
                        }
                    }
                    else if (borrowedLicenseDays < 0 && borrowedLicenseDays != -100)
                    {
                        licenseErrorDescription = string.Format(ENCRYPTEDSTRING.GetString(37864), product.GetProductName(), internalErrorMessage);
                    }
                }
            }

            if (isLicensed)
            {
                licenseErrorDescription = string.Empty;

                // The cache record and the borrow cache entries are keyed on CURRENT_PRODUCT, not
                // on the product parameter.
                CachedLicenseStatus cachedLicense = new CachedLicenseStatus(CURRENT_PRODUCT.GetProductInfoFromCloud());
                cachedLicense.LicenseType = LicenseType.NetworkFloating;

                if (IsBorrowed)
                {
                    // Zero days cannot reach this point, because a zero-day borrow already
                    // returned. With 7 days, for example, the expiry date is today plus 7.
                    if (borrowedLicenseDays > 0)
                    {
                        bDS.AddBorrowedLicenseToDB(CURRENT_PRODUCT, borrowedLicenseDays);
                        cachedLicense.IsBorrowed = true;
                        cachedLicense.BorrowedExpirationDate = DateTime.Today.AddDays(borrowedLicenseDays);
                    }
                    else if (borrowedLicenseDays < 0)
                    {
                        // A negative day count with a successful checkout clears any earlier
                        // borrow entry for the product.
                        bDS.RemoveBorrowedLicense(CURRENT_PRODUCT);
                        cachedLicense.IsBorrowed = false;
                    }
                }

                    try
                    {
                        // A failure to save the cache is ignored and does not change the licensing
                        // result.
                        cachedLicense.SaveInfoToDB();
                    }
                    catch { }

                CURRENT_LIC_TYPE = LicenseType.NetworkFloating;
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(37966), SeverityLevel.Information);
            }

            // The error is non-empty only on the failure paths. It gets the license path appended
            // before it is logged.
            if (licenseErrorDescription.Trim().Length > 0)
            {
                licenseErrorDescription = licenseErrorDescription + string.Format(ENCRYPTEDSTRING.GetString(38038), licensePath);
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(6180) + licenseErrorDescription, SeverityLevel.Error);
            }

            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(894), SeverityLevel.Information);
        }

        /// <summary>
        /// Sets up a new licensing instance. Any existing instance is closed first, and the server
        /// path setting is applied once. The license path is resolved and normalized, and the
        /// instance is created. A nonzero init value throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckEnvironmentVariable(ref string licensePath)
        {
            string strSource = ENCRYPTEDSTRING.GetString(38086);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(800), SeverityLevel.Information);

            if (RLMINSTANCE != IntPtr.Zero)
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(38122), SeverityLevel.Information);
                ClosePossibleRLMInstances();
            }

            // The flag makes sure _RLMSERVERPATH is passed only once for the lifetime of this
            // manager.
            if (!RLM_ENVIRONMENT_VAR_IS_SET)
            {
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(38244) + _RLMSERVERPATH, SeverityLevel.Information);
                RLMWrapper.RLM_SetFeatureStatus(_RLMSERVERPATH);
                RLM_ENVIRONMENT_VAR_IS_SET = true;
            }

            // A null or blank path falls back to the paths in the current settings.
            if (string.IsNullOrEmpty(licensePath) || string.IsNullOrEmpty(licensePath.Trim()))
            {
                licensePath = CURRENT_SETTINGS.LicenseServerPaths;
            }

            // Because licensePath is passed by ref, the caller's variable also receives the
            // normalized list, and that list is what the final error text shows.
            licensePath = ProccesPorts(licensePath);

            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(38352) + licensePath, SeverityLevel.Information);


            // The directory of the executing assembly and the current revision are passed to
            // RLM_Init.
            string assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(38386) + assemblyDir, SeverityLevel.Information);
            string callingProcessTELBEZOVesion = Common.GetCurrentTELBEZORevision();


            RLMWrapper.RLM_SetFeatureStatus(ENCRYPTEDSTRING.GetString(38428) + licensePath);

            RLMINSTANCE = RLMWrapper.RLM_Init(null, assemblyDir, callingProcessTELBEZOVesion);
            // A nonzero value from RLM_GetValue means initialization failed. The exception thrown
            // for it leaves CheckoutLicense without writing any further outputs.
            int initValue = RLMWrapper.RLM_GetValue(RLMINSTANCE);
            if (initValue != 0)
            {
                string errorString = string.Format(ENCRYPTEDSTRING.GetString(38464), initValue);
                Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(6180) + errorString, SeverityLevel.Error);
                throw (new Exception(errorString));
            }

            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(38566), SeverityLevel.Information);
            Common.AddLogEntry(strSource, ENCRYPTEDSTRING.GetString(894), SeverityLevel.Information);
        }
    }

}
