/*
 * Runs a Windows Forms dialog where the operator picks between two license types held by a
 * LicenseManager: a network floating license tied to a server path typed into a text box, and the
 * option behind m_rbTrialLicense, which the OK handler turns into a CloudShared switch. It also
 * shows the raw license file text. The constructor stops floating heartbeats, loads the file,
 * seeds the radio buttons from SwitchToLicenseType or the active type, and then hides controls for
 * license kinds the protected resource does not offer.
 * AssociateFormControlWithEnumeratedLicenseType recomputes which buttons are enabled or visible,
 * and it runs after path edits, lock/unlock clicks, the OK click, and radio changes that pass
 * ConfirmSwitchingAwayFromTrialLicense. The InitialFormLoad flag keeps the radio handlers quiet
 * while code sets Checked itself. On close, heartbeats restart only when the dialog stopped them
 * and the floating license is still valid and not locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Dialog to allow the user to change the license type
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    ///
    internal class frmChangeLicenseType : System.Windows.Forms.Form
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="frmChangeLicenseType" /> class.
        /// </summary>
        /// <param name="e"></param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public frmChangeLicenseType(LicenseManager e)
        {
            // InitialFormLoad must be true before any control is touched, so that the
            // CheckedChanged handlers ignore the selections the constructor makes.
            InitialFormLoad = true;
            sFile = string.Empty;
            sLink = string.Empty;

            // The manager is checked before any member access, because every step below reads it.
            if (e == null)
            {
                throw new ArgumentNullException(TELBEZO.Resources.SR.GetString("LicenseManagerCannotBeNull"));
            }

            // IntPtr.Size is 4 only in a 32-bit process.
            // AssociateFormControlWithEnumeratedLicenseType uses this flag to disable and uncheck
            // every network floating control.
            this.m_Is32BitOperatingSystem = (IntPtr.Size == 4);

            this.m_LicenseManager = e;
            // This records that a floating license's heartbeats were already off before the dialog
            // opened, so OnChangeLicenseTypeFormClosed does not start heartbeats that this dialog
            // did not stop. The field is only ever set to true here.
            if (this.m_LicenseManager.LicenseTypeAcquired == TELBEZO.Licensing.Client.LicenseType.NetworkFloating && (m_LicenseManager.HeartbeatsAreRunning == false))
            {
                m_WasNetworkFloatingLicensingHeartbeatsAlreadyStopped = true;
            }
            // Heartbeats are stopped unconditionally while the dialog is open. Only the FormClosed
            // handler may restart them.
            this.m_LicenseManager.StopNetworkFloatingLicensingHeartbeats();

            //
            // Required for Windows Forms designer support
            //
            this.InitializeComponent();

            // InitialFormLoad stays true through the seeding and the availability checks below, so
            // the radio handlers do not prompt the user while the form is being built.
            this.InitialFormLoad = true;
            // The license text is loaded before any control state is computed.
            this.OpenLicenseFile();

            // The remaining trial days are read once here and used only for the fallback selection
            // when no license type is active.
            Int32 intNumberOfTrialDaysLeft = (Int32)this.m_LicenseManager.NumberOfTrialDaysRemaining;

            // Assigning a different text raises TextChanged. Because InitialFormLoad is true, that
            // handler leaves bIsDirty alone, but it still runs
            // AssociateFormControlWithEnumeratedLicenseType.
            this.m_tbNetworkFloatingLicensingUNCPath.Text = m_LicenseManager.Settings.LicenseServerPaths;
            this.sFile = this.m_tbNetworkFloatingLicensingUNCPath.Text;
            // sLink is the target opened by the Unlock Full Use button. An empty or blank link
            // keeps that button hidden.
            sLink = this.m_LicenseManager.ProtectedResource.GetUnlockFullUseLink();
            // This first state pass runs before the defaults below exist, so it reads whatever the
            // radios hold at this point.
            this.AssociateFormControlWithEnumeratedLicenseType();

            //We need this construct (below) since this form will likely
            //be invoked when the operator is attempting to invoke a (likely newly installed)
            //product. In this case, the form would otherwise be opened to a state where
            //no license type was selected.
            if (this.m_LicenseManager.SwitchToLicenseType == default(TELBEZO.Licensing.Client.LicenseType))
            {
                //No license was chosen
                if (m_LicenseManager.GetActiveLicenseType() == TELBEZO.Licensing.Client.LicenseType.NetworkFloating)
                {
                    // With no switch target recorded, the selection follows the active license
                    // type. CloudShared selects the same radio as Trial, because that radio is
                    // what OnOKButtonClick maps to CloudShared.
                    this.m_rbUseNetworkFloatingLicensing.Checked = true;
                }
                else if (m_LicenseManager.GetActiveLicenseType() == TELBEZO.Licensing.Client.LicenseType.Trial)
                {
                    this.m_rbTrialLicense.Checked = true;
                }
                else if (m_LicenseManager.GetActiveLicenseType() == TELBEZO.Licensing.Client.LicenseType.CloudShared)
                {
                    this.m_rbTrialLicense.Checked = true;
                }
                else
                {
                    // In the fallback case, any remaining trial days select the trial radio. With
                    // 0 or fewer days, for example NumberOfTrialDaysRemaining = 0, both radios
                    // stay unchecked and OK is disabled.
                    if (intNumberOfTrialDaysLeft > 0)
                    {
                        this.m_rbTrialLicense.Checked = true;
                    }
                    else
                    {
                        this.m_rbTrialLicense.Checked = false;
                        this.m_rbUseNetworkFloatingLicensing.Checked = false;
                        this.m_btnOK.Enabled = false;
                    }
                }
            }
            else if (m_LicenseManager.SwitchToLicenseType == TELBEZO.Licensing.Client.LicenseType.NetworkFloating)
            {
                // An explicit switch target wins over the active type. Floating and CloudShared
                // hide Unlock Full Use, while Trial shows it. Later state passes can still change
                // this visibility.
                this.m_rbUseNetworkFloatingLicensing.Checked = true;
                this.m_btnUnlockFullUse.Visible = false;
            }
            else if (m_LicenseManager.SwitchToLicenseType == TELBEZO.Licensing.Client.LicenseType.Trial)
            {
                this.m_rbTrialLicense.Checked = true;
                this.m_btnUnlockFullUse.Visible = true;
            }
            else if (m_LicenseManager.SwitchToLicenseType == TELBEZO.Licensing.Client.LicenseType.CloudShared)
            {
                this.m_rbTrialLicense.Checked = true;
                this.m_btnUnlockFullUse.Visible = false;
            }

            // The internet, login and feature-count restrictions are applied on top of the
            // selection just made.
            this.EnableDisableControlsBasedOnGivenLicenseManager();

            // The floating lock/unlock button is usable only when the floating radio is checked
            // and the server path is not blank.
            if (!this.m_rbUseNetworkFloatingLicensing.Checked || string.IsNullOrEmpty(this.m_tbNetworkFloatingLicensingUNCPath.Text) || string.IsNullOrEmpty(this.m_tbNetworkFloatingLicensingUNCPath.Text.Trim()))
            {
                this.m_btnNetworkFloatingLicense.Enabled = false;
            }
            // The shared lock/unlock button is usable only while its radio is checked.
            if (!this.m_rbTrialLicense.Checked)
            {
                this.m_btnTrialLicenseUnlockFullUse.Enabled = false;
            }

            //Network floating licensing is not available for this product
            if (this.m_LicenseManager.ProtectedResource.IsNetworkFloatingLicensingAvailable() == false)
            {
                // When the resource offers no floating licensing, every floating control is
                // hidden. The radio is also unchecked, so OK cannot pick NetworkFloating.
                m_rbUseNetworkFloatingLicensing.Visible = false;
                m_lblNetworkFloatingLicensingWarning.Visible = false;
                m_lblNetworkFloatingLicensingUNCPath.Visible = false;
                m_tbNetworkFloatingLicensingUNCPath.Visible = false;
                m_btnNetworkFloatingLicense.Visible = false;
                m_rbUseNetworkFloatingLicensing.Checked = false;
            }

            // The shared radio is hidden only when neither cloud shared nor shared trial licensing
            // is offered.
            if (!m_LicenseManager.ProtectedResource.IsCloudSharedLicensingAvailable() && !m_LicenseManager.ProtectedResource.IsSharedTrialLicensingAvailable())
            {
                this.m_rbTrialLicense.Visible = false;
                this.m_btnTrialLicenseUnlockFullUse.Visible = false;
                this.m_tbTotalLicenseCount.Visible = false;
            }

            // From here on, radio changes go through the CheckedChanged handlers. The
            // single-option selections below therefore get the confirmation check and a state
            // recompute.
            this.InitialFormLoad = false;
            //When only one license type is available, select it
            if (!m_LicenseManager.ProtectedResource.IsSharedTrialLicensingAvailable() && !m_LicenseManager.ProtectedResource.IsIndividualLicensingAvailable()
                && !m_LicenseManager.ProtectedResource.IsCloudSharedLicensingAvailable())
            {
                // Each block selects the one option left when the other three kinds are
                // unavailable. Only floating checks the floating radio. Only shared trial, or only
                // cloud shared, checks the trial radio.
                this.m_rbUseNetworkFloatingLicensing.Checked = true;
            }
            if (!m_LicenseManager.ProtectedResource.IsIndividualLicensingAvailable() && !m_LicenseManager.ProtectedResource.IsNetworkFloatingLicensingAvailable()
                && !m_LicenseManager.ProtectedResource.IsCloudSharedLicensingAvailable())
            {
                this.m_rbTrialLicense.Checked = true;
            }
            if (!m_LicenseManager.ProtectedResource.IsSharedTrialLicensingAvailable() && !m_LicenseManager.ProtectedResource.IsIndividualLicensingAvailable()
                && !m_LicenseManager.ProtectedResource.IsNetworkFloatingLicensingAvailable())
            {
                this.m_rbTrialLicense.Checked = true;
            }

            // The dialog starts with no pending path edit, whatever the handlers above did.
            this.bIsDirty = false;
        }

        /// <summary>
        /// Enables or disables controls based on what the license manager reports.
        /// </summary>
        private void EnableDisableControlsBasedOnGivenLicenseManager()
        {
            // With no protected resource, none of these restrictions apply.
            if (this.m_LicenseManager.ProtectedResource != null)
            {
                // Without internet access, every control in the group box is disabled. The warning
                // label lives in the same group, so the loop disables it too, and it must be
                // re-enabled afterwards. OK is turned off.
                if (!this.m_LicenseManager.ProtectedResource.CheckForInternetAccess())
                {
                    foreach (Control ctrl in m_gbChooseLicenseType.Controls)
                    {
                        ctrl.Enabled = false;
                    }
                    m_lblWarningNoInternetConnectionExits.Enabled = true;
                    m_lblWarningNoInternetConnectionExits.Visible = true;
                    m_btnOK.Enabled = false;
                    m_btnUnlockFullUse.Visible = false;
                }

                // A failed device-flow OAuth login disables both lock/unlock buttons, while the
                // radios stay usable.
                if (!this.m_LicenseManager.ProtectedResource.LogInResultBasedOnDeviceFlowOAuthMethodSuccessful())
                {
                    m_btnNetworkFloatingLicense.Enabled = false;
                    m_btnTrialLicenseUnlockFullUse.Enabled = false;
                }

                // This runs at the end of every state pass, so hiding Unlock Full Use here
                // overrides any earlier decision to show it.
                if (!this.m_LicenseManager.ProtectedResource.IsOnlySharedLicensingFeatureCountExists())
                {
                    m_btnUnlockFullUse.Visible = false;
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the network floating license.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNetworkFloatingLicenseButtonClick(object sender, System.EventArgs e)
        {
            // The button toggles the lock: a locked floating license is unlocked, otherwise one is
            // locked. The file is then reloaded and the state recomputed, because the button text
            // and the enabled flags depend on the lock state. If the call throws, the error is
            // shown and the refresh is skipped.
            try
            {
                if (this.m_LicenseManager.IsNetworkFloatingLicenseLocked)
                {
                    this.m_LicenseManager.UnlockNetworkFloatingLicense(true);
                }
                else
                {
                    this.m_LicenseManager.LockNetworkFloatingLicense(0, true, this);
                }
                this.OpenLicenseFile();
                this.AssociateFormControlWithEnumeratedLicenseType();
            }
            catch (Exception ex)
            {
                ShowExceptions.Show(m_LicenseManager, ex, this);
            }
        }

        /// <summary>
        /// Reads the license file and shows it.
        /// </summary>
        private void OpenLicenseFile()
        {
            // File monitoring is switched off while the manager reads the file, then set back to
            // true in finally, even when the read throws.
            string s = string.Empty;
            try
            {
                this.m_LicenseManager.IsLicenseFileMonitoringEnabled = false;
                s = this.m_LicenseManager.ReadLicenseFile(true);
            }
            catch (Exception ex)
            {
                // On failure, the text box shows the localized prefix followed by the exception
                // message instead of the file.
                s = TELBEZO.Resources.SR.GetString("FailedToReadLicenseFile") + ex.Message;
            }
            finally
            {
                this.m_LicenseManager.IsLicenseFileMonitoringEnabled = true;
            }

            this.m_tbLicenseFile.Text = s;
        }

        /// <summary>
        /// Sets the state of the form controls based on the license type.
        /// </summary>
        private void AssociateFormControlWithEnumeratedLicenseType()
        {
            // Every decision is collected in these local flags and applied near the end, so later
            // checks can override earlier ones.
            bool bEnableNetworkFloatingPath = false;
            bool bEnableNetworkFloatingLicenseButton = false;
            bool bEnableCloudSharedLicenseButton = false;
            bool bEnableOKButton = false;
            bool bShowUnlockFullUseButton = false;
            CachedLicenseStatus oCachedData = null;

            // Unlock Full Use starts visible when the acquired type is Trial or nothing has been
            // acquired. Later steps can turn it on or off again.
            if ((this.m_LicenseManager.LicenseTypeAcquired == LicenseType.Trial) || (this.m_LicenseManager.LicenseTypeAcquired == default(LicenseType)))
            {
                bShowUnlockFullUseButton = true;
            }
            // While the floating license is locked, the floating button reads ObtainLicense and
            // Unlock Full Use is dropped. Otherwise the button reads LockLicense.
            if (this.m_rbUseNetworkFloatingLicensing.Checked)
            {
                if (this.m_LicenseManager.IsNetworkFloatingLicenseLocked)
                {
                    this.m_btnNetworkFloatingLicense.Text = TELBEZO.Resources.SR.GetString("ObtainLicense");
                    bShowUnlockFullUseButton = false;
                }
                else
                {
                    this.m_btnNetworkFloatingLicense.Text = TELBEZO.Resources.SR.GetString("LockLicense");
                }
            }

            if (this.m_LicenseManager.ProtectedResource != null)
            {
                // Without internet access, only OK is changed before returning. The path box, the
                // lock buttons and the Unlock Full Use visibility keep their previous state.
                if (!this.m_LicenseManager.ProtectedResource.CheckForInternetAccess())
                {
                    this.m_btnOK.Enabled = false;
                    return;
                }
                // Cached status is loaded only when the cache file exists. Otherwise oCachedData
                // stays null, and the trial checks below treat that as "no cache".
                if (CachedLicenseStatus.CacheFileExists(this.m_LicenseManager.ProtectedResource.GetProductLicenseCacheFileName()))
                {
                    oCachedData = CachedLicenseStatus.FromCacheFile(this.m_LicenseManager.ProtectedResource.GetProductLicenseCacheFileName());
                }
            }

            // A non-default switch target overrides the active type. For example, an active Trial
            // with SwitchToLicenseType NetworkFloating is treated as NetworkFloating from here on.
            LicenseType enumeratedLicense = this.m_LicenseManager.GetActiveLicenseType();
            if (this.m_LicenseManager.SwitchToLicenseType != default(LicenseType))
            {
                enumeratedLicense = m_LicenseManager.SwitchToLicenseType;
            }

            //Set initial state based on what is specified in the license file
            switch (enumeratedLicense)
            {
                // For a known type, the first load checks the matching radio. Later passes enable
                // OK only when the user has moved to the other radio. Unknown always enables OK.
                case LicenseType.Unknown:
                    {
                        if (InitialFormLoad)
                        {
                            this.m_rbTrialLicense.Checked = true;
                        }
                        bEnableOKButton = true;
                    }
                    break;
                case LicenseType.NetworkFloating:
                    {
                        if (InitialFormLoad)
                        {
                            m_rbUseNetworkFloatingLicensing.Checked = true;
                        }
                        else if (m_rbUseNetworkFloatingLicensing.Checked == false)
                        {
                            bEnableOKButton = true;
                        }
                    }
                    break;
                case LicenseType.Trial:
                    {
                        if (InitialFormLoad)
                        {
                            this.m_rbTrialLicense.Checked = true;
                        }
                        else if (this.m_rbTrialLicense.Checked == false)
                        {
                            bEnableOKButton = true;
                        }

                        bShowUnlockFullUseButton = true;
                    }
                    break;
                case LicenseType.CloudShared:
                    {
                        // CloudShared keeps the trial radio checked on first load and otherwise
                        // leaves it as the user set it. The shared button reads LockLicense with
                        // no usage data for the product. When usage data exists it reads
                        // ObtainLicense and Unlock Full Use is hidden.
                        this.m_rbTrialLicense.Checked = InitialFormLoad || m_rbTrialLicense.Checked;
                        if (!InitialFormLoad && this.m_rbTrialLicense.Checked == false)
                        {
                            bEnableOKButton = true;
                        }
                        m_btnTrialLicenseUnlockFullUse.Text = TELBEZO.Resources.SR.GetString("LockLicense");
                        if (CloudSharedLicensingManager.GetInstance().GetLicenseDataUsage(m_LicenseManager.ProtectedResource.GetProtectedResourceProductName()) != null)
                        {
                            m_btnTrialLicenseUnlockFullUse.Text = TELBEZO.Resources.SR.GetString("ObtainLicense");
                            bShowUnlockFullUseButton = false;
                        }
                    }
                    break;
                default:
                    // Any other type shows a LicenseNotFoundException dialog with the resource
                    // details. The flags stay at their defaults, so only the radio blocks below
                    // can enable OK.
                    ExceptionDialog.ShowMessageDialog(new LicenseNotFoundException(string.Format(TELBEZO.Resources.SR.GetString("LicenseTypeIsUnknown"), enumeratedLicense.ToString())), m_LicenseManager.ProtectedResourceLicenseFileName, m_LicenseManager.ProtectedResourceProductName, m_LicenseManager.ProtectedResourceAssemblyName, m_LicenseManager.ProtectedResourceAssemblyFullName, m_LicenseManager.ProtectedResourceRuntimeModuleName, m_LicenseManager.ProtectedResourceVersion);
                    break;
            }

            //We set the controls on the form based on which Radio Buttons are checked at the time. The radio
            //buttons would present themselve checked if the user had made a previous selection. Otherwise,
            //they would be unchecked to start with.

            if (m_rbUseNetworkFloatingLicensing.Checked)
            {
                // With floating checked, the path box is enabled. OK is enabled when the current
                // type differs or the path is dirty. The lock button is enabled only when OK is
                // not. For example, an active floating license with an unchanged path gives OK
                // disabled and the lock button enabled.
                bEnableNetworkFloatingPath = true;
                if (enumeratedLicense != LicenseType.NetworkFloating)
                {
                    // Setting the button directly here is temporary, because the value of
                    // bEnableOKButton is written to it further down.
                    m_btnOK.Enabled = true;
                    bEnableOKButton = true;
                }

                if (this.bIsDirty)
                {
                    bEnableOKButton = true;
                }

                if (bEnableOKButton == false)
                {
                    bEnableNetworkFloatingLicenseButton = true;
                }
            }
            if (this.m_rbTrialLicense.Checked)
            {
                // With the trial radio checked, OK is enabled unless the current type is already
                // CloudShared or Trial. The shared lock button needs OK to be off, and it stays
                // off for trial data, whether that data came from another machine or from the
                // local cache.
                if (enumeratedLicense != LicenseType.CloudShared && enumeratedLicense != LicenseType.Trial)
                {
                    m_btnOK.Enabled = true;
                    bEnableOKButton = true;
                }

                if (bEnableOKButton == false)
                {
                    bEnableCloudSharedLicenseButton = true;
                }
                if (this.m_LicenseManager.OtherMachineActiveCachedLicenseData != null && this.m_LicenseManager.OtherMachineActiveCachedLicenseData.IsTrialLicense)
                {
                    //On this machine, we are procesing the shared trial license issued from another
                    //machine. User does not get an option to convert the trial license,
                    //so we need to disable the button.
                    bEnableCloudSharedLicenseButton = false;
                }
                else if (oCachedData != null && oCachedData.IsTrial)
                {
                    // A trial entry in the local cache also blocks the shared lock button.
                    bEnableCloudSharedLicenseButton = false;
                }

                // A local non-trial cache, with no data from another machine, hides Unlock Full
                // Use.
                if (this.m_LicenseManager.OtherMachineActiveCachedLicenseData == null && (oCachedData != null && oCachedData.IsTrial == false))
                {
                    //We are processing a non trial license here.
                    bShowUnlockFullUseButton = false;
                }
            }

            // A failed login disables the floating lock button even when the steps above enabled
            // it.
            if (this.m_LicenseManager.ProtectedResource != null && !this.m_LicenseManager.ProtectedResource.LogInResultBasedOnDeviceFlowOAuthMethodSuccessful())
            {
                bEnableNetworkFloatingLicenseButton = false;
            }
            this.m_btnNetworkFloatingLicense.Enabled = bEnableNetworkFloatingLicenseButton;
            // The flag only takes effect here, after both radio blocks and the login check have
            // had their say.
            this.m_btnTrialLicenseUnlockFullUse.Enabled = bEnableCloudSharedLicenseButton;

            // Internet access is checked again here, so an offline state always leaves OK
            // disabled.
            if (!this.m_LicenseManager.ProtectedResource.CheckForInternetAccess())
            {
                bEnableOKButton = false;
            }
            this.m_btnOK.Enabled = bEnableOKButton;

            this.m_lblNetworkFloatingLicensingUNCPath.Enabled = bEnableNetworkFloatingPath;
            this.m_tbNetworkFloatingLicensingUNCPath.Enabled = bEnableNetworkFloatingPath;

            // In a 32-bit process, the floating option is disabled and unchecked. Unchecking
            // raises CheckedChanged, but that handler acts only on a newly checked radio.
            if (this.m_Is32BitOperatingSystem)
            {
                this.m_rbUseNetworkFloatingLicensing.Enabled = false;
                this.m_rbUseNetworkFloatingLicensing.Checked = false;
                this.m_lblNetworkFloatingLicensingWarning.Enabled = false;
                this.m_lblNetworkFloatingLicensingUNCPath.Enabled = false;
                this.m_tbNetworkFloatingLicensingUNCPath.Enabled = false;
                this.m_btnNetworkFloatingLicense.Enabled = false;
            }

            // With both radios disabled, there is nothing to switch to, so OK is forced off.
            if (!this.m_rbUseNetworkFloatingLicensing.Enabled && !this.m_rbTrialLicense.Enabled) //This is so if the previous determination dimmed out the radio buttons
            {
                this.m_btnOK.Enabled = false; //the OK button is also disabled.
            }

            // A trial cache turns Unlock Full Use on. The four checks that follow can each turn it
            // off, and because they come after, they win: shared trial unavailable, an OAuth type
            // other than the shared trial flow, the feature-count check failing, or a blank link.
            if (oCachedData != null && oCachedData.IsTrial)
            {
                bShowUnlockFullUseButton = true;
            }

            if (!m_LicenseManager.ProtectedResource.IsSharedTrialLicensingAvailable())
            {
                bShowUnlockFullUseButton = false;
            }

            if (!m_LicenseManager.ProtectedResource.IsProtectedResourceOAuthTypeSharedTrialFlow())
            {
                bShowUnlockFullUseButton = false;
            }

            if (!m_LicenseManager.ProtectedResource.IsOnlySharedLicensingFeatureCountExists())
            {
                bShowUnlockFullUseButton = false;
            }

            if (string.IsNullOrEmpty(sLink) || string.IsNullOrEmpty(sLink.Trim()) )
            {
                bShowUnlockFullUseButton = false;
            }

            m_btnUnlockFullUse.Visible = bShowUnlockFullUseButton;

            // This call runs last so that the internet, login and feature-count rules override
            // everything computed above.
            EnableDisableControlsBasedOnGivenLicenseManager();
        }

        /// <summary>
        /// Handle the user changing the NetworkFloating Radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void OnNetworkFloatingRadioBtnCheckedChanged(object sender, System.EventArgs e)
        {
            //If it's checked--do whatever needs to be done, otherwise ignore it
            if (this.m_rbUseNetworkFloatingLicensing.Checked == true && this.InitialFormLoad == false)
            {


                // The handler acts only when the radio becomes checked after load. The state is
                // recomputed only if switching is allowed, and focus then moves to the path box
                // for typing. A refusal re-checks the previous radio inside
                // ConfirmSwitchingAwayFromTrialLicense.
                if (this.ConfirmSwitchingAwayFromTrialLicense())
                {
                    this.AssociateFormControlWithEnumeratedLicenseType();
                    this.m_tbNetworkFloatingLicensingUNCPath.Focus();
                }
                
            }

        }

        /// <summary>
        /// Handles the event of the user changing the check-state on the trial license radio button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void OnTrialLicenseRadioBtnCheckChanged(object sender, System.EventArgs e)
        {
            // Because && short-circuits, the confirmation runs only after load and only for the
            // radio that became checked.
            if (this.InitialFormLoad == false && m_rbTrialLicense.Checked == true && this.ConfirmSwitchingAwayFromTrialLicense())
            {
                this.AssociateFormControlWithEnumeratedLicenseType();
            }
        }


        /// <summary>
        /// Remove all characters from the string that should not be included when attempting to
        /// validate a license server machine name
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string FilterOutCharsSpecifiedInExcludedDelimiterSet(string s)
        {
            // The listed delimiter characters are removed one at a time. For example,
            // @"\\srv01\share" becomes "srv01share". A null input would throw at Replace.
            string cExceptionSet = "'\",;:./\\";

            for (Int32 j = 0; j < cExceptionSet.Length; j++)
            {
                char cTemp = cExceptionSet[j];
                s = s.Replace(cTemp.ToString(), "");
            }

            return s;
        }

        /// <summary>
        /// Handle the event of the OK button being clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOKButtonClick(object sender, System.EventArgs e)
        {
            // Unknown is what gets requested when neither radio is checked.
            LicenseType enumSwitchToLicenseType = LicenseType.Unknown;

            if (this.m_rbUseNetworkFloatingLicensing.Checked == true)
            {
                // A blank path stops the floating switch with a message before anything is
                // changed.
                if (string.IsNullOrEmpty(this.m_tbNetworkFloatingLicensingUNCPath.Text) || string.IsNullOrEmpty(this.m_tbNetworkFloatingLicensingUNCPath.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show(TELBEZO.Resources.SR.GetString("YouMustSpecifyTheLicensingServerMachineName") + Environment.NewLine + Environment.NewLine + TELBEZO.Resources.SR.GetString("PleaseContactYourSystemAdministratorIfYouNeedHelpWithThis"), TELBEZO.Resources.SR.GetString("MachineName"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // The cleaned host name is written back, which raises TextChanged and recomputes
                // bIsDirty. The caret moves to the end. Refresh and DoEvents draw the new text
                // before the blocking switch call.
                string strNetworkLicensingServerHostName = FilterOutCharsSpecifiedInExcludedDelimiterSet(this.m_tbNetworkFloatingLicensingUNCPath.Text.Trim());

                this.m_tbNetworkFloatingLicensingUNCPath.Text = strNetworkLicensingServerHostName;
                this.m_tbNetworkFloatingLicensingUNCPath.SelectionStart = strNetworkLicensingServerHostName.Length;
                this.Refresh();
                System.Windows.Forms.Application.DoEvents();
                enumSwitchToLicenseType = LicenseType.NetworkFloating;
            }
            else if (m_rbTrialLicense.Checked == true)
            {
                // The trial radio requests a CloudShared license.
                enumSwitchToLicenseType = LicenseType.CloudShared;
            }

            LicenseType enumLicenseType = LicenseType.Unknown;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Cursor.Show();

                // The path text is passed whatever type is requested. If the returned type matches
                // the request, the dirty flag is cleared and the state recomputed. Either way, OK
                // is then disabled and the success message shown, as long as nothing threw.
                enumLicenseType = this.m_LicenseManager.SwitchLicenseType(enumSwitchToLicenseType, m_tbNetworkFloatingLicensingUNCPath.Text);
                //If license type was obtained lets prevent not so experienced users from clicking button
                //and shooting themselve in the foot.
                if (enumSwitchToLicenseType == enumLicenseType)
                {
                    bIsDirty = false;
                    this.AssociateFormControlWithEnumeratedLicenseType();
                }
                m_btnOK.Enabled = false;

                System.Windows.Forms.MessageBox.Show(TELBEZO.Resources.SR.GetString("LicenseSucessfullySwitched"), TELBEZO.Resources.SR.GetString("LicenseSucessfullySwitchedTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // After an error, the radio matching the acquired type is re-checked. Because
                // InitialFormLoad is false, that can run the confirmation and the state recompute
                // through the CheckedChanged handlers.
                ShowExceptions.Show(m_LicenseManager, ex, this);

                //Place the radio button back the way it was before.
                if (m_LicenseManager.LicenseTypeAcquired == LicenseType.NetworkFloating)
                {
                    m_rbUseNetworkFloatingLicensing.Checked = true;
                }
                else
                {
                    m_rbTrialLicense.Checked = true;
                }

                m_btnCancel.Focus();
            }
            finally
            {
                // Monitoring is set on and the cursor restored whether the switch succeeded or
                // failed.
                m_LicenseManager.IsLicenseFileMonitoringEnabled = true;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Cursor.Show();
            }

            // The state pass and file reload run after both outcomes, so the form reflects what
            // the manager now holds.
            this.AssociateFormControlWithEnumeratedLicenseType();
            this.OpenLicenseFile();
        }

        /// <summary>
        /// Handle the event of the Dialog being closed and atempt to restart
        /// the network floating licensing heartbeats if earlier a network floating license
        /// was issued.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <Returns></Returns>
        private void OnChangeLicenseTypeFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Heartbeats restart only if all of these hold: the switch target is floating, the
            // license is not locked, it is valid, and the heartbeats were running when the dialog
            // opened.
            if (this.m_LicenseManager != null && this.m_LicenseManager.SwitchToLicenseType == TELBEZO.Licensing.Client.LicenseType.NetworkFloating)
            {
                if (!m_LicenseManager.IsNetworkFloatingLicenseLocked)
                {
                    if (m_LicenseManager.IsNetworkFloatingLicenseValid)
                    {
                        if (m_WasNetworkFloatingLicensingHeartbeatsAlreadyStopped == false)
                        {
                            this.m_LicenseManager.StartNetworkFloatingLicensingHeartbeats();
                        }
                    }
                }
            }
            // The dialog drops its manager reference once it has closed.
            this.m_LicenseManager = null;
        }

        /// <summary>
        /// Handles the event of the form that gets shown for the first time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <Returns></Returns>
        private void Dialog_OnShown(object sender, System.EventArgs e)
        {
            //Workaround.
            TopMost = true;
            // Turning TopMost on and then off brings the dialog to the front once and then
            // restores normal stacking.
            TopMost = false;

            // An expired trial, meaning 0 or fewer days left, gets a warning when the dialog first
            // appears.
            if (this.m_LicenseManager.CurrentLicenseType == LicenseType.Trial && this.m_LicenseManager.NumberOfTrialDaysRemaining <= 0)
            {
                System.Windows.Forms.MessageBox.Show(TELBEZO.Resources.SR.GetString("TrialPeriodNoLongerValidWillStopRunning"), TELBEZO.Resources.SR.GetString("TrialTimeExpired"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

        }

        private void OnCancelButtonClick(object sender, System.EventArgs e)
        {
            // Closing raises FormClosed, which is where the heartbeat restore happens.
            this.Close();
        }

        /// <summary>
        /// Marks the dialog dirty when the license server path differs from the configured one.
        /// </summary>
        private void OnNetworkFloatingLicensingUNCPathTextChanged(object sender, System.EventArgs e)
        {
            // After load, each character the delimiter filter would remove is dropped, and the
            // result is compared case-insensitively with the configured server path. For example,
            // configured "SRV01" against typed "srv01." gives "srv01", so the path is not dirty.
            // The state pass below runs even during load.
            if (!InitialFormLoad)
            {
                string sText = new string((from n in this.m_tbNetworkFloatingLicensingUNCPath.Text.Trim()
                                           where FilterOutCharsSpecifiedInExcludedDelimiterSet(n.ToString()).Length != 0
                                           select n).ToArray());

                if (sText.ToUpperInvariant() != this.m_LicenseManager.Settings.LicenseServerPaths.Trim().ToUpperInvariant())
                {
                    bIsDirty = true;
                }
                else
                {
                    bIsDirty = false;
                }
            }
            AssociateFormControlWithEnumeratedLicenseType();
        }

        private void OnVisitLinkBtnClicked(object sender, EventArgs e)
        {
            try
            {
                // The link is handed to the shell, and any failure is shown through
                // ShowExceptions.
                System.Diagnostics.Process.Start(this.sLink);
            }
            catch(Exception ex)
            {
                ShowExceptions.Show(m_LicenseManager, ex, this);
            }
        }

        /// <summary>
        /// Switches the license type when the user presses Enter in the license server path.
        /// </summary>
        private void OnNetworkFloatingLicensingUNCPathKeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the path box acts like OK only while OK is enabled. The null EventArgs is
            // not read by OnOKButtonClick.
            if (e.KeyCode == Keys.Return && this.m_btnOK.Enabled)
            {
                this.OnOKButtonClick(this, null);
            }
        }

        /// <summary>
        /// Locks or unlocks the cloud shared license and reloads the license file.
        /// </summary>
        private void OnCloudSharedLicenseButtonClick(object sender, EventArgs e)
        {
            // With no usage data for the product, the button locks a cloud shared license.
            // Otherwise it unlocks, recording that an unlock was attempted and whether it
            // succeeded. A missing manager detail also leads to a lock attempt.
            bool bUnlockAttempted = false;
            bool bUnlocked = false;
            try
            {
                if (this.m_LicenseManager != null && this.m_LicenseManager.ProtectedResource != null && this.m_LicenseManager.ProtectedResource.GetProtectedResourceProductName() != null)
                {
                    if (CloudSharedLicensingManager.GetInstance().GetLicenseDataUsage(this.m_LicenseManager.ProtectedResource.GetProtectedResourceProductName()) == null)
                    {
                        this.m_LicenseManager.LockCloudSharedLicense(0, true, this);
                    }
                    else
                    {
                        bUnlockAttempted = true;
                        bUnlocked = this.m_LicenseManager.UnlockCloudSharedLicense(true);
                    }
                }
                else
                {
                    this.m_LicenseManager.LockCloudSharedLicense(0, true, this);
                }

                // The argument is false only when an unlock was attempted and failed. The returned
                // text is not used here, because OpenLicenseFile in finally reads the file again
                // for display.
                this.m_LicenseManager.ReadLicenseFile(!bUnlockAttempted || bUnlocked);
            }
            catch (Exception ex)
            {
                ShowExceptions.Show(m_LicenseManager, ex, this);
            }
            finally
            {
                // The state pass and the display refresh run even when locking or unlocking threw.
                this.AssociateFormControlWithEnumeratedLicenseType();
                this.OpenLicenseFile();
            }
        }

        /// <summary>
        /// Checks whether the license type may be changed. If not, the user is told so
        /// and the previous radio button is checked again.
        /// </summary>
        /// <returns></returns>
        private bool ConfirmSwitchingAwayFromTrialLicense()
        {
            // Switching is refused while a floating license is locked, or while cloud usage data
            // exists for the product. Each refusal shows a message and re-checks the radio that
            // owns the held license.
            bool bRetVal = true;
            bool bOriginalState = InitialFormLoad;
            if (m_LicenseManager.IsNetworkFloatingLicenseLocked)
            {
                bRetVal = false;
                System.Windows.Forms.MessageBox.Show(this, TELBEZO.Resources.SR.GetString("NotAuthorizedToChangeLicenseTypeSharedTrialInformation"), TELBEZO.Resources.SR.GetString("InvalidOperation"), System.Windows.Forms.MessageBoxButtons.OK);
                InitialFormLoad = true;
                // InitialFormLoad is set temporarily so that this re-check, and the other radio
                // being unchecked, do not re-enter the handlers. The caller's value is then
                // restored.
                m_rbUseNetworkFloatingLicensing.Checked = true;
                InitialFormLoad = bOriginalState;
                return bRetVal;
            }
            // Cloud usage data is checked only when no floating license is locked.
            if (CloudSharedLicensingManager.GetInstance().GetLicenseDataUsage(m_LicenseManager.ProtectedResource.GetProtectedResourceProductName()) != null)
            {
                bRetVal = false;
                System.Windows.Forms.MessageBox.Show(this, TELBEZO.Resources.SR.GetString("SharedTrialInformation"), TELBEZO.Resources.SR.GetString("InvalidOperation"), System.Windows.Forms.MessageBoxButtons.OK);
                InitialFormLoad = true;
                m_rbTrialLicense.Checked = true;
                InitialFormLoad = bOriginalState;
                return bRetVal;
            }
            return bRetVal;
        }

        private void OnLicenseKeyServerLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The fixed page opens in the default browser, and failures are shown to the user.
                System.Diagnostics.Process.Start(@"https://www.oracle.com/downloads/licenses/standard-license.html");
            }
            catch (Exception ex)
            {
                ShowExceptions.Show(m_LicenseManager, ex, this);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region System Generated

        /// <summary>
        /// Builds the controls and wires every event handler used above, so the constructor calls
        /// it before touching any control. The two lock buttons start disabled and Unlock Full Use
        /// starts hidden until the state logic changes them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangeLicenseType));
            this.m_gbLicenseFile = new System.Windows.Forms.GroupBox();
            this.m_tbLicenseFile = new System.Windows.Forms.TextBox();
            this.m_gbChooseLicenseType = new System.Windows.Forms.GroupBox();
            this.m_lblLicenseKeyServerLink = new System.Windows.Forms.LinkLabel();
            this.m_lblOr = new System.Windows.Forms.Label();
            this.m_lblNetworkFloatingLicensingUNCPath = new System.Windows.Forms.Label();
            this.m_tbTotalLicenseCount = new System.Windows.Forms.Label();
            this.m_btnTrialLicenseUnlockFullUse = new System.Windows.Forms.Button();
            this.m_rbTrialLicense = new System.Windows.Forms.RadioButton();
            this.m_btnUnlockFullUse = new System.Windows.Forms.Button();
            this.m_lblWarningNoInternetConnectionExits = new System.Windows.Forms.Label();
            this.m_tbNetworkFloatingLicensingUNCPath = new System.Windows.Forms.TextBox();
            this.m_lblNetworkFloatingLicensingWarning = new System.Windows.Forms.Label();
            this.m_btnNetworkFloatingLicense = new System.Windows.Forms.Button();
            this.m_rbUseNetworkFloatingLicensing = new System.Windows.Forms.RadioButton();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_gbLicenseFile.SuspendLayout();
            this.m_gbChooseLicenseType.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbLicenseFile
            // 
            this.m_gbLicenseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_gbLicenseFile.Controls.Add(this.m_tbLicenseFile);
            this.m_gbLicenseFile.Location = new System.Drawing.Point(13, 12);
            this.m_gbLicenseFile.Name = "m_gbLicenseFile";
            this.m_gbLicenseFile.Size = new System.Drawing.Size(611, 130);
            this.m_gbLicenseFile.TabIndex = 2;
            this.m_gbLicenseFile.TabStop = false;
            this.m_gbLicenseFile.Text = "License File";
            // 
            // m_tbLicenseFile
            // 
            this.m_tbLicenseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbLicenseFile.Location = new System.Drawing.Point(7, 20);
            this.m_tbLicenseFile.Multiline = true;
            this.m_tbLicenseFile.Name = "m_tbLicenseFile";
            this.m_tbLicenseFile.ReadOnly = true;
            this.m_tbLicenseFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbLicenseFile.Size = new System.Drawing.Size(584, 104);
            this.m_tbLicenseFile.TabIndex = 0;
            // 
            // m_gbChooseLicenseType
            // 
            this.m_gbChooseLicenseType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_gbChooseLicenseType.Controls.Add(this.m_lblLicenseKeyServerLink);
            this.m_gbChooseLicenseType.Controls.Add(this.m_lblOr);
            this.m_gbChooseLicenseType.Controls.Add(this.m_lblNetworkFloatingLicensingUNCPath);
            this.m_gbChooseLicenseType.Controls.Add(this.m_tbTotalLicenseCount);
            this.m_gbChooseLicenseType.Controls.Add(this.m_btnTrialLicenseUnlockFullUse);
            this.m_gbChooseLicenseType.Controls.Add(this.m_rbTrialLicense);
            this.m_gbChooseLicenseType.Controls.Add(this.m_btnUnlockFullUse);
            this.m_gbChooseLicenseType.Controls.Add(this.m_lblWarningNoInternetConnectionExits);
            this.m_gbChooseLicenseType.Controls.Add(this.m_tbNetworkFloatingLicensingUNCPath);
            this.m_gbChooseLicenseType.Controls.Add(this.m_lblNetworkFloatingLicensingWarning);
            this.m_gbChooseLicenseType.Controls.Add(this.m_btnNetworkFloatingLicense);
            this.m_gbChooseLicenseType.Controls.Add(this.m_rbUseNetworkFloatingLicensing);
            this.m_gbChooseLicenseType.Location = new System.Drawing.Point(13, 149);
            this.m_gbChooseLicenseType.Name = "m_gbChooseLicenseType";
            this.m_gbChooseLicenseType.Size = new System.Drawing.Size(611, 251);
            this.m_gbChooseLicenseType.TabIndex = 3;
            this.m_gbChooseLicenseType.TabStop = false;
            this.m_gbChooseLicenseType.Text = "License Wizard";
            // 
            // m_lblLicenseKeyServerLink
            // 
            this.m_lblLicenseKeyServerLink.AutoSize = true;
            this.m_lblLicenseKeyServerLink.Location = new System.Drawing.Point(328, 112);
            this.m_lblLicenseKeyServerLink.Name = "m_lblLicenseKeyServerLink";
            this.m_lblLicenseKeyServerLink.Size = new System.Drawing.Size(56, 13);
            this.m_lblLicenseKeyServerLink.TabIndex = 6;
            this.m_lblLicenseKeyServerLink.TabStop = true;
            this.m_lblLicenseKeyServerLink.Text = "License key";
            this.m_lblLicenseKeyServerLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLicenseKeyServerLinkClicked);
            // 
            // m_lblOr
            // 
            this.m_lblOr.AutoSize = true;
            this.m_lblOr.Location = new System.Drawing.Point(27, 112);
            this.m_lblOr.Name = "m_lblOr";
            this.m_lblOr.Size = new System.Drawing.Size(298, 13);
            this.m_lblOr.TabIndex = 5;
            this.m_lblOr.Text = "If you do not have a license key, you can purchase one from the";
            // 
            // m_lblNetworkFloatingLicensingUNCPath
            // 
            this.m_lblNetworkFloatingLicensingUNCPath.AutoSize = true;
            this.m_lblNetworkFloatingLicensingUNCPath.Location = new System.Drawing.Point(154, 168);
            this.m_lblNetworkFloatingLicensingUNCPath.Name = "m_lblOfTrialDaysRemaining";
            this.m_lblNetworkFloatingLicensingUNCPath.Size = new System.Drawing.Size(81, 13);
            this.m_lblNetworkFloatingLicensingUNCPath.TabIndex = 8;
            this.m_lblNetworkFloatingLicensingUNCPath.Text = "# Trial day(s)";
            this.m_lblNetworkFloatingLicensingUNCPath.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbTotalLicenseCount
            // 
            this.m_tbTotalLicenseCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_tbTotalLicenseCount.Location = new System.Drawing.Point(27, 63);
            this.m_tbTotalLicenseCount.Name = "m_tbTotalLicenseCount";
            this.m_tbTotalLicenseCount.Size = new System.Drawing.Size(564, 43);
            this.m_tbTotalLicenseCount.TabIndex = 4;
            this.m_tbTotalLicenseCount.Text = resources.GetString("m_tbTotalLicenseCount.Text");
            // 
            // m_btnTrialLicenseUnlockFullUse
            // 
            this.m_btnTrialLicenseUnlockFullUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnTrialLicenseUnlockFullUse.Enabled = false;
            this.m_btnTrialLicenseUnlockFullUse.Location = new System.Drawing.Point(493, 32);
            this.m_btnTrialLicenseUnlockFullUse.Name = "m_btnTrialLicenseUnlockFullUse";
            this.m_btnTrialLicenseUnlockFullUse.Size = new System.Drawing.Size(98, 23);
            this.m_btnTrialLicenseUnlockFullUse.TabIndex = 3;
            this.m_btnTrialLicenseUnlockFullUse.Text = "OK";
            this.m_btnTrialLicenseUnlockFullUse.UseVisualStyleBackColor = true;
            this.m_btnTrialLicenseUnlockFullUse.Click += new System.EventHandler(this.OnCloudSharedLicenseButtonClick);
            // 
            // m_rbTrialLicense
            // 
            this.m_rbTrialLicense.AutoSize = true;
            this.m_rbTrialLicense.Location = new System.Drawing.Point(6, 35);
            this.m_rbTrialLicense.Name = "m_rbUseNetworkFloatingLicensing";
            this.m_rbTrialLicense.Size = new System.Drawing.Size(188, 17);
            this.m_rbTrialLicense.TabIndex = 1;
            this.m_rbTrialLicense.TabStop = true;
            this.m_rbTrialLicense.Text = "Use Institutional Support Licensing";
            this.m_rbTrialLicense.UseVisualStyleBackColor = true;
            this.m_rbTrialLicense.CheckedChanged += new System.EventHandler(this.OnTrialLicenseRadioBtnCheckChanged);
            // 
            // m_btnUnlockFullUse
            // 
            this.m_btnUnlockFullUse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnUnlockFullUse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(68)))), ((int)(((byte)(224)))));
            this.m_btnUnlockFullUse.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.m_btnUnlockFullUse.FlatAppearance.BorderSize = 0;
            this.m_btnUnlockFullUse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnUnlockFullUse.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnUnlockFullUse.ForeColor = System.Drawing.Color.White;
            this.m_btnUnlockFullUse.Location = new System.Drawing.Point(389, 32);
            this.m_btnUnlockFullUse.Name = "m_pnlTrialLicense";
            this.m_btnUnlockFullUse.Size = new System.Drawing.Size(98, 23);
            this.m_btnUnlockFullUse.TabIndex = 2;
            this.m_btnUnlockFullUse.Text = "Unlock Full Use";
            this.m_btnUnlockFullUse.UseVisualStyleBackColor = false;
            this.m_btnUnlockFullUse.Visible = false;
            this.m_btnUnlockFullUse.Click += new System.EventHandler(this.OnVisitLinkBtnClicked);
            // 
            // m_lblWarningNoInternetConnectionExits
            // 
            this.m_lblWarningNoInternetConnectionExits.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblWarningNoInternetConnectionExits.ForeColor = System.Drawing.Color.Red;
            this.m_lblWarningNoInternetConnectionExits.Location = new System.Drawing.Point(5, 19);
            this.m_lblWarningNoInternetConnectionExits.Name = "m_lblWarningNoInternetConnectionExits";
            this.m_lblWarningNoInternetConnectionExits.Size = new System.Drawing.Size(460, 15);
            this.m_lblWarningNoInternetConnectionExits.TabIndex = 0;
            this.m_lblWarningNoInternetConnectionExits.Text = "WARNING: No internet connection was detected";
            this.m_lblWarningNoInternetConnectionExits.Visible = false;
            // 
            // m_tbNetworkFloatingLicensingUNCPath
            // 
            this.m_tbNetworkFloatingLicensingUNCPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_tbNetworkFloatingLicensingUNCPath.Location = new System.Drawing.Point(239, 165);
            this.m_tbNetworkFloatingLicensingUNCPath.Name = "m_tbNetworkFloatingLicensingUNCPath";
            this.m_tbNetworkFloatingLicensingUNCPath.Size = new System.Drawing.Size(248, 20);
            this.m_tbNetworkFloatingLicensingUNCPath.TabIndex = 9;
            this.m_tbNetworkFloatingLicensingUNCPath.TextChanged += new System.EventHandler(this.OnNetworkFloatingLicensingUNCPathTextChanged);
            this.m_tbNetworkFloatingLicensingUNCPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnNetworkFloatingLicensingUNCPathKeyUp);
            // 
            // m_lblNetworkFloatingLicensingWarning
            // 
            this.m_lblNetworkFloatingLicensingWarning.Location = new System.Drawing.Point(27, 190);
            this.m_lblNetworkFloatingLicensingWarning.Name = "m_lblNetworkFloatingLicensingWarning";
            this.m_lblNetworkFloatingLicensingWarning.Size = new System.Drawing.Size(555, 34);
            this.m_lblNetworkFloatingLicensingWarning.TabIndex = 11;
            this.m_lblNetworkFloatingLicensingWarning.Text = "Please contact your Software Administrator or IS Department to determine the Netwo" +
                "rk license server location\'s address if it has been changed.";
            // 
            // m_btnNetworkFloatingLicense
            // 
            this.m_btnNetworkFloatingLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnNetworkFloatingLicense.Enabled = false;
            this.m_btnNetworkFloatingLicense.Location = new System.Drawing.Point(493, 163);
            this.m_btnNetworkFloatingLicense.Name = "m_btnHelp";
            this.m_btnNetworkFloatingLicense.Size = new System.Drawing.Size(98, 23);
            this.m_btnNetworkFloatingLicense.TabIndex = 10;
            this.m_btnNetworkFloatingLicense.Text = "OK";
            this.m_btnNetworkFloatingLicense.UseVisualStyleBackColor = true;
            this.m_btnNetworkFloatingLicense.Click += new System.EventHandler(this.OnNetworkFloatingLicenseButtonClick);
            // 
            // m_rbUseNetworkFloatingLicensing
            // 
            this.m_rbUseNetworkFloatingLicensing.AutoSize = true;
            this.m_rbUseNetworkFloatingLicensing.Location = new System.Drawing.Point(7, 165);
            this.m_rbUseNetworkFloatingLicensing.Name = "m_rbTrialLicense";
            this.m_rbUseNetworkFloatingLicensing.Size = new System.Drawing.Size(105, 17);
            this.m_rbUseNetworkFloatingLicensing.TabIndex = 7;
            this.m_rbUseNetworkFloatingLicensing.TabStop = true;
            this.m_rbUseNetworkFloatingLicensing.Text = "Use Trial License";
            this.m_rbUseNetworkFloatingLicensing.UseVisualStyleBackColor = true;
            this.m_rbUseNetworkFloatingLicensing.CheckedChanged += new System.EventHandler(this.OnNetworkFloatingRadioBtnCheckedChanged);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.Location = new System.Drawing.Point(535, 415);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(89, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.Location = new System.Drawing.Point(413, 415);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(116, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "Switch License Type";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.OnOKButtonClick);
            // 
            // frmChangeLicenseType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 447);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_gbChooseLicenseType);
            this.Controls.Add(this.m_gbLicenseFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(652, 448);
            this.Name = "frmChangeLicenseType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnChangeLicenseTypeFormClosed);
            this.Shown += new System.EventHandler(this.Dialog_OnShown);
            this.m_gbLicenseFile.ResumeLayout(false);
            this.m_gbLicenseFile.PerformLayout();
            this.m_gbChooseLicenseType.ResumeLayout(false);
            this.m_gbChooseLicenseType.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Fields

        /// <summary>
        /// Set to null in OnChangeLicenseTypeFormClosed, after which the handlers no longer have a
        /// manager.
        /// </summary>
        private LicenseManager m_LicenseManager;         //This is the license manager object we're going to configure through this dialog
        /// <summary>
        /// True during construction, and briefly inside ConfirmSwitchingAwayFromTrialLicense while
        /// it re-checks a radio.
        /// </summary>
        private bool InitialFormLoad;                     //When the form loads up, we need to know the initial state based on the operators
        //previos selections (if any) as to which way to default the dialog
        private bool bIsDirty;                           //Records if the operator has changed the license server path.
        /// <summary>
        /// Only the constructor sets this to true, and only for a NetworkFloating license whose
        /// heartbeats were not running.
        /// </summary>
        private bool m_WasNetworkFloatingLicensingHeartbeatsAlreadyStopped;                 //When the heartbeats were already stopped, we should not restart them
        private string sFile;
        /// <summary>
        /// Set once in the constructor from IntPtr.Size.
        /// </summary>
        private bool m_Is32BitOperatingSystem;            //True when running as a 32-bit process
        /// <summary>
        /// Read by the Unlock Full Use click handler and by the visibility check that hides that
        /// button when the link is blank.
        /// </summary>
        private string sLink;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_gbLicenseFile;
        private System.Windows.Forms.TextBox m_tbLicenseFile;
        private System.Windows.Forms.GroupBox m_gbChooseLicenseType;
        private System.Windows.Forms.TextBox m_tbNetworkFloatingLicensingUNCPath;
        private System.Windows.Forms.RadioButton m_rbUseNetworkFloatingLicensing;
        private System.Windows.Forms.Label m_lblNetworkFloatingLicensingUNCPath;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnNetworkFloatingLicense;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnTrialLicenseUnlockFullUse;
        private System.Windows.Forms.RadioButton m_rbTrialLicense;
        private System.Windows.Forms.Label m_lblWarningNoInternetConnectionExits;
        private System.Windows.Forms.Label m_tbTotalLicenseCount;
        private System.Windows.Forms.Label m_lblNetworkFloatingLicensingWarning;
        private System.Windows.Forms.Button m_btnUnlockFullUse;
        private System.Windows.Forms.Label m_lblOr;
        private System.Windows.Forms.LinkLabel m_lblLicenseKeyServerLink;
        #endregion
    }
}
