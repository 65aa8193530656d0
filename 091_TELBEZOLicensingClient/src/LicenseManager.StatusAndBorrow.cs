/*
 * Builds a human-readable license status report and borrows a floating license seat for a set
 * number of days. The report starts from the configured license type, may replace it with the
 * in-memory active type or with the type in an on-disk cached status loaded by BizNet group, and
 * then writes one section for floating, cloud-shared or trial licenses. Borrowing either opens the
 * borrow dialog, or checks out a seat with the day count, marks the cached status file as borrowed
 * until a date, returns the seat, and checks the license again. The report reads that cached file,
 * so a borrow written here can later show as "Borrowed License Until". Both methods log entry,
 * parameters and exit under their own method name.
 */
using System;
using System.Management;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Products.Shared;
using TELBEZO.Util.LoggingTools;
using TELBEZO.CloudSharedLicensing.Client;

namespace TELBEZO.Licensing.Client
{
    public partial class LicenseManager : IDisposable
    {
        #region Methods


        /// <summary>
        /// Provide string of structured information about the current license status
        /// </summary>
        /// <param name="includeBorrowedStatus">Include the status of any borrowed licenses.</param>
        /// <returns>string of license information</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string InternalGetLicenseStatusText(bool includeBorrowedStatus)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, Constants.ENTERING_METHOD, SeverityLevel.Info);
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "includeBorrowedLicense=" + includeBorrowedStatus.ToString(), SeverityLevel.Info);

            // The whole body is guarded, so any exception not handled inside becomes the returned
            // text "Error displaying License Status ..." and callers always get a string back.
            try
            {
                StringBuilder status = new StringBuilder();
                // Stays null unless a cache file for the BizNet group exists and is loaded by one
                // of the branches below; later sections treat null as no cached information.
                CachedLicenseStatus cachedStatus = null;

                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "_ProductInfo.GetVersionNumber()" + m_ProductInfo.GetBizNetGroup(), SeverityLevel.Info);

                // The report always opens with the BizNet group on its own line, followed by a
                // blank line.
                string title = string.Format("{0}", m_ProductInfo.GetBizNetGroup());
                status.AppendLine(title);
                status.AppendLine();

                // Starts as the configured type; the branches below may replace it, and this value
                // alone picks which report section is written. An Unknown type matches no section,
                // so the report is then only the group line and blank lines.
                LicenseType activeLicenseType = m_LicensingSettings.LicenseType;
                // Cloud-shared with borrowed status requested and supported by the product: only
                // the cache is loaded, and the type stays CloudShared. If the product does not
                // support borrowed status, the else-if branch runs instead.
                if (includeBorrowedStatus && m_LicensingSettings.LicenseType == LicenseType.CloudShared && m_ProductInfo.IncludesBorrowedLicenseStatus())
                {
                    string bizNetGroup = m_ProductInfo.GetBizNetGroup();
                    SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Checking for borrowed floating license", SeverityLevel.Info);
                    if (CachedLicenseStatus.CacheFileExists(bizNetGroup))
                    {
                        SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Cached license file exists", SeverityLevel.Info);
                        cachedStatus = CachedLicenseStatus.LoadFromFile(bizNetGroup);
                    }
                }
                else if (m_LicensingSettings.LicenseType != LicenseType.Unknown)
                {
                    try
                    {
                        // With borrowed status requested, license values are reloaded and the
                        // field m_ActiveLicenseType is read afterwards; no cache file is loaded
                        // here, so cachedStatus stays null.
                        if (includeBorrowedStatus)
                        {
                            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "includeBorrowedLicense Test license type=" + m_LicensingSettings.LicenseType, SeverityLevel.Info);
                            LoadLicenseValues();
                            activeLicenseType = m_ActiveLicenseType;
                        }
                        else
                        {
                            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "license type=" + m_LicensingSettings.LicenseType, SeverityLevel.Info);
                            //cached license has not been loaded, so load cached license values
                            if (m_ActiveLicenseType == LicenseType.Unknown)
                            {
                                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "m_ActiveLicenseType == LiceneType.None", SeverityLevel.Info);
                                // First estimate of the type. A cache file for the group overrides
                                // it with the type stored in the file.
                                activeLicenseType = GetActiveLicenseType();
                                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "active license type=" + activeLicenseType, SeverityLevel.Info);

