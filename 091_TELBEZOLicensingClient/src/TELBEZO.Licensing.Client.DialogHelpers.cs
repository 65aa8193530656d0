/*
 * Two small modal dialogs let the user retry a license activation that was refused because another
 * instance is already active: one for a cloud shared license and one for a network floating
 * license. Each constructor stops the licensing heartbeat, builds its controls, and stores the
 * incoming error message. The Retry button repeats the checkout through the stored manager. It
 * records success in DialogResultActivated and the latest error in ErrorMessageDuplicateNode,
 * reports the outcome in a message box, and closes the form only on success. Cancel sets
 * DialogResult to Cancel and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.Products.Shared;

namespace TELBEZO.Licensing.Client
{
    /// <summary>
    /// Keeps the cloud manager, product and environment info so Retry can repeat the same checkout
    /// call.
    /// </summary>
    class frmRetryCloudLicense : Form
    {
        CloudSharedLicensingManager m_CloudSharedLicensingManager;
        /// <summary>
        /// Starts as the constructor's error text. A failed retry replaces it with the new error,
        /// and a successful retry clears it.
        /// </summary>
        internal string ErrorMessageDuplicateNode;
        /// <summary>
        /// False until a retry succeeds and never set back to false. Success is recorded only here,
        /// because the success path closes without assigning DialogResult.
        /// </summary>
        internal bool DialogResultActivated;
        private ProductInfo m_ProductInfo;
        private EnvironmentInfo m_EnvironmentInfo;
        private System.ComponentModel.IContainer components = null;
        private Button btnAuthenticateCloud;
        private Button btnAbortLogin;
        public Label lblRetryCloudInformation;
        public Label lblRetryInstructions;

        /// <summary>
        /// All three objects are checked before the heartbeat timer is touched, so a null argument
        /// throws with no side effects. inErrMsg is not checked and may be null.
        /// </summary>
        public frmRetryCloudLicense(CloudSharedLicensingManager cloudshlicguiInstance, string inErrMsg, ProductInfo inProductInfo,
            EnvironmentInfo inEnvironmentInfo)
        {
            ErrorMessageDuplicateNode = String.Empty;
            if (cloudshlicguiInstance == null)
            {
                throw new System.ArgumentNullException("cloudSharedLicensingManager");
            }
            if (inProductInfo == null)
            {
                throw new System.ArgumentNullException("inProductInfo");
            }
            if (inEnvironmentInfo == null)
            {
                throw new System.ArgumentNullException("inEnvironmentInfo");
            }

            // stop the licensing heartbeat thread if it is running
            cloudshlicguiInstance.HeartBeatTimer.Stop();

            // Must run before the label text is assigned below, since the labels are created here.
            InitializeComponent();
            this.m_CloudSharedLicensingManager = cloudshlicguiInstance;
            m_ProductInfo = inProductInfo;
            m_EnvironmentInfo = inEnvironmentInfo;

            // Replaces the designer's default label text with a message built from the product's
            // short name.
            string dialogtext = string.Format("Instance has already been activated on this machine! Select retry to attempt another activate.  Error: {0}" +
                Environment.NewLine + Environment.NewLine + "Select Cancel to end",
                inProductInfo.ShortProductName());

            lblRetryCloudInformation.Text = dialogtext;
            ErrorMessageDuplicateNode = inErrMsg;
        }

        private void OnbtnAuthenticateCloudClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            // Stays null if CheckOutLicense throws, so the code after the try block can tell a
            // thrown call from a returned error.
            CloudSharedLicenseResult cloudResults = null;
            try
            {
                cloudResults = m_CloudSharedLicensingManager.CheckOutLicense(m_ProductInfo.GetToolid(), m_ProductInfo.GetLicensingProductCode(),
                    m_ProductInfo.ProductDeploymentData, m_EnvironmentInfo);
                // A blank or whitespace-only ErrorInformation counts as a successful checkout.
                if (string.IsNullOrWhiteSpace(cloudResults.ErrorInformation))
                {
                    ErrorMessageDuplicateNode = string.Empty;
                    DialogResultActivated = true;
                }
                else
                    ErrorMessageDuplicateNode = cloudResults.ErrorInformation;
            }
            catch (Exception exc)
            {
                // After the exception dialog, control falls through with cloudResults still null,
                // so the failure box shows no detail text.
                ExceptionDialog.ProcessUnexpectedException(exc, m_ProductInfo.ShortProductName(), this);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Show();
            // Repeats the success test outside the try because the catch path leaves cloudResults
            // null.
            if (cloudResults != null && string.IsNullOrWhiteSpace(cloudResults.ErrorInformation))
            {
                MessageBox.Show("Authentication was successful.  Select OK to continue.", "CAA License Authentication", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else MessageBox.Show(String.Format(
                "Authentication was not successful. {0}", cloudResults != null ? cloudResults.ErrorInformation : string.Empty), "CAA License Authentication Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Assigning DialogResult.Cancel is what the caller of a modal dialog sees when the user
        /// gives up.
        /// </summary>
        private void OnbtnAborLoginClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// InitializeComponent never creates components, so in practice only the base disposal
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Retry and Cancel are bottom-anchored and the labels stretch horizontally. The fixed
        /// border and disabled maximize and minimize boxes keep the dialog at its designed size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetryCloudLicense));
            this.lblRetryCloudInformation = new Label();
            this.btnAuthenticateCloud = new Button();
            this.btnAbortLogin = new Button();
            this.lblRetryInstructions = new Label();
            this.SuspendLayout();
            // 
            // lblRetryCloudInformation
            // 
            this.lblRetryCloudInformation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRetryCloudInformation.Location = new Point(12, 9);
            this.lblRetryCloudInformation.Name = "lblRetryCloudInformation";
            this.lblRetryCloudInformation.Size = new Size(376, 27);
            this.lblRetryCloudInformation.TabIndex = 2;
            this.lblRetryCloudInformation.Text = "Instance has already been activated on this machine!";
            // 
            // btnAuthenticateCloud
            // 
            this.btnAuthenticateCloud.Anchor = AnchorStyles.Bottom;
            this.btnAuthenticateCloud.Location = new Point(106, 81);
            this.btnAuthenticateCloud.Name = "btnAuthenticateCloud";
            this.btnAuthenticateCloud.Size = new Size(91, 23);
            this.btnAuthenticateCloud.TabIndex = 0;
            this.btnAuthenticateCloud.Text = "Retry";
            this.btnAuthenticateCloud.UseVisualStyleBackColor = true;
            this.btnAuthenticateCloud.Click += new EventHandler(this.OnbtnAuthenticateCloudClick);
            // 
            // btnAbortLogin
            // 
            this.btnAbortLogin.Anchor = AnchorStyles.Bottom;
            this.btnAbortLogin.Location = new Point(203, 81);
            this.btnAbortLogin.Name = "btnAbortLogin";
            this.btnAbortLogin.Size = new Size(91, 23);
            this.btnAbortLogin.TabIndex = 1;
            this.btnAbortLogin.Text = "Cancel";
            this.btnAbortLogin.UseVisualStyleBackColor = true;
            this.btnAbortLogin.Click += new EventHandler(this.OnbtnAborLoginClick);
            // 
            // lblRetryInstructions
            // 
            this.lblRetryInstructions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRetryInstructions.Location = new Point(12, 50);
            this.lblRetryInstructions.Name = "lblRetryInstructions";
            this.lblRetryInstructions.Size = new Size(376, 27);
            this.lblRetryInstructions.TabIndex = 5;
            this.lblRetryInstructions.Text = "Select Retry to try again or Cancel to close.";
            // 
            // frmRetryCloudLicense
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 107);
            this.Controls.Add(this.btnAbortLogin);
            this.Controls.Add(this.btnAuthenticateCloud);
            this.Controls.Add(this.lblRetryInstructions);
            this.Controls.Add(this.lblRetryCloudInformation);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRetryCloudLicense";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Retry Cloud License";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Uses the same layout and flow as the cloud dialog, but drives a LicenseManager and restarts
    /// heartbeats after a successful retry.
    /// </summary>
    class frmRetryFloatingLicense : Form
    {
        LicenseManager m_LicenseManager;
        internal string ErrorMessageDuplicateNode;
        internal bool DialogResultActivated;
        private System.ComponentModel.IContainer components = null;
        private Button btnAuthenticateCloud;
        private Button btnAbortLogin;
        public Label lblRetryFloatingInformation;
        public Label lblRetryInstructions;

        /// <summary>
        /// The null check runs before the heartbeats are stopped, so a bad argument leaves them
        /// running.
        /// </summary>
        public frmRetryFloatingLicense(LicenseManager licManagerInstance, string inErrMsg)
        {
            ErrorMessageDuplicateNode = String.Empty;
            if (licManagerInstance == null)
            {
                throw new System.ArgumentNullException("inLicenseManager");
            }

            // stop the licensing heartbeat thread if it is running
            licManagerInstance.StopNetworkFloatingLicensingHeartbeats();
            // Creates the label that the next lines fill in.
            InitializeComponent();

            this.m_LicenseManager = licManagerInstance;
            string dialogtext = string.Format("The login/logout/heartbeat service allows access to {0} to only one instance at a time and that instance is already active " +
                "on this machine! Select retry to attempt another login or select close to begin the activation process.", licManagerInstance.ProductName);

            lblRetryFloatingInformation.Text = dialogtext;

            ErrorMessageDuplicateNode = inErrMsg;
        }

        private void OnbtnAuthenticateCloudClick(object sender, EventArgs e)
        {
            bool dialogResult = false;
            string errormessage = string.Empty;

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            // Reports its outcome only through the ref arguments. dialogResult starts false, so
            // the attempt counts as a failure unless this call sets it to true.
            m_LicenseManager.RetrieveNetworkFloatingLicenses(m_LicenseManager.ProductInformation, false, 0, true, null, ref dialogResult, ref errormessage);
            try
            {
                if (dialogResult == true)
                {
                    ErrorMessageDuplicateNode = String.Empty;
                    DialogResultActivated = true;

                    // The constructor stopped the heartbeats, so they are restarted here, but only
                    // for a floating license whose heartbeat is not already active.
                    if (m_LicenseManager.IsNetworkFloatingLicense && !m_LicenseManager.IsHeartbeatActive)
                    {
                        m_LicenseManager.StartNetworkFloatingLicensingHeartbeats();
                    }
                }
                else
                    ErrorMessageDuplicateNode = errormessage;
            }
            catch (Exception exc)
            {
                ExceptionDialog.ProcessUnexpectedException(exc, m_LicenseManager.ProductName,
                    m_LicenseManager.UserName, m_LicenseManager.ComputerOSInfo, m_LicenseManager.EquipmentSerialNumber,
                    m_LicenseManager.ConfigSID, this);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Show();
            // The same flag decides both the recorded state and which message box is shown.
            if (dialogResult == true)
            {
                MessageBox.Show("Authentication was successful.  Select OK to continue.", "CAA License Authentication", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else MessageBox.Show(String.Format(
                "Authentication was not successful. {0}", errormessage), "CAA License Authentication Failed",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnbtnAborLoginClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Matches the cloud dialog's layout; only the label name, default texts and window title
        /// differ.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetryFloatingLicense));
            this.lblRetryFloatingInformation = new Label();
            this.btnAuthenticateCloud = new Button();
            this.btnAbortLogin = new Button();
            this.lblRetryInstructions = new Label();
            this.SuspendLayout();
            // 
            // lblRetryFloatingInformation
            // 
            this.lblRetryFloatingInformation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRetryFloatingInformation.Location = new Point(12, 9);
            this.lblRetryFloatingInformation.Name = "lblRetryFloatingInformation";
            this.lblRetryFloatingInformation.Size = new Size(376, 27);
            this.lblRetryFloatingInformation.TabIndex = 2;
            this.lblRetryFloatingInformation.Text = "Only one instance at a time is allowed and that instance is already active on this machine!";
            // 
            // btnAuthenticateCloud
            // 
            this.btnAuthenticateCloud.Anchor = AnchorStyles.Bottom;
            this.btnAuthenticateCloud.Location = new Point(106, 81);
            this.btnAuthenticateCloud.Name = "btnAuthenticateCloud";
            this.btnAuthenticateCloud.Size = new Size(91, 23);
            this.btnAuthenticateCloud.TabIndex = 0;
            this.btnAuthenticateCloud.Text = "Retry";
            this.btnAuthenticateCloud.UseVisualStyleBackColor = true;
            this.btnAuthenticateCloud.Click += new EventHandler(this.OnbtnAuthenticateCloudClick);
            // 
            // btnAbortLogin
            // 
            this.btnAbortLogin.Anchor = AnchorStyles.Bottom;
            this.btnAbortLogin.Location = new Point(203, 81);
            this.btnAbortLogin.Name = "btnAbortLogin";
            this.btnAbortLogin.Size = new Size(91, 23);
            this.btnAbortLogin.TabIndex = 1;
            this.btnAbortLogin.Text = "Cancel";
            this.btnAbortLogin.UseVisualStyleBackColor = true;
            this.btnAbortLogin.Click += new EventHandler(this.OnbtnAborLoginClick);
            // 
            // lblRetryInstructions
            // 
            this.lblRetryInstructions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRetryInstructions.Location = new Point(12, 50);
            this.lblRetryInstructions.Name = "lblRetryInstructions";
            this.lblRetryInstructions.Size = new Size(376, 27);
            this.lblRetryInstructions.TabIndex = 5;
            this.lblRetryInstructions.Text = "Select Retry to try again or Cancel to close.";
            // 
            // frmRetryFloatingLicense
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(394, 107);
            this.Controls.Add(this.btnAbortLogin);
            this.Controls.Add(this.btnAuthenticateCloud);
            this.Controls.Add(this.lblRetryInstructions);
            this.Controls.Add(this.lblRetryFloatingInformation);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRetryFloatingLicense";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Retry Floating License";
            this.ResumeLayout(false);
        }
    }
}
