/*
 * Implements three ways for a LicenseManager to obtain a license seat: borrowing a cloud license
 * for a number of days, activating a network floating license through ActivateLicense, and
 * starting network floating heartbeats through m_CloudSharedLicensingManager. Each method begins
 * the same way: when m_ThrowExceptions is set, it forces the silent path, so errors are thrown
 * instead of shown in message boxes or forms. Guard checks on m_LicensingSettings.LicenseType and
 * m_LicenseType then either show a message and return, or throw, before any server call is made.
 * After a successful call, each method rewrites the cached license status file if one exists. A
 * borrow marks the status as borrowed with an expiry date, while activation and heartbeat start
 * clear the borrowed flag and date.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Management;

using TELBEZO.Licensing.Shared;
using TELBEZO.Accounts.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.CloudSharedLicensing.Client;
using TELBEZO.CloudSharedLicensing.Shared;
using TELBEZO.Util.EncryptionTools;
using TELBEZO.Authentication.Shared;
using TELBEZO.Authentication.AddIns;
using TELBEZO.Products.Shared;
using TELBEZO.Products.Data;
using TELBEZO.Util.LoggingTools;


namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Class for objects that can check a license and provide
    /// information about the product and license to the user.
    /// </summary>
    public partial class LicenseManager : IDisposable
    {
        /// <summary>
        /// Check out a license from the TELBEZO licensing cloud server
        /// </summary>
        /// <param name="borrowDays">The number of days for which to borrow the license</param>
        /// <param name="showForm">true or false: show the borrowing form UI or not.  Set this to false to borrow without using a UI</param>
        /// <param name="owner">the owning window of the borrowing form.  This is only applicable when the form is shown.
        /// Also see IWin32Window.Handle for more information</param>
        /// <remarks>
        /// When showForm is true, the borrowing form is shown and takes care of the borrowing.  When m_ThrowExceptions is true,
        /// the form is never shown.  Without the form, borrowDays must be more than 0.
        /// 
        /// After a successful borrow this method sets m_LicenseType to LicenseType.CloudShared and marks the cached
        /// license status as borrowed until the borrow expiration date.
        /// </remarks>
        internal void BorrowTELBEZOLicense (int borrowDays, bool showForm, IWin32Window owner)
        {
            Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] Entered.", SeverityLevel.Information);
            Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] borrowDays = " + borrowDays.ToString(), SeverityLevel.Information);
            Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] showForm = " + showForm.ToString(), SeverityLevel.Information);

            // owner may be null here; it is dereferenced only for this log line, and ShowDialog
            // below receives it unchanged.
            if (owner != null)
            {
                Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] owner.Handle = " + owner.Handle, SeverityLevel.Information);
            }

            // m_ThrowExceptions takes priority over the caller's wish for a UI, so a host that
            // wants exceptions never gets a modal form.
            if (m_ThrowExceptions)
            {
                Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] m_ThrowExceptions = true. Setting showForm false", SeverityLevel.Information);
                showForm = false;
            }

            // On the form path this method does no borrowing itself and returns right after the
            // dialog closes, so borrowDays is not validated and the cache is not touched here.
            if (showForm)
            {
                Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] ShowForm = True.  Ok.  Showing frmBorrowCloudLicense...", SeverityLevel.Information);

                // The form receives this manager and may read and change its member state while
                // the dialog is open.
                var f = new frmBorrowCloudLicense(this);
                f.ShowDialog(owner);  // the LicenseManager object "this" needs to be passed along to the other form so the other form can access various member
                // variables in this LicenseManager and possibly change them.  The LicenseManager "this" object is in essence also a data store.
                
                return;
            }

            // Only the non-UI path checks the day count; zero or negative values fail before any
            // server call.
            if (borrowDays <= 0)
            {
                Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] Argh!  borrowDays <= 0.  That's not supported unless showForm = true!  Throwing exception...", SeverityLevel.Error);
                throw new ArgumentOutOfRangeException("borrowDays must be more than 0");
            }

            // Any failure from the borrow call or the cache update is caught below and rethrown,
            // wrapped with the localized borrow-failure message.
            try
            {
                Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] About to call BorrowLicense()", SeverityLevel.Information);

                // Borrowed licenses must be accessed as LicenseType.CloudShared to support all current code paths
                m_CloudSharedLicensingManager.BorrowLicense(
                    m_ProductInfo.RequestedModel, m_ProductInfo.RequestedEnvironment,
                    borrowDays, m_EnvironmentInfo);

                // This is set before the cache is updated, so if reading or writing the cache file
                // throws, m_LicenseType is already CloudShared when the wrapped exception reaches
                // the caller.
                m_LicenseType = LicenseType.CloudShared;

                string cacheFile = m_ProductInfo.CachedLicenseStatusFile;
                // The cache is only updated when the file already exists; a missing file is not
                // created here.
                if (CachedLicenseStatus.CacheFileExists(cacheFile))
                {
                    var s = CachedLicenseStatus.Read(cacheFile);

                    s.IsBorrowed = true;

                    // The expiry is stored in UTC, so a later comparison does not depend on the
                    // machine's time zone.
                    DateTime now = DateTime.Now;
                    now = now.ToUniversalTime();

                    // AddDays counts whole 24-hour days from this moment; for example, borrowDays
                    // = 7 gives an expiry exactly 168 hours after the current UTC time.
                    s.BorrowedExpirationDate = now.AddDays(borrowDays);

                    s.Write();
                }
            }
            catch (Exception ex)
            {
                // The original exception stays attached as InnerException, so callers keep the
                // server-side detail while users see the localized text.
                var e = string.Format(Strings.UnableToBorrowLicenseFromTELBEZO, ex.Message);
                Common.ErrorLog("BorrowTELBEZOLicense[C1]", "[C1] Argh! " + e, SeverityLevel.Error);
                throw new Exception(e, ex);
            }
        }

        /// <summary>
        /// Activates a network floating license.
        /// </summary>
        /// <remarks>
        /// The license settings and the license type must both be network floating.
        /// When showExceptions is true, the user is asked before activating and is told
        /// about the outcome; otherwise errors are thrown.  On success the cached license
        /// status is marked as not borrowed.
        /// </remarks>
        internal void Activate (bool showExceptions)
        {
            Common.ErrorLog("Activate[C2]", "[C2] Entered", SeverityLevel.Information);
            Common.ErrorLog("Activate[C2]", "[C2] showExceptions = " + showExceptions, SeverityLevel.Information);

            // As in borrowing, m_ThrowExceptions overrides the caller, so every check below either
            // throws or proceeds and never shows a message box.
            if (m_ThrowExceptions)
            {
                Common.ErrorLog("Activate[C2]", "[C2] m_ThrowExceptions = true.  Setting showExceptions false", SeverityLevel.Information);
                showExceptions = false;
            }

            // First guard: the configured settings must say network floating. In UI mode the
            // failure only shows a message and returns, so the caller cannot tell that nothing was
            // activated.
            if (m_LicensingSettings.LicenseType != LicenseType.NetworkFloating)
            {
                string message = string.Format(Strings.CannotUseCheckedOutLicense, m_LicenseFileName, m_LicenseType.ToString());

                if (showExceptions)
                {
                    Common.ErrorLog("Activate[C2]", "[C2] This is a showExceptions case so letting the user know this occurred...\nError message = " + message, SeverityLevel.Warning);
                    MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Common.ErrorLog("Activate[C2]", "[C2] Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return;
                }

                Common.ErrorLog("Activate[C2]", "[C2] Argh!  Not a showExceptions error so the application might fail, but catch the exception downstream.  Throwing the exception with message = " + message, SeverityLevel.Error);
                throw new Exception(message);
            }

            // Second guard: the manager's current license type must also be network floating,
            // independently of the settings checked above.
            if (m_LicenseType != LicenseType.NetworkFloating)
            {
                string message = string.Format(Strings.CannotUseNonNetworkUser, m_LicenseType.ToString());

                if (showExceptions)
                {
                    Common.ErrorLog("Activate[C2]", "[C2] This is a showExceptions case... Let the user know nothing happened via the following message, and then return ... message = " + message, SeverityLevel.Warning);
                    MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Common.ErrorLog("Activate[C2]", "[C2] Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return;
                }

                Common.ErrorLog("Activate[C2]", "[C2] Argh!  Not a showExceptions error so the error will be handled downstream.  \nThrowing the exception with message = " + message, SeverityLevel.Error);
                throw new Exception(message);
            }

            // Third guard: activation only continues when m_TraceLogin is set; otherwise the same
            // show-or-throw rule applies.
            if (!m_TraceLogin)
            {
                string message = "The network license cannot be activated at this time.";

                if (showExceptions)
                {
                    Common.ErrorLog("Activate[C2]", "[C2] This is a showExceptions case so letting the user know this occurred...\nError message = " + message, SeverityLevel.Warning);
                    MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Common.ErrorLog("Activate[C2]", "[C2] Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return;
                }

                Common.ErrorLog("Activate[C2]", "[C2] Argh!  Not a showExceptions error so the error will be handled downstream.  \nThrowing the exception with message = " + message, SeverityLevel.Error);
                throw new Exception(message);
            }

            // The confirmation prompt appears only in UI mode; answering No returns quietly with
            // no state changed.
            if (showExceptions)
            {
                string question = string.Format(Strings.ActivateQuestion, m_LicenseFileName);
                Common.ErrorLog("Activate[C2]", "[C2] Asking the user: " + question, SeverityLevel.Information);

                DialogResult result = MessageBox.Show(question, Strings.ActivateLicense, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    Common.ErrorLog("Activate[C2]", "[C2] User Activation cancelled, returning.", SeverityLevel.Information);
                    return;
                }
            }

            // These are the inputs and outputs for ActivateLicense; successful and
            // activationMessage are filled in through the ref parameters.
            int securityCode = -1;
            bool successful = false;
            string activationMessage = string.Empty;

            Common.ErrorLog("Activate[C2]", "[C2] Great, all frankensense and complicated logic checks out as a-okay.  Making call to ActivateLicense()...", SeverityLevel.Information);

            // ActivateLicense reports its outcome through successful and activationMessage rather
            // than by throwing, and the branches below read those two values.
            ActivateLicense(m_ProductInfo, true, securityCode, true,
                null,
                ref successful, ref activationMessage);

            // On success the cache entry is reset to not borrowed, so a previous borrow's expiry
            // no longer applies to this seat.
            if (successful)
            {
                string message = string.Format(Strings.SuccessfulSeatFileCreated, m_LicenseFileName);

                string cacheFile = m_ProductInfo.CachedLicenseStatusFile;
                if (CachedLicenseStatus.CacheFileExists(cacheFile))
                {
                    var s = CachedLicenseStatus.Read(cacheFile);
                    s.IsBorrowed = false;
                    s.BorrowedExpirationDate = null;
                    s.Write();
                }

                Common.ErrorLog("Activate[C2]", message, SeverityLevel.Information);

                // The success box is shown only in UI mode; in silent mode the log entry above is
                // the only record.
                if (showExceptions)
                {
                    MessageBox.Show(message, Strings.SuccessfulActivation, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // Heartbeats are started here only when m_TraceHeartbeat is set and m_TraceLogin
                // is clear, using the parameterless overload of
                // StartNetworkFloatingLicensingHeartbeats.
                if (m_TraceHeartbeat && !m_TraceLogin)
                {
                    Common.ErrorLog("Activate[C2]", "[C2] m_TraceHeartbeat = true and m_TraceLogin = false, so calling StartNetworkFloatingLicensingHeartbeats()...", SeverityLevel.Information);
                    StartNetworkFloatingLicensingHeartbeats();
                }
            }
            else 
            {
                // activationMessage from ActivateLicense is embedded in the failure text, so the
                // server's reason reaches both the log and the user.
                string message = string.Format(Strings.NetworkLicenseActivationFailed, m_LicenseFileName, activationMessage);
                Common.ErrorLog("Activate[C2]", "[C2] Argh! " + message, SeverityLevel.Error);

                var ex = new Exception(message);
                // In silent mode the failure is thrown to the caller; in UI mode it is handed to
                // ShowExceptions.HandleException and the method returns normally.
                if (!showExceptions)
                {
                    throw ex;
                }

                ShowExceptions.HandleException(this, ex, null);
            } 
        }

        #region StartNetworkFloatingLicensingHeartbeats Manual Refactor (146)

        /// <summary>
        /// Starts the network floating license heartbeats of a cloud shared license,
        /// throwing or displaying an exception if there is an error.
        /// </summary>
        /// <param name="showExceptions">Set to true to ask the user first and to have messages displayed.</param>
        /// <returns>true or false, indicating success</returns>
        internal bool StartNetworkFloatingLicensingHeartbeats(bool showExceptions)
        {
            const string methodID = "StartNetworkFloatingLicensingHeartbeats[146]";
            Common.ErrorLog(methodID, "StartNetworkFloatingLicensingHeartbeats()", SeverityLevel.Information);
            Common.ErrorLog(methodID, "showExceptions = " + showExceptions, SeverityLevel.Information);

            // The m_ThrowExceptions override comes before any check, so the checks and the Yes/No
            // prompt below all see the final showExceptions value.
            if (m_ThrowExceptions)
            {
                Common.ErrorLog(methodID, "m_ThrowExceptions, so ignoring showExceptions = " + showExceptions + " -> false", SeverityLevel.Information);
                showExceptions = false;
            }

            // Heartbeats require the settings to be CloudShared. In UI mode this check returns
            // false; in silent mode it throws.
            if (this.m_LicensingSettings.LicenseType != LicenseType.CloudShared)
            {
                var message = string.Format(Strings.CannotUseCheckedOutLicense, m_LicenseFileName, m_LicenseType.ToString());
                Common.ErrorLog(methodID, message, SeverityLevel.Error);

                if (showExceptions)
                {
                    MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Common.ErrorLog(methodID, "Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return false;
                }

                throw new Exception(message);
            }

            // The value returned by this call is discarded; the lookup is repeated in the null
            // check further down.
            m_CloudSharedLicensingManager.GetNetworkFloatingLicenseHeartbeat(m_ProductInfo.RequestedEnvironment);

            // This check repeats the guard above with a different message, and it runs after the
            // heartbeat lookup.
            if (this.m_LicensingSettings.LicenseType != LicenseType.CloudShared)
            {
                var message = string.Format("The license type {0} cannot be used for network floating licensing.", m_LicensingSettings.LicenseType.ToString());
                Common.ErrorLog(methodID, message, SeverityLevel.Error);

                if (showExceptions)
                {
                    MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Common.ErrorLog(methodID, "Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return false;
                }

                throw new Exception(message);
            }

            // A null heartbeat for the requested environment is treated as the heartbeat plugin
            // not being installed for that environment's Name.
            if (m_CloudSharedLicensingManager.GetNetworkFloatingLicenseHeartbeat(m_ProductInfo.RequestedEnvironment) == null)
            {
                var message = string.Format(Strings.NetworkFloatingHeartbeatPluginNotInstalled,
                    m_ProductInfo.RequestedEnvironment.Name);
                Common.ErrorLog(methodID, message, SeverityLevel.Warning);

                if (showExceptions)
                {
                    MessageBox.Show(message, Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Common.ErrorLog(methodID, "Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return false;
                }

                Common.ErrorLog(methodID, "Yikes!  It seems our plugin network floating heartbeat wasn't installed.  Throwing exception...", SeverityLevel.Error);
                throw new Exception(message);
            }

            // In UI mode the user must confirm before the server call. Answering No returns false,
            // which is the same result as a failed guard.
            if (showExceptions)
            {
                var question = string.Format(Strings.ActivateCheckedOutLicenseQuestion, m_LicenseFileName);
                Common.ErrorLog(methodID, string.Format("Asking if we should go into cloudShared licensing seat acquisition mode, cache file = {0}", m_ProductInfo.CachedLicenseStatusFile), SeverityLevel.Information);

                DialogResult result = MessageBox.Show(
                    question, 
                    Strings.ActivateLicense,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.No)
                {
                    Common.ErrorLog(methodID, "... in case it's not quite clear at these levels of abstraction and context-sensitivity, the user's answer was is to not play ball here.  Code running hot chocolate will no doubt go \"pshat\"...", SeverityLevel.Information);
                    Common.ErrorLog(methodID, "Doin' business -- returning after letting the user know this message...", SeverityLevel.Information);
                    return false;
                }
                else
                {
                    Common.ErrorLog(methodID, "Although we are highly, highly sensitive intellegent agencies, the user answered Yes to starting the coneibakle color changing chameleon thing.  Badabing!  Whoo hooo!  Let's do it!", SeverityLevel.Information);
                }
            }

            // Everything from the server call through the cache update and success message sits in
            // this try block, so a failure in any of these steps takes the catch path.
            try
            {
                Common.ErrorLog(methodID, "So cool, the user is counting on us to do our best and is speaking to us in our native tongue.  And no error messages were thrown either as of yet.  So calling our CloudSharedLicensingManager.StartNetworkFloatingLicensingHeartbeats() ...", SeverityLevel.Information);

                // Unlike Activate, this path passes the product code and environment info directly
                // to the cloud-shared manager instead of going through ActivateLicense.
                m_CloudSharedLicensingManager.StartNetworkFloatingLicensingHeartbeats(
                    m_ProductInfo.ProductCode, m_EnvironmentInfo);

                var message = string.Format(Strings.SuccessfulSeatFileCreated, m_LicenseFileName);
                Common.ErrorLog(methodID, message, SeverityLevel.Information);

                // As in Activate, an existing cache file is reset to not borrowed with no expiry;
                // a missing file is left missing.
                string cacheFile = m_ProductInfo.CachedLicenseStatusFile;
                if (CachedLicenseStatus.CacheFileExists(cacheFile))
                {
                    var s = CachedLicenseStatus.Read(cacheFile);
                    s.IsBorrowed = false;
                    s.BorrowedExpirationDate = null;
                    s.Write();
                }

                if (showExceptions)
                {
                    MessageBox.Show(message, Strings.SuccessfulActivation, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                var message = string.Format(Strings.NetworkLicenseActivationFailed,
                    m_LicenseFileName, ex.Message);
                Common.ErrorLog(methodID, "Argh! " + message, SeverityLevel.Error);

                // In silent mode the failure is rethrown with the localized activation-failed
                // text, and the original exception is kept as InnerException.
                if (!showExceptions)
                {
                    Common.ErrorLog(methodID, "Doin' not so well Little Bird.  Going to throw an exception...", SeverityLevel.Information);
                    throw new Exception(message, ex);
                }

                // In UI mode the exception is reported through ShowExceptions.HandleException, and
                // control then falls through to the final return.
                ShowExceptions.HandleException(this, ex, null);
            }

            // true is returned on every path that reaches this line, including the UI-mode path
            // where HandleException has just reported a failure; false is returned only by the
            // early UI-mode exits.
            return true;
        }

        #endregion StartNetworkFloatingLicensingHeartbeats Manual Refactor (146)
    }  // EO class LicenseManager
}  // EO namespace TELBEZO.Licensing.Client