                                string bizNetGroup = m_ProductInfo.GetBizNetGroup();
                                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "bizNetGroup=" + m_ProductInfo.GetBizNetGroup(), SeverityLevel.Info);

                                if (CachedLicenseStatus.CacheFileExists(bizNetGroup))
                                {
                                    SystemLogger.LogMessageToFileAndRollBuffer(methodName, "cache file exists for bizNetGroup=" + bizNetGroup, SeverityLevel.Info);

                                    cachedStatus = CachedLicenseStatus.LoadFromFile(bizNetGroup);

                                    activeLicenseType = cachedStatus.LicenseType;

                                    SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Active license type=" + activeLicenseType, SeverityLevel.Info);
                                }
                            }
                            else
                            {
                                // A type established earlier is reused without reading the cache,
                                // so cachedStatus stays null and neither the borrowed-until line
                                // nor the cache-based expiry lines can be written in this path.
                                activeLicenseType = m_ActiveLicenseType;
                                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Use previously loaded license type - Active license type=" + activeLicenseType, SeverityLevel.Info);
                            }
                        }
                    }
                    catch (LicenseNotFoundException fnfe)
                    {
                        status.AppendLine();
                        status.AppendLine(string.Format("License Type [{0}] does not contain the requested Cloud Sharing Group {1}", m_LicensingSettings.LicenseType.ToString(), fnfe.Message));
                        status.AppendLine();
                    }
                }

                // Default status line. For a floating license it remains when no seat is held and
                // there is no borrowed cache with a date. Example: IsBorrowed true but
                // BorrowedExpirationDate null still prints "No seat available".
                string statusText = "No seat available";
                if (activeLicenseType == LicenseType.NetworkFloating)
                {
                    title = string.Format("License Type: {0}", activeLicenseType.ToString());
                    status.AppendLine(title);

                    // A seat currently held takes precedence over any borrow record in the cache.
                    if (_UsingFloatingLicenseSeat)
                    {
                        statusText = string.Format("Floating License Seat {0} is allocated for this application.", GetFloatingLicenseSeatNumber());
                    }
                    //If borrowed show borrow status instead
                    else if ((cachedStatus != null) && cachedStatus.IsBorrowed)
                    {
                        if (cachedStatus.BorrowedExpirationDate.HasValue)
                        {
                            // Example: a 7-day borrow made on a given day prints that day plus 7
                            // as a long date string.
                            statusText = string.Format("Borrowed License Until: {0}", cachedStatus.BorrowedExpirationDate.Value.ToLongDateString());
                        }
                    }
                    status.AppendLine(statusText);
                }
                else if (activeLicenseType == LicenseType.CloudShared)
                {
                    CloudSharedBorrowedLicense cloudSharedLicenseGroup = null;

                    // Created lazily on the first cloud-shared report and kept in the field for
                    // later calls.
                    if (m_CloudSharedLicenseManager == null)
                    {
                        m_CloudSharedLicenseManager = CloudSharedLicensingManager.GetInstanceWithNullServerURL();
                    }

                    // Looked up by product ID. A group that is found replaces the default text
                    // with its last synchronization time, converted from UTC to local time.
                    cloudSharedLicenseGroup = m_CloudSharedLicenseManager.GetLicenseGroupForCloudLicenseUserType(m_ProductInfo.ProductID());
                    if (cloudSharedLicenseGroup != null)
                    {
                        statusText = string.Format("Synchronized sharing configuration: {0}", cloudSharedLicenseGroup.GetLastSynchronizationDateTimeUTC().ToLocalTime());
                    }

                    // Sources are tried in order: the in-memory cloud license, then the on-disk
                    // cached status, then only the type and status line.
                    if (m_CachedCloudLicense != null)
                    {
                        // A trial cloud license prints "Trial" instead of the active type and
                        // leaves out the synchronization line.
                        if (m_CachedCloudLicense.IsTrialLicense)
                        {
                            status.AppendLine("License Type: Trial");
                            if (m_CachedCloudLicense != null)
                            {
                                if (m_CachedCloudLicense.SubscriptionExpirationDateUTC.HasValue)
                                {
                                    status.AppendLine("Trial Expiration Date:" + m_CachedCloudLicense.SubscriptionExpirationDateUTC.Value.ToLocalTime().ToString());
                                }
                            }
                        }
                        else if (cloudSharedLicenseGroup != null)
                        {
                            title = string.Format("License Type: {0}", activeLicenseType.ToString());
                            status.AppendLine(title);
                            status.AppendLine(statusText);
                        }
                        else
                        {
                            title = string.Format("License Type: {0}", activeLicenseType.ToString());
                            status.AppendLine(title);
                            status.AppendLine(statusText);
                            if (m_CachedCloudLicense != null)
                            {
                                if (m_CachedCloudLicense.SubscriptionExpirationDateUTC.HasValue)
                                {
                                    status.AppendLine("Subscription Expiration Date:" + m_CachedCloudLicense.SubscriptionExpirationDateUTC.Value.ToLocalTime().ToString());
                                }
                            }
                        }
                    }
                    else if (cachedStatus != null)
                    {
                        // The cached file reports its own type, which can differ from
                        // activeLicenseType. A CloudShared cache prints the status line and
                        // expiry, a Trial cache prints only its expiry, and any other type prints
                        // only the type line.
                        title = string.Format("License Type: {0}", cachedStatus.LicenseType.ToString());
                        status.AppendLine(title);
                        if (cachedStatus.LicenseType == LicenseType.CloudShared)
                        {
                            status.AppendLine(statusText);
                            if (cachedStatus.SubscriptionExpirationDateTimeUTC.HasValue)
                            {
                                status.AppendLine("Subscription Expiration Date:" + cachedStatus.SubscriptionExpirationDateTimeUTC.Value.ToLocalTime().ToString());
                            }
                        }
                        else if (cachedStatus.LicenseType == LicenseType.Trial)
                        {
                            if (cachedStatus.SubscriptionExpirationDateTimeUTC.HasValue)
                            {
                                status.AppendLine("Trial Expiration Date:" + cachedStatus.SubscriptionExpirationDateTimeUTC.Value.ToLocalTime().ToString());
                            }
                        }
                    }
                    else
                    {
                        title = string.Format("License Type: {0}", activeLicenseType.ToString());
                        status.AppendLine(title);
                        status.AppendLine(statusText);
                    }
                }
                else if (activeLicenseType == LicenseType.Trial)
                {
                    title = string.Format("License Type: {0}", activeLicenseType.ToString());
                    status.AppendLine(title);

                    // The in-memory expiry is preferred; the cached file's expiry is used only
                    // when that is missing.
                    if (m_CachedCloudLicense != null && m_CachedCloudLicense.SubscriptionExpirationDateUTC.HasValue)
                    {
                        status.AppendLine("Trial Expiration Date:" + m_CachedCloudLicense.SubscriptionExpirationDateUTC.Value.ToLocalTime().ToString());
                    }
                    else if (cachedStatus != null)
                    {
                        if (cachedStatus.SubscriptionExpirationDateTimeUTC.HasValue)
                        {
                            status.AppendLine("Trial Expiration Date:" + cachedStatus.SubscriptionExpirationDateTimeUTC.Value.ToLocalTime().ToString());
                        }
                    }
                }
                // Closing blank line after the type section, or after the header when no section
                // matched.
                status.AppendLine();

                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "License Status: " + Environment.NewLine + status.ToString(), SeverityLevel.Info);
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, Constants.LEAVING_METHOD, SeverityLevel.Info);

                return status.ToString();
            }
            catch (Exception ex)
            {
                string msg = string.Format("Error displaying License Status {0}", ex.Message);
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Error: " + msg, SeverityLevel.Error);
                // The error text is returned in place of the report, so a failure looks like
                // status text to the caller.
                return msg;
            }
        }


        /// <summary>
        /// Add new license. Show dialog to borrow license as well.
        /// </summary>
        /// <param name="numberOfDaysToBorrowLicenseFor"></param>
        /// <param name="showBorrowLicenseDialog"></param>
        /// <param name="owner"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void InternalAddLicenseUsingContextCheck(int numberOfDaysToBorrowLicenseFor, bool showBorrowLicenseDialog, IWin32Window owner)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, Constants.ENTERING_METHOD, SeverityLevel.Info);
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "numberOfDaysToBorrowLicenseFor=" + numberOfDaysToBorrowLicenseFor.ToString(), SeverityLevel.Info);
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "showBorrowLicenseDialog=" + showBorrowLicenseDialog.ToString(), SeverityLevel.Info);
            if (owner != null)
            {
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "owner.Handle=" + owner.Handle.ToString(), SeverityLevel.Info);
            }

            // Enterprise clients never see the dialog. They always take the direct borrow path,
            // which then requires a positive day count.
            if (_IsEnterpriseClient)
            {
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "_IsEnterpriseClient=TRUE, skip venx check", SeverityLevel.Info);
                showBorrowLicenseDialog = false;
            }

            // The dialog path receives this manager and returns as soon as the modal dialog
            // closes. The day count is neither validated nor used on this path, so zero is
            // accepted here.
            if (showBorrowLicenseDialog)
            {
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Showing borrow dialog", SeverityLevel.Info);
                frmBorrowLicense dial = new frmBorrowLicense(this);
                dial.ShowDialog(owner);
                return;
            }

            // Validation happens only after the dialog branch; a count of 0 or less throws before
            // any license check is made.
            if (numberOfDaysToBorrowLicenseFor <= 0)
            {
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "numberOfDaysToBorrowLicenseFor must be greater than zero", SeverityLevel.Error);
                throw new ArgumentOutOfRangeException("numberOfDaysToBorrowLicenseFor");
            }

            bool productValid = false;
            string message = string.Empty;

            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Check for Floating License", SeverityLevel.Info);
            // First check, made with the borrow day count. The outcome comes back only through the
            // ref productValid and message.
            CheckLicenseAndProductSecurityStatus(m_ProductInfo, true, numberOfDaysToBorrowLicenseFor, true, null, ref productValid, ref message);

            if (!productValid)
            {
                string error = string.Format("No Floating license available. Unable to borrow seat. {0}", message);
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Error: " + error, SeverityLevel.Error);

                // A plain Exception that includes the check's message. At this point nothing has
                // been written to the cache and no seat has been returned.
                throw new Exception(error);
            }

            //Provide the cache file
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "License seat available, creating cache file", SeverityLevel.Info);
            string bizNetGroup = m_ProductInfo.GetBizNetGroup();
            // The borrow record is written only when a cache file for the group already exists.
            // Otherwise nothing is saved and the method carries on. Example: 14 days borrowed on a
            // given day gives midnight of that day plus 14 days, because DateTime.Today has no
            // time part.
            if (CachedLicenseStatus.CacheFileExists(bizNetGroup))
            {
                CachedLicenseStatus cacheStatus = CachedLicenseStatus.LoadFromFile(bizNetGroup);
                cacheStatus.IsBorrowed = true;
                cacheStatus.BorrowedExpirationDate = DateTime.Today.AddDays(numberOfDaysToBorrowLicenseFor);
                cacheStatus.SaveToFile();
            }

            //Return the used license
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Returning the floating license seat", SeverityLevel.Info);
            // The seat taken by the first check is released after the cache file has been updated,
            // so the borrow is then held only in that file.
            ReturnLicense();

            //Check product license again, no context this time
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, "Check product license again, no context", SeverityLevel.Info);
            // Second check, made with false, 0 and false. It overwrites productValid and message
            // from the first check.
            CheckLicenseAndProductSecurityStatus(m_ProductInfo, false, 0, false, null, ref productValid, ref message);

            if (!productValid)
            {
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "License not valid: " + message, SeverityLevel.Warning);
                SystemLogger.LogMessageToFileAndRollBuffer(methodName, "switch to trial license type", SeverityLevel.Info);
                // On failure, the active type is set to NetworkFloating. A later status report
                // without borrowed status reuses this value and writes the floating section with
                // no cached status loaded.
                m_ActiveLicenseType = LicenseType.NetworkFloating;
            }
            SystemLogger.LogMessageToFileAndRollBuffer(methodName, Constants.LEAVING_METHOD, SeverityLevel.Info);
        }


        #endregion Methods
    }
}
