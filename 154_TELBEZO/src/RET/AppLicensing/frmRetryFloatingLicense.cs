using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// Offers to retry the network floating licence after it was refused (the application-licensing
    /// counterpart of the licensing client's retry form). The caller reads F_PublicRetryException
    /// (the last refusal, empty after a successful retry) and F_TerminateRetryConnection (true
    /// once a retry got a licence).
    /// </summary>
    internal class frmRetryFloatingLicense : Form
    {
        private readonly LicenseManagerCore m_LicenseManager;
        internal string F_PublicRetryException;
        internal bool F_TerminateRetryConnection;

        public frmRetryFloatingLicense(LicenseManagerCore licenseManager, string retryException)
        {
            if (licenseManager == null)
                throw new ArgumentNullException("licenseManager");
            m_LicenseManager = licenseManager;
            m_LicenseManager.StopHeartbeat();
            F_PublicRetryException = retryException;
            Text = "Network Floating License";
            ClientSize = new Size(420, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Label info = new Label { Name = "lblRetryFloatingInformation", Location = new Point(12, 12), Size = new Size(396, 90), Text = string.Format("No network floating license of {0} could be obtained. Select Retry to try again or Cancel to end.{1}{1}{2}", licenseManager.applicationName, Environment.NewLine, retryException) };
            Button retry = new Button { Name = "btnRetry", Text = "Retry", Location = new Point(252, 115) };
            Button cancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(333, 115), DialogResult = DialogResult.Cancel };
            retry.Click += OnRetryClick;
            Controls.AddRange(new Control[] { info, retry, cancel });
            CancelButton = cancel;
        }

        private void OnRetryClick(object sender, EventArgs e)
        {
            bool licensed = false;
            string message = string.Empty;
            m_LicenseManager.ActivateProductLicense(m_LicenseManager.productInfo, false, 0, true, null, ref licensed, ref message);
            if (licensed)
            {
                F_PublicRetryException = string.Empty;
                F_TerminateRetryConnection = true;
                Close();
                return;
            }
            F_PublicRetryException = message;
            MessageBox.Show(this, "The license could not be obtained. " + message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
