/*
 * Decides which license type the application runs under, shows the license dialogs, and runs a
 * repeating timer for network floating license heartbeats. DetermineLicenseType switches on the
 * configured type from FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM. It writes a CachedLicenseStatus cache
 * file for NetworkFloating and CloudShared, and deletes that file for any other type before it
 * throws or calls ChangeLicensing. Every branch that returns gives back the
 * IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK field, not the configured value. The heartbeat methods
 * share the MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG timer and the
 * CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM timestamp: starting creates the timer on first use and
 * restarts it, and stopping disposes it and clears both fields.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using TELBEZO.Util.LoggingTools;

namespace TELBEZO.Licensing.Client
{
    public partial class LicenseManager : IDisposable
    {
        /// <summary>
        /// Returns a license type or throws. Either branch that writes the cache file may also show
        /// a modal dialog first, and the default branch may hand control to ChangeLicensing before
        /// it returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private LicenseType DetermineLicenseType()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;

            // The app name defaults to the EFHHNMNACGDFENHJCIHLDJHKDMIKKPIOPMNK field and is
            // replaced by the product version name only when that name is non-blank. For example,
            // a field value "X" with a version name of "  " keeps "X".
            var cachedLicenseAppName = this.EFHHNMNACGDFENHJCIHLDJHKDMIKKPIOPMNK;
            if (BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA != null && BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetProductVersion() != null && !String.IsNullOrWhiteSpace(BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetProductVersion().Name))
            {
                cachedLicenseAppName = BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetProductVersion().Name;
            }

            // The cache entry is keyed by this resolved name, and the default branch uses the same
            // name to delete it.
            var cachedLicenseStatus = new CachedLicenseStatus(cachedLicenseAppName);

            Common.Log(methodName, string.Format("Attempting to determine What type of license we should use for application {0}", cachedLicenseAppName), SeverityLevel.Information);

            // The configured type is stored in JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ and only
            // selects the branch; the returned value comes from
            // IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.
            JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ = FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseType;

            Common.Log(methodName, string.Format("LicenseType in Configuration file has been translated to {0}. This value is being used to initialize the application,", JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ.ToString()), SeverityLevel.Information);

            switch (JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ)
            {
                case LicenseType.NetworkFloating:
                    Common.Log(methodName, string.Format("Application {0} was initialized with a License Type of {1}", cachedLicenseAppName, LicenseType.NetworkFloating.ToString()), SeverityLevel.Information);
                    // Once the flag is set, later calls skip the wipe. The flag is set after
                    // TerminateLicensing returns, so if that call throws, the flag stays false and
                    // the next call tries the wipe again.
                    if (!DPIIFGLDCFEOBCLCHCDKBMNIMIFOEAALLNEL)
                    {
                        Common.Log(methodName, "Wiping out current license key information", SeverityLevel.Information);
                        RLMWrapper.TerminateLicensing(LKDCEEJOFAGNBLOKNNLLPJOKHAHKCGLNJBJJ);
                        DPIIFGLDCFEOBCLCHCDKBMNIMIFOEAALLNEL = true;
                    }

                    // This runs on every NetworkFloating pass, whether or not the wipe above took
                    // place.
                    SetLicensePolicy(null);

                    Common.Log(methodName, string.Format("LicenseType {0} for Application {1}", IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.ToString(), cachedLicenseAppName), SeverityLevel.Information);

                    cachedLicenseStatus.LicenseType = LicenseType.NetworkFloating;

                    // For a borrowed license the cache records IsBorrowed even when no expiration
                    // date can be read.
                    if (this.CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE)
                    {
                        cachedLicenseStatus.IsBorrowed = true;

                        // Any failure while reading the borrowed expiration is swallowed, so the
                        // cache file is still written, just without a BorrowedExpirationDate.
                        try
                        {
                            cachedLicenseStatus.BorrowedExpirationDate = GetBorrowedLicenseExpireDateTime();
                        }
                        catch
                        {
                        }
                    }

                    cachedLicenseStatus.WriteCacheFile();
                    // This branch never assigns IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK, so the
                    // result is whatever value that field already held.
                    return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;

                case LicenseType.CloudShared:
                    Common.Log(methodName, string.Format("Application {0} was initialized with a License Type of {1}", cachedLicenseAppName, LicenseType.CloudShared.ToString()), SeverityLevel.Information);
                    Common.Log(methodName, "Application being checked against the Local Licenses as well as the CloudShared Server for a valid license", SeverityLevel.Information);

                    // The product version's VersionName is the default, and a non-blank name read
                    // from the installation folder takes precedence over it.
                    var licensingVersionName = this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetProductVersion().VersionName;
                    var installedVersionName = Common.GetInstalledVersionName(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.ApplicationInstallationFolder);
                    if (!String.IsNullOrWhiteSpace(installedVersionName))
                    {
                        licensingVersionName = installedVersionName;
                    }

                    Common.Log(methodName, "Version name used for licensing: " + licensingVersionName, SeverityLevel.Information);

                    // The previous server result is cleared first. If the call throws or reports
                    // an error, the field stays null instead of holding a result from an earlier
                    // run.
                    this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF = null;
                    Common.Log(methodName, "Getting License status from Cloud Shared Server", SeverityLevel.Information);
                    
                    var verifyResult = PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.GetCloudShareLicenseInformation(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetApplicationInstallationId(), licensingVersionName, this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetProductVersion(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);

                    // Any non-blank error text aborts the method before the result is stored and
                    // before the cache file is written.
                    if(!String.IsNullOrWhiteSpace(verifyResult.ErrorInformation))
                    {
                        throw new LicenseNotFoundException(verifyResult.ErrorInformation);
                    }

                    this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF = verifyResult;

                    cachedLicenseStatus.LicenseType = LicenseType.CloudShared;

                    // The subscription expiration is copied only when the server supplied one;
                    // otherwise the cache keeps its default.
                    if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC.HasValue)
                    {
                        cachedLicenseStatus.SubscriptionExpirationDateTimeUTC = this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC.Value;
                    }

                    // A trial result forces the type to Trial whatever LicenseType the server
                    // reported, and no borrowed details are recorded in that case.
                    if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsTrialLicense)
                    {
                        Common.Log(methodName, "Setting current License type to Trial", SeverityLevel.Information);
                        this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = LicenseType.Trial;
                        cachedLicenseStatus.LicenseType = this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
                        cachedLicenseStatus.IsTrial = true;
                    }
                    else
                    {
                        cachedLicenseStatus.IsBorrowed = this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsBorrowed;

                        if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsBorrowed)
                        {
                            Common.Log(methodName, "Setting license information to indicate a borrowed license", SeverityLevel.Information);
                            cachedLicenseStatus.BorrowedExpirationDate = this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.BorrowedExpirationDate;
                            if(this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.BorrowedExpirationDate.HasValue)
                            {
                                Common.Log(methodName, string.Format("Borrowed Expiration Date [{0}]", this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.BorrowedExpirationDate.Value.ToLocalTime()), SeverityLevel.Information);
                            }
                            
                        }

                        // For a non-trial result, the server's reported type becomes the returned
                        // type.
                        this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK = this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.LicenseType;
                    }

                    // The days-remaining dialog needs four things:
                    // JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK false, the type Trial,
                    // KLKIOFINIBJMHDNBBCIMEAHKLEOHHCEEDBJK true, and the name not yet in the
                    // shared set. The set is checked and filled with
                    // EFHHNMNACGDFENHJCIHLDJHKDMIKKPIOPMNK, not with cachedLicenseAppName, which
                    // can differ after the product version override.
                    if (!this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK && this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.Trial &&
                    !Common.DisplayedDaysToApplicationName.Contains(EFHHNMNACGDFENHJCIHLDJHKDMIKKPIOPMNK) && this.KLKIOFINIBJMHDNBBCIMEAHKLEOHHCEEDBJK)
                    {
                        Common.Log(methodName, string.Format("Showing dialog box notifying the user about remaining trial availability for application {0}", cachedLicenseAppName), SeverityLevel.Information);

                        frmTrialLicenseDaysRemaining trialLicecenseDaysRemainingDisplay = new frmTrialLicenseDaysRemaining(this);
                        // When PreviewModeCat is true, no dialog is shown and the name is not
                        // added, so the same check runs again on the next call.
                        if (frmTrialLicenseDaysRemaining.PreviewModeCat == false)
                        {
                            trialLicecenseDaysRemainingDisplay.pnlMessageInformation.Visible = true;
                            if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null)
                            {
                                if (CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC.HasValue)
                                {
                                    // The label text is replaced only when an expiration date
                                    // exists; otherwise it keeps whatever text the form already
                                    // had.
                                    trialLicecenseDaysRemainingDisplay.lblMessageInformation.Text = String.Format(Properties.Resources.DaysRemainingTrialMsg, BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetApplicationName(), CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC.Value.ToLocalTime().ToString());
                                }
                            }

                            trialLicecenseDaysRemainingDisplay.ShowDialog(OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ);
                            // The name is added only after the modal dialog closes, so each name
                            // sees the dialog at most once while the set keeps it.
                            Common.DisplayedDaysToApplicationName.Add(EFHHNMNACGDFENHJCIHLDJHKDMIKKPIOPMNK);
                        }
                    }

                    cachedLicenseStatus.WriteCacheFile();
                    return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
                default:
                    // Any type other than the two above lands here, and the cache file is deleted
                    // first, so no stale status survives even when one of the branches below
                    // throws.
                    CachedLicenseStatus.DeleteCacheFile(cachedLicenseAppName);

                    // This throws a plain Exception and shows no UI.
                    if (this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK)
                    {
                        var errorMessage = Properties.Resources.UnauthenticatedUserSessionExceptionMessage;
                        Common.Log(methodName, $"Error Condition [{errorMessage}]", SeverityLevel.Error);
                        throw new Exception(errorMessage);
                    }

                    // A user who cannot change settings sees an error box, and then the method
                    // throws LicenseNotFoundException with a generic message.
                    if (this.UserCanChangeLicenseSettings == false)
                    {
                        var message = string.Format(Properties.Resources.ErrorMessageLicenseExceptionTakeLicenseInformationDialogBox, cachedLicenseAppName);
                        Common.Log(methodName, message, SeverityLevel.WarningWithUserNotification);
                        MessageBox.Show(message, Properties.Resources.MessageBoxErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        throw new LicenseNotFoundException(Properties.Resources.LicenseNotFoundGenericMessage);
                    }

                    Common.Log(methodName, "User can change License Information. Taking them to License information dialog", SeverityLevel.Information);
                    // After ChangeLicensing returns, the outcome is read from
                    // IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK: Unknown throws, and any other value is
                    // returned.
                    ChangeLicensing();

                    if (this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.Unknown)
                    {
                        var message = Properties.Resources.LicenseStatusUnknownMessage;
                        Common.Log(methodName, $"Error Condition [{message}]", SeverityLevel.Error);
                        throw new LicenseNotFoundException(message);
                    }
                    else
                    {
                        var message = string.Format("LicenseType {0} for Application {1}", this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.ToString(), cachedLicenseAppName);
                        Common.Log(methodName, message, SeverityLevel.Information);
                        return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
                    }
            }
        }

        /// <summary>
        /// When JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK is true, the method only logs a warning and
        /// returns. Otherwise it shows the license information dialog modally, owned by
        /// OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ, and returns when the dialog closes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowLicenseInformation()
        {
            var methodName = MethodBase.GetCurrentMethod().Name;
            Common.Log(methodName, Properties.Resources.BeginningMsg, SeverityLevel.Information);
            if (this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK)
            {
                var message = Properties.Resources.UnauthenticatedUserSessionExceptionMessage;
                Common.Log(methodName, message, SeverityLevel.WarningWithUserNotification);
                Common.Log(methodName, Properties.Resources.EndingMsg, SeverityLevel.Information);
                return;
            }
            else
            {
                Common.Log(methodName, "Displaying License Information dialog", SeverityLevel.Information);
                var licenseInformationDisplay = new frmLicenseInformation(this);
                licenseInformationDisplay.ShowDialog(this.OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ);
                Common.Log(methodName, Properties.Resources.EndingMsg, SeverityLevel.Information);
            }
        }

        /// <summary>
        /// Returns the result of GetLicenseStatus(false) unchanged and writes that text to the log
        /// on the way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLicenseStatusDisplayText()
        {
            var methodName = MethodBase.GetCurrentMethod().Name;
            Common.Log(methodName, Properties.Resources.BeginningMsg, SeverityLevel.Information);
            
            Common.Log(methodName, "Calling DetermineLicenseType with LicenseId IsValidationCheck is False", SeverityLevel.Information);
            var licenseStatus = this.GetLicenseStatus(false);

            Common.Log(methodName, "License Status: " + licenseStatus, SeverityLevel.Information);
            Common.Log(methodName, Properties.Resources.EndingMsg, SeverityLevel.Information);
            return licenseStatus;
        }

        /// <summary>
        /// Uses GMAHLHGJFEPLHLFHPPNPPBLALMCOOJKNLNBP as the interval in seconds, so the 30-second
        /// minimum of the other overload applies to it as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartNetworkFloatingLicensingHeartbeats()
        {
            var methodName = MethodBase.GetCurrentMethod().Name;
            Common.Log(methodName, Properties.Resources.BeginningMsg, SeverityLevel.Information);
            Common.Log(methodName, $"Attempting to starting network floating license heartbeat process. Interval [{this.GMAHLHGJFEPLHLFHPPNPPBLALMCOOJKNLNBP.ToString()}] Seconds", SeverityLevel.Information);
            this.StartNetworkFloatingLicensingHeartbeats(this.GMAHLHGJFEPLHLFHPPNPPBLALMCOOJKNLNBP);
            Common.Log(methodName, Properties.Resources.EndingMsg, SeverityLevel.Information);
        }

        /// <summary>
        /// Intervals below 30 seconds throw before the timer is touched. For example, 45 becomes a
        /// 45000 ms timer interval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StartNetworkFloatingLicensingHeartbeats(int intervalInSeconds)
        {
            var methodName = MethodBase.GetCurrentMethod().Name;
            Common.Log(methodName, Properties.Resources.BeginningMsg, SeverityLevel.Information);
            Common.Log(methodName, $"Attempting to starting network floating license heartbeat process. Interval [{intervalInSeconds.ToString()}] Seconds", SeverityLevel.Information);
            
            if (intervalInSeconds < 30)
            {
                // The minimum of 30 is passed into the resource message so the text matches the
                // check above.
                var message = string.Format(Properties.Resources.InvalidIntervalMsg, 30);

                Common.Log(methodName, $"Error Condition [{message}", SeverityLevel.Error);
                throw new System.ArgumentOutOfRangeException(message);
            }

            // The timer is created and HeartbeatTimer_Elapsed is subscribed only on first use.
            // Repeat calls reuse the same timer, so the handler is never attached twice.
            if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG == null)
            {
                Common.Log(methodName, "Heartbeat Not Started a new Run", SeverityLevel.Information);
                MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG = new System.Timers.Timer();
                MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Elapsed += HeartbeatTimer_Elapsed;
                Common.Log(methodName, "Heartbeat Timeline created", SeverityLevel.Information);
            }
            else
            {
                Common.Log(methodName, "Call to Manage Heart Beat has already been started, button clicked again", SeverityLevel.Information);
            }

            // Stopping before the interval is set and the timer restarted makes the countdown
            // begin again from the new interval on every call.
            MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Stop();
            MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Interval = intervalInSeconds * 1000;
            // This records when heartbeating last started; StopNetworkFloatingLicensingHeartbeats
            // sets it back to null.
            this.CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM = DateTime.Now;
            Common.Log(methodName, "Heart Beating Timer setup and started", SeverityLevel.Information);
            MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Start();
            Common.Log(methodName, Properties.Resources.EndingMsg, SeverityLevel.Information);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void StopNetworkFloatingLicensingHeartbeats()
        {
            var methodName = MethodBase.GetCurrentMethod().Name;
            Common.Log(methodName, Properties.Resources.BeginningMsg, SeverityLevel.Information);

            // With no timer, the method only logs, so repeated stop calls do nothing more.
            if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG != null)
            {
                if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Enabled)
                {
                    Common.Log(methodName, $"Heartbeat currently active, Forcing a stop due to Send Logging Button Click or Exit Call", SeverityLevel.Information);
                    MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Stop();
                }

                Common.Log(methodName, "Heartbeat needs to shutdown and clean up", SeverityLevel.Information);
                // After Dispose, the field is set to null, so a later start builds a fresh timer
                // and subscribes the handler again.
                MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Dispose();
                MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG = null;
            }
            else
            {
                Common.Log(methodName, "Heartbeat has already been disposed and cleaned up", SeverityLevel.Information);
            }
            // The start timestamp is cleared whether or not a timer existed.
            this.CJNNENLNICJOJCDLJCLPDLPGLKKFDHMENOLM = null;
            Common.Log(methodName, Properties.Resources.EndingMsg, SeverityLevel.Information);
        }
    }
}
