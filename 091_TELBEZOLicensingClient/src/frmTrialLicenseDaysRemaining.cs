/*
 * Shows a fixed-size dialog that tells the user how many trial days remain and offers up to three
 * choices: continue as trial, change licensing, or open a purchase page. The constructor queries
 * the license manager and its callback once to decide which buttons are visible, and the click
 * handlers then act on that same manager. The outcome goes out through the static
 * DialogResultCancelled flag. The Shown handler sets it to true, and only OK or a switch away from
 * the Trial license sets it back to false, so closing the window any other way reads as cancelled.
 */
using TELBEZO.Util.EncryptionTools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
    //******************************************************************************************
    // LICENSE FORM FOR SHAREWARE/TRIAL
    //******************************************************************************************

    internal partial class frmTrialLicenseDaysRemaining : System.Windows.Forms.Form
    {
        //******************************************************************************************
        // CONSTRUCTOR
        //******************************************************************************************
        private TELBEZO.Licensing.Client.LicenseManager _LicenseObject;
        /// <summary>
        /// Static, so it is shared by every instance and read by callers after the dialog closes.
        /// Before Shown runs, it still holds whatever value an earlier dialog left.
        /// </summary>
        internal static bool DialogResultCancelled;
        /// <summary>
        /// Stays empty unless the callback supplies a URL, and btnPurchase is shown only when this
        /// has non-blank text.
        /// </summary>
        private string _PurchaseHelpPageURL;

        public frmTrialLicenseDaysRemaining(TELBEZO.Licensing.Client.LicenseManager e)
        {
            //******************************************************************************************
            // Saves the license object
            //******************************************************************************************

            _PurchaseHelpPageURL = string.Empty;
            InitializeComponent();
            if (e == null)
            {
                throw new System.ArgumentNullException("Parameter e cannot be null");
            }

            _LicenseObject = e;
            // Replaces the designer's placeholder text, so with 5 days remaining the label reads
            // "Your trial license expires in 5 days." followed by a blank line and "Licensing
            // Options".
            lblMessage.Text = string.Format("Your trial license expires in {0} days.\r\n\r\nLicensing Options", e.NumberOfTrialDaysRemaining, e.LicensedCompanyName);
            if (_LicenseObject.UserCanChangeLicenseSettings)
            {
                btnPurchaseOrUpgrade.Visible = true;
            }
            else
            {
                btnPurchaseOrUpgrade.Visible = false;
            }

            // The purchase button stays visible only if three checks all pass: the URL is
            // non-blank (a string of only spaces fails the Trim test), cloud shared licensing is
            // enabled, and the release callback returns true.
            _PurchaseHelpPageURL = _LicenseObject.LicensingCallback.PurchaseHelpPageURL();
            if (string.IsNullOrEmpty(_PurchaseHelpPageURL) || string.IsNullOrEmpty(_PurchaseHelpPageURL.Trim()))
            {
                btnPurchase.Visible = false;
            }
            else
            {
                btnPurchase.Visible = true;
            }

            if (!_LicenseObject.LicensingCallback.IsCloudSharedLicensingEnabled())
            {
                btnPurchase.Visible = false;
            }

            // If this callback throws, the exception is swallowed and the button keeps the
            // visibility set by the earlier checks.
            try
            {
                if (!_LicenseObject.LicensingCallback.AllowLicensedUsersNotRunningApplicationToRelease())
                {
                    btnPurchase.Visible = false;
                }
            }
            catch
            {
            }
        }

        private void btnContinueAsTrial_Click(object sender, System.EventArgs e)
        {
            //******************************************************************************************
            // User wants to continue as a trial
            //******************************************************************************************
            DialogResultCancelled = false;
            Close();
        }

        private void btnPurchaseOrUpgrade_Click(object sender, System.EventArgs e)
        {
            //******************************************************************************************
            // User wants to purchase or upgrade license
            //******************************************************************************************

            // Let the licensing object do its thing and then close this form
            _LicenseObject.ChangeLicensing();
            // If the license is still Trial after ChangeLicensing, the dialog stays open so the
            // user can choose again. Any other license type closes it as not cancelled.
            if (!(_LicenseObject.CurrentLicenseType == LicenseType.Trial))
            {
                DialogResultCancelled = false;
                Close();
            }
        }

        private void frmTrialLicenseDaysRemaining_Shown(object sender, System.EventArgs e)
        {
            //******************************************************************************************
            // Force this form to top if it was hidden from reactivating the parent
            //******************************************************************************************

            DialogResultCancelled = true;
            // Setting TopMost and clearing it at once raises the window above the others without
            // leaving it pinned on top.
            TopMost = true;
            TopMost = false;
        }

        private void btnPurchase_Click(object sender, System.EventArgs e)
        {
            //******************************************************************************************
            // Opens your default browser with the purchase URL as defined by _PurchaseHelpPageURL
            //******************************************************************************************

            try
            {
                // Hands the URL to Process.Start. Any exception is shown through ShowExceptions,
                // with this form as the owner.
                System.Diagnostics.Process.Start(_PurchaseHelpPageURL);
            }
            catch (System.Exception ex)
            {
                // Opening the browser failed so show the exception cascade
                ShowExceptions.ShowErrors(_LicenseObject, ex, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        //******************************************************************************************
        // WINDOWS FORM DESIGNER
        //******************************************************************************************

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The three buttons sit bottom-anchored under the label: Purchase at y 72, Change
        /// Licensing at 101 and OK at 130. Their tab order follows that stack, and the label text
        /// set here is overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTrialLicenseDaysRemaining));
            lblMessage = new System.Windows.Forms.Label();
            btnContinueAsTrial = new System.Windows.Forms.Button();
            btnPurchaseOrUpgrade = new System.Windows.Forms.Button();
            btnPurchase = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Location = new System.Drawing.Point(13, 13);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new System.Drawing.Size(368, 53);
            lblMessage.TabIndex = 0;
            lblMessage.Text = "Your trial license expires in {0} days.\r\n\r\nLicensing Options";
            // 
            // btnContinueAsTrial
            // 
            btnContinueAsTrial.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnContinueAsTrial.Location = new System.Drawing.Point(161, 130);
            btnContinueAsTrial.Name = "btnContinueAsTrial";
            btnContinueAsTrial.Size = new System.Drawing.Size(75, 23);
            btnContinueAsTrial.TabIndex = 3;
            btnContinueAsTrial.Text = "OK";
            btnContinueAsTrial.UseVisualStyleBackColor = true;
            btnContinueAsTrial.Click += new System.EventHandler(btnContinueAsTrial_Click);
            // 
            // btnPurchaseOrUpgrade
            // 
            btnPurchaseOrUpgrade.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnPurchaseOrUpgrade.Location = new System.Drawing.Point(131, 101);
            btnPurchaseOrUpgrade.Name = "btnPurchaseOrUpgrade";
            btnPurchaseOrUpgrade.Size = new System.Drawing.Size(134, 23);
            btnPurchaseOrUpgrade.TabIndex = 2;
            btnPurchaseOrUpgrade.Text = "Change Licensing";
            btnPurchaseOrUpgrade.UseVisualStyleBackColor = true;
            btnPurchaseOrUpgrade.Click += new System.EventHandler(btnPurchaseOrUpgrade_Click);
            // 
            // btnPurchase
            // 
            btnPurchase.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            btnPurchase.BackColor = System.Drawing.Color.FromArgb(2, 68, 224);
            btnPurchase.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            btnPurchase.FlatAppearance.BorderSize = 0;
            btnPurchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPurchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnPurchase.ForeColor = System.Drawing.Color.White;
            btnPurchase.Location = new System.Drawing.Point(142, 72);
            btnPurchase.Name = "btnPurchase";
            btnPurchase.Size = new System.Drawing.Size(118, 23);
            btnPurchase.TabIndex = 1;
            btnPurchase.Text = "Purchase...";
            btnPurchase.UseVisualStyleBackColor = false;
            btnPurchase.Click += new System.EventHandler(btnPurchase_Click);
            // 
            // frmTrialLicenseDaysRemaining
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(393, 158);
            Controls.Add(btnPurchase);
            Controls.Add(btnPurchaseOrUpgrade);
            Controls.Add(btnContinueAsTrial);
            Controls.Add(lblMessage);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmTrialLicenseDaysRemaining";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Trial Licensing";
            Shown += new System.EventHandler(frmTrialLicenseDaysRemaining_Shown);
            ResumeLayout(false);
        }
        /// <summary>
        /// The label and the purchase button are internal, unlike the other two buttons, so other
        /// code in the assembly can reach them.
        /// </summary>
        internal System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnContinueAsTrial;
        private System.Windows.Forms.Button btnPurchaseOrUpgrade;
        internal System.Windows.Forms.Button btnPurchase;
    }
}
