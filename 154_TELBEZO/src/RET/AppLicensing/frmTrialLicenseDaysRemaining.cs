using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// Tells the user how many trial days are left and offers to change the licensing (the
    /// application-licensing counterpart of the licensing client's trial form).
    /// </summary>
    internal class frmTrialLicenseDaysRemaining : Form
    {
        /// <summary>When set, the notice is not shown.</summary>
        internal static bool IsDialogSuppressed;

        private readonly LicenseManagerCore m_LicenseManager;
        internal Label lblMessage;

        public frmTrialLicenseDaysRemaining(LicenseManagerCore licenseManager)
        {
            if (licenseManager == null)
                throw new ArgumentNullException("licenseManager");
            m_LicenseManager = licenseManager;
            Text = licenseManager.applicationName;
            ClientSize = new Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            lblMessage = new Label { Name = "lblMessage", Location = new Point(12, 12), Size = new Size(356, 60), Text = string.Format("Your trial license expires in {0} days.", licenseManager.RemainingTrialDays) };
            Button btnContinue = new Button { Name = "btnContinueAsTrial", Text = "Continue", Location = new Point(293, 90), DialogResult = DialogResult.OK };
            Button btnChange = new Button { Name = "btnPurchaseOrUpgrade", Text = "Change Licensing", Location = new Point(170, 90), Size = new Size(115, 23) };
            btnChange.Click += (s, e) => { m_LicenseManager.ChangeLicenseType(); if (m_LicenseManager.currentLicenseType != LicenseType.Trial) Close(); };
            Controls.AddRange(new Control[] { lblMessage, btnChange, btnContinue });
            AcceptButton = btnContinue;
        }
    }
}
