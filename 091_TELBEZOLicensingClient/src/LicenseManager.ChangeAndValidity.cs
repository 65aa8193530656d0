using System;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.EncryptionTools;
using System.Timers;
using System.Drawing;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Main class that you use to add TELBEZO licensing functionality to your project.
    /// </summary>
    public partial class LicenseManager : IDisposable
    {
        /// <summary>
        /// Call this method if you want to provide the user with the 
        /// option to change their currently acquired license. 
        /// 
        /// This method will prompt the user with a form that enables them 
        /// to choose from the licensing options that have been configured. For example, 
        /// the form might enable the user to choose from 1. a floating license that 
        /// they share with other users, 2. a floating license that they borrow for 
        /// offline work, 3. a node locked license, and 4. a free license. 
        /// If the user decides to change their acquired license, the provided form 
        /// will allow the user to select the license settings of their choice 
        /// (for example, the path to the floating license, the checkout date, etc.)
        /// 
        /// This method his helpful if your users want to have control over their 
        /// licensing without having to contact you.
        /// </summary>
        /// <returns>
        /// LicenseType representing what type of license the user chose. 
        /// Possibly the same license type they already had acquired. 
        /// Or possibly a new license type.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LicenseType ChangeLicensing()
        {
            // The log source is the declaring class name, not the method name, so every entry from
            // this class shares one source.
            string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

            string errMsg = string.Empty;

            Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);

            // Silent mode makes this method throw instead of returning, because the method has to
            // show UI in every remaining path.
            if (this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK)
            {
                errMsg = "This operation can't be performed when the license manager is in Silent mode.";
                Common.Log(__moduleName, ("Exception: " + errMsg), SeverityLevel.Error);
                throw new Exception(errMsg);
            }

            // The Free check comes before the permission check, so Free users get the message that
            // names the Free license.
            if (this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.Free)
            {
                errMsg = "You can't change the license because you already have a 'Free' (unlicensed) version.";
                Common.Log(__moduleName, errMsg, SeverityLevel.Warning);
                // The Free and no-permission paths show a message box here; silent mode was
                // already rejected above.
                System.Windows.Forms.MessageBox.Show(errMsg, "License Issue", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                Common.Log(__moduleName, "Leaving LicenseType status unchanged at " + this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.ToString(), SeverityLevel.Info);
                return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
            }

            //If they already have a license, check this setting.
            if (!this.UserCanChangeLicenseSettings)
            {
                errMsg = "Your licensing settings indicate that you do not have the authoriy to change the licensing options.";
                Common.Log(__moduleName, errMsg, SeverityLevel.Warning);
                System.Windows.Forms.MessageBox.Show(errMsg, "License Issue", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                Common.Log(__moduleName, "Leaving LicenseType status unchanged at " + this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.ToString(), SeverityLevel.Info);
                return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
            }

            Common.Log(__moduleName, "Attempting to load the frmChangeLicenseType form", SeverityLevel.Info);
            frmChangeLicenseType frm = new frmChangeLicenseType(this);
            // ShowDialog blocks until the form closes. The form was given this manager, so the
            // license type read afterwards reflects any change the form made.
            frm.ShowDialog(this.OMCFIHLBLAAJHIHNHIJJBONJGNBACGJIGNEJ);
            Common.Log(__moduleName, "Leaving LicenseType status unchanged at " + this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK.ToString(), SeverityLevel.Info);
            return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
        }


        /// <summary>
        /// Call this method to enable license-lost eventing. 
        /// 
        /// This feature is not currently enabled for cloud shared licenses. 
        /// 
        /// When you enable eventing, some background threads are 
        /// started that will fire an event if any of their interactions 
        /// with the license server indicate that the license has been lost. 
        /// If you subscribe to this event, you can respond to a lost license by 
        /// shutting down your application and informing the user that they 
        /// don't have a license while providing a link to your store so that 
        /// they can purchase a new license.
        /// 
        /// For example, this can be helpful when floating licenses are being 
        /// used. 
        /// 
        /// You can also use the IsLicenseStillValid() method as a way to check 
        /// on license validity in non-eventing scenarios. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void EnableLicenseLostEventing()
        {
            string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

            Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);

            // Calling this again while the form exists only logs, so repeated calls never start a
            // second set of eventing threads.
            if (this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO == null)
            {
                Common.Log(__moduleName, "Instantiating and showing the License Conection Lost Event Handling form", SeverityLevel.Info);
                this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO = new frmEventingThreadHandler(this);
                // The form has to be shown to take part in eventing, but this location keeps it
                // off any normal screen area so the user never sees it.
                this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO.Location = new Point(10000, 10000);
                this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO.Show();
            }
            else
            {
                Common.Log(__moduleName, "Attempting to instantiate the License Conection Lost Event Handling form, but it has already been instantiated.", SeverityLevel.Info); 
            }
            Common.Log(__moduleName, "Method Exit", SeverityLevel.Info);
        }

        /// <summary>
        /// Call this method to stop license-lost eventing. 
        /// 
        /// This feature is not currently enabled for cloud shared licenses. 
        /// 
        /// When you enable eventing, some background threads are 
        /// started that will fire an event if any of their interactions 
        /// with the license server indicate that the license has been lost. 
        /// If you subscribe to this event, you can respond to a lost license by 
        /// shutting down your application and informing the user that they 
        /// don't have a license while providing a link to your store so that 
        /// they can purchase a new license.
        /// 
        /// For example, this can be helpful when floating licenses are being 
        /// used. 
        /// 
        /// You can also use the IsLicenseStillValid() method as a way to check 
        /// on license validity in non-eventing scenarios. 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DisableLicenseLostEventing()
        {
            string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

            Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);

            if (this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO != null)
            {
                Common.Log(__moduleName, "Closing and releasing the License Conection Lost Event Handling form", SeverityLevel.Info);
                // The form is closed, then disposed, then the reference is cleared, so a later
                // EnableLicenseLostEventing call sees null and builds a fresh form.
                this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO.Close();
                this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO.Dispose();
                this.AGOKANBGFBABAMENHGOLAEHNAHFAJCOAEKNO = null;
            }
            else
            {
                // Calling disable without a prior enable is harmless and only logs.
                Common.Log(__moduleName, "Attempting to close and release the Conection Lost Event Handling form, but it was never instantiated. This is probably a situation in which EnableLicenseEventing() was never called.", SeverityLevel.Info);
            }

            Common.Log(__moduleName, "Method Exit", SeverityLevel.Info);
        }


        /// <summary>
        /// Use this property to determine or set whether the license manager 
        /// runs without showing any user interface.
        /// </summary>
        public bool SilentMode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // This property reads and writes the same flag that ChangeLicensing and
                // IsLicenseStillValid test for silent mode. Changing it takes effect on their next
                // call.
                return this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK = value;
            }
        }


        /// <summary>
        /// Use this property to determine what license type was acquired for the application.
        /// </summary>
        public LicenseType LicenseTypeAcquired
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // This is read-only and has no setter here. ChangeLicensing returns this same
                // value after its dialog closes.
                return this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK;
            }
        }


        /// <summary>
        /// Read-only. Use this property to determine if the license 
        /// heartbeats are running to prevent "leakage" of licenses.
        /// </summary>
        public bool HeartbeatsAreRunning
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

                Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);
                bool ret = false;
                // A null heartbeat object means heartbeats were never set up, and that reports
                // false just like a disabled one.
                if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG != null)
                {
                    if (MLMJGBFNDEFHLFEPLBNACBDPMOKEKKPDGGAG.Enabled)
                    {
                        ret = true;
                    }
                }
                Common.Log(__moduleName, "HeartbeatsAreRunning = " + ret.ToString(), SeverityLevel.Info);
                return ret;
            }
        }


        /// <summary>
        /// If your user's license is a trial license, use this to determine the number of days remining in the trial.
        /// 
        /// Otherwise this will always return 0.
        /// </summary>
        public int NumberOfTrialDaysRemaining
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

                Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);
                int ret = 0;
                // Only CloudShared trial licenses produce a count. Any other type, missing license
                // details, or a non-trial license returns 0.
                if ((this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseType == LicenseType.CloudShared) &&
                    (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null) &&
                    (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsTrialLicense))
                {
                    // A null expiry date also leaves the result at 0 rather than throwing.
                    if (this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC != null)
                    {
                        Common.Log(__moduleName, "Calculating days left on trial", SeverityLevel.Info);
                        // The expiry is converted to local time before subtracting local now, so
                        // both sides use the same clock. The int cast truncates toward zero: 2.9
                        // days left gives 2, anything under one day either side of expiry gives 0,
                        // and 1.5 days past expiry gives -1, so the result can be negative.
                        ret = (int)(this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.SubscriptionExpirationDateUTC.Value.ToLocalTime() - DateTime.Now).TotalDays;
                    }
                }
                Common.Log(__moduleName, "Returning number of trial days remaining: " + ret.ToString(), SeverityLevel.Info);
                return ret;
            }
        }


        /// <summary>
        /// Read-only. Use this property to determine if the user is permitted to change their license.
        /// </summary>
        public bool UserCanChangeLicenseSettings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

                Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);
                // Free is the only license type refused here. Unknown and every other type return
                // true.
                if (this.IEAMHEAKJOJKDDKAADFDPNLBFODENPCFPBDK == LicenseType.Free)
                {
                    //If they don't have a license, don't let them change it
                    Common.Log(__moduleName, "Returning false because this.LicenseTypeAcquired = LicenseType.Free", SeverityLevel.Info);
                    return false;
                }
                else
                {
                    //If they already have a license, let them change it.
                    Common.Log(__moduleName, "Returning true", SeverityLevel.Info);
                    return true;
                }
            }
        }

        /// <summary>
        /// Calling this method updates information about whether the user's license is still valid. 
        /// This method reaches out to the license server even if the user already has a license to 
        /// determine if the license is still in good standing.
        /// </summary>
        /// <param name="showReconnectDialogIfLicenseLost">A boolean indicating if the dialog set should be displayed if there are no licenses. The dialog set allows the user to reconnect to a network or cloud license.</param>
        /// <returns>An IsLicenseStillValidResult (inherits from ValidationResult) that provides an IsStillValid property as well as a StatusMessage property with lengthy information in the event of a ValidationFailure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IsLicenseStillValidResult IsLicenseStillValid(bool showReconnectDialogIfLicenseLost)
        {
            string __moduleName = System.Reflection.MethodInfo.
                GetCurrentMethod().DeclaringType.ToString();

            Common.Log(__moduleName, "Method Enter", SeverityLevel.Info);
            Common.Log(__moduleName, "showReconnectDialogIfLicenseLost = " + showReconnectDialogIfLicenseLost.ToString(), SeverityLevel.Info);
            if (this.JIEHIODEBEBHKFHKDCJMKMMLOCOJOMMJFKHK)
            {
                Common.Log(__moduleName, "Overriding showReconnectDialogIfLicenseLost to False since License Manager is in Silent Mode", SeverityLevel.Info);
                // Silent mode overrides the caller's choice, so no reconnect dialog is ever shown
                // in silent mode.
                showReconnectDialogIfLicenseLost = false;
            }
            // Defaults are returned unchanged for every license type other than NetworkFloating
            // and non-borrowed CloudShared. That includes a CloudShared license whose details are
            // null.
            IsLicenseStillValidResult result = new IsLicenseStillValidResult();

            // The network check runs only when the second flag in this condition is false. In
            // every other case control falls through to the CloudShared test.
            if (this.JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ == LicenseType.NetworkFloating &&
                !this.CBNNAMIMHCFBJFFKLEGGAIEBFFNOJNBNFBPE)
            {
                Common.Log(__moduleName, "Attempting to obtain NetworkFloating License", SeverityLevel.Info);
                string results = string.Empty;
                bool success = false;
                success = TryAcquireNetworkFloatingLicense(ref results, false);
                if (!success && showReconnectDialogIfLicenseLost)
                {
                    Common.Log(__moduleName, "Attempting to Reconnect to NetworkFloating License", SeverityLevel.Info);
                    bool reconnected = false;
                    ShowNetworkFloatingReconnectDialog(ref results, ref reconnected);
                    // The reconnect outcome replaces the failed acquire result, so IsStillValid
                    // reflects the dialog and not the first attempt.
                    success = reconnected;
                    if (reconnected)
                    {
                        Common.Log(__moduleName, "Successfully Reconnected to NetworkFloating", SeverityLevel.Info);
                    }
                    else
                    {
                      Common.Log(__moduleName, "Failed to Reconnect to un-needed NetworkFloating License", SeverityLevel.Warning);
                    }
                    if (!string.IsNullOrWhiteSpace(results))
                    {
                        Common.Log(__moduleName, "NetworkFloating Result : " + results, SeverityLevel.Info);
                    }
                }
                result.IsStillValid = success;
                // StatusMessage keeps whatever text the acquire call or the reconnect dialog left
                // in results. It can be empty.
                result.StatusMessage = results;
            }
            else if (this.JODJJOCOLKOBEIPAFNIDDBPFELPONIGDIFGJ == LicenseType.CloudShared &&
                this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF != null &&
                !this.CAKNKHNEECPJMGFPHJKPPELGIAMILKJGOFHF.IsBorrowed)
            {
                Common.Log(__moduleName, "Attempting to obtain CloudShared License", SeverityLevel.Info);
                // This asks the cloud service directly on every call, even when a license is
                // already held. It uses the product code, the version and the stored value passed
                // as the third argument.
                CloudSharedStillValidResult stillValidResult = PACGJHBILLBIEKNFFNIPDNFKOPNLBDIKAOOP.IsLicenseStillValid(this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetProductCode(), this.BCNLOOBDLINBBBMFOLKACONBCNNPCIABPEGA.GetVersion(), this.JKIJOHBPHKAOFIGIMEDHIAGHHHEIMFGOAAOD);

                bool success = stillValidResult.GetIsStillValid();
                string results = stillValidResult.GetStatusMessage();

                if (success)
                {
                    Common.Log(__moduleName, "Successfully Reconnected to CloudShared", SeverityLevel.Info);
                }
                else
                {
                    Common.Log(__moduleName, "Failed to Reconnect to CloudShared", SeverityLevel.Warning);
                }

                if (!string.IsNullOrWhiteSpace(results))
                {
                    Common.Log(__moduleName, "CloudShared Result : " + results, SeverityLevel.Info);
                }

                if (!success && showReconnectDialogIfLicenseLost)
                {
                    Common.Log(__moduleName, "Attempting to Reconnect to CloudShared License", SeverityLevel.Info);
                    // The server status is cleared so that only the dialog's text is reported. If
                    // the dialog writes nothing, StatusMessage ends up empty.
                    results = string.Empty;
                    // success is passed by reference and is overwritten by the dialog's outcome,
                    // so a successful reconnect turns the result valid.
                    ShowCloudSharedReconnectDialog(ref results, ref success);
                    if (success)
                    {
                        Common.Log(__moduleName, "Successfully Reconnected to CloudShared", SeverityLevel.Info);
                    }
                    else
                    {
                        Common.Log(__moduleName, "Failed to Reconnect to CloudShared License", SeverityLevel.Warning);
                    }
                    if (!string.IsNullOrWhiteSpace(results))
                    {
                        Common.Log(__moduleName, "CloudShared Result : " + results, SeverityLevel.Info);
                    }
                }
                result.IsStillValid = success;
                result.StatusMessage = results;
            }

            Common.Log(__moduleName, "Returning result:" + Environment.NewLine + result.ToString(), SeverityLevel.Info);
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal LicenseType SettingsCheckedOut()
        {
            // Unknown is returned when no checked-out settings exist, so callers never get a
            // null-related exception from this method.
            LicenseType ret = LicenseType.Unknown;
            if (this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM != null)
            {
                ret = this.FLAFCODLGIBPHIAOEKJAJHGOBLADAOCCCEIM.LicenseType;
            }
            return ret;
        }
    }
}
