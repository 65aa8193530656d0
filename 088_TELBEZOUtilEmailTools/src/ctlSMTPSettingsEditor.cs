/*
 * A WinForms control that edits the SMTP fields of one SMTPSettingsDS.SMTPSettingsRow. Initialize
 * copies the row into the text boxes and check boxes and sets which ones can be edited.
 * ValidateData checks the edited values and returns the problems it finds as an EventLoggingDS.
 * StoreCurrentSettings writes the values back to the row, and only does so when that check finds
 * no errors. The test button sends a message using the values currently on the form. Initialize
 * must run first, because every other public path throws while no row is attached.
 */
namespace TELBEZO.Util.EmailTools
{
    using TELBEZO.Util.LoggingTools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Windows.Forms;

    public class ctlSMTPSettingsEditor : UserControl
    {
        /// <summary>
        /// The row being edited, null until Initialize runs. StoreCurrentSettings sets properties
        /// on this same object, so the caller's row changes in place.
        /// </summary>
        private SMTPSettingsDS.SMTPSettingsRow currentSettingsRow;
        private IContainer components;
        public Label lblPassword;
        public Label lblUserName;
        public TextBox txtTestSendTo;
        public TextBox txtPassword;
        public TextBox txtUserName;
        public CheckBox chkUseSSL;
        public CheckBox chkServerRequiresAuthentication;
        public Button btnTestSend;
        public TextBox txtEmailServer;
        public Label lblEmailServer;
        public Label lblEmailServerPort;
        public TextBox txtEmailServerPort;
        public Label lblFromAddress;
        public TextBox txtFromAddress;
        public Label lblSysAdminAlert;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ctlSMTPSettingsEditor()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize(string authorizationKey, SMTPSettingsDS.SMTPSettingsRow smtpSettingsRow, bool adminHasLockedSettings)
        {
            Common.ValidateKey(authorizationKey);
            if (smtpSettingsRow == null)
            {
                throw new ArgumentNullException(StringTable.Strings.Get(0x19e));
            }
            // The lock disables only the editing fields. The test button and recipient box are
            // always enabled, so locked settings can still be tested.
            this.lblSysAdminAlert.Visible = adminHasLockedSettings;
            this.currentSettingsRow = smtpSettingsRow;
            this.txtEmailServer.Text = this.currentSettingsRow.EmailServer;
            // The port is shown as text and parsed back to an int by ValidateData and
            // StoreCurrentSettings.
            this.txtEmailServerPort.Text = this.currentSettingsRow.EmailServerPort.ToString();
            this.txtFromAddress.Text = this.currentSettingsRow.EmailFromAddress;
            // Changing Checked raises CheckedChanged, which sets the user name and password
            // controls from the check box. The lock-based assignments below then override Enabled
            // for the two text boxes, but not for their labels.
            this.chkServerRequiresAuthentication.Checked = this.currentSettingsRow.EmailServerRequiresAuthentication;
            this.txtUserName.Text = this.currentSettingsRow.EmailServerAuthUserName;
            this.txtPassword.Text = this.currentSettingsRow.EmailServerAuthPassword;
            this.chkUseSSL.Checked = this.currentSettingsRow.EmailServerSendUsingSSL;
            this.txtEmailServer.Enabled = !adminHasLockedSettings;
            this.txtEmailServerPort.Enabled = !adminHasLockedSettings;
            this.txtFromAddress.Enabled = !adminHasLockedSettings;
            this.chkServerRequiresAuthentication.Enabled = !adminHasLockedSettings;
            this.txtUserName.Enabled = !adminHasLockedSettings;
            this.txtPassword.Enabled = !adminHasLockedSettings;
            this.chkUseSSL.Enabled = !adminHasLockedSettings;
            this.btnTestSend.Enabled = true;
            this.txtTestSendTo.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventLoggingDS ValidateData(bool onlyValidateIfServerSpecified)
        {
            // This shared guard stops validation or saving before Initialize has attached a row.
            if (this.currentSettingsRow == null)
            {
                throw new Exception(StringTable.Strings.Get(0xcd6));
            }
            string binding = string.Empty;
            string nameOrPassword = StringTable.Strings.Get(0xd26);
            EventLoggingDSFunctions eventLogger = null;
            // A new collector is made on each call, so events from earlier validations never carry
            // over.
            eventLogger = new EventLoggingDSFunctions(Common.GetStringResourceB(), true, false, false);
            // When the caller allows it, a blank server means the settings are treated as unused.
            // An empty event set is returned without checking any other field, so a blank server
            // with port "abc" yields no events.
            if (onlyValidateIfServerSpecified && string.IsNullOrWhiteSpace(this.txtEmailServer.Text))
            {
                return eventLogger.EventLoggingDS;
            }
            // Every check below runs regardless of earlier failures, so one call reports all
            // problems at once.
            if (string.IsNullOrWhiteSpace(this.txtEmailServer.Text))
            {
                binding = StringTable.Strings.Get(0xd66);
                eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
            }
            // The port must parse as an int and be positive. "25x" gives the first error and "0"
            // or "-25" the second. No upper bound is checked, so 70000 passes.
            if (!int.TryParse(this.txtEmailServerPort.Text, out int num))
            {
                binding = StringTable.Strings.Get(0xdb0);
                eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
            }
            else if (num <= 0)
            {
                binding = StringTable.Strings.Get(3590);
                eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
            }
            EmailFunctions emailFunctions = new EmailFunctions(Common.GetExpectedKey());
            // The format check runs only for a non-empty address, so a blank address yields
            // exactly one error.
            if (string.IsNullOrWhiteSpace(this.txtFromAddress.Text))
            {
                binding = StringTable.Strings.Get(0xe7a);
                eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
            }
            else if (!emailFunctions.IsEmailAddressOfValidFormat(this.txtFromAddress.Text))
            {
                binding = StringTable.Strings.Get(0xeec);
                eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
            }
            // Credentials are checked only when authentication is required. A missing user name is
            // an Error, but a missing password is only a Warning, so it does not block
            // StoreCurrentSettings.
            if (this.chkServerRequiresAuthentication.Checked)
            {
                if (string.IsNullOrWhiteSpace(this.txtUserName.Text))
                {
                    binding = StringTable.Strings.Get(0xf6a);
                    eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
                }
                if (string.IsNullOrWhiteSpace(this.txtPassword.Text))
                {
                    binding = StringTable.Strings.Get(0xfcc);
                    eventLogger.AddEvent(new SeverityLevel?(SeverityLevel.Warning), binding, nameOrPassword);
                }
            }
            return eventLogger.EventLoggingDS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StoreCurrentSettings(bool onlyValidateIfServerSpecified)
        {
            if (this.currentSettingsRow == null)
            {
                throw new Exception(StringTable.Strings.Get(0xcd6));
            }
            // Only Error events block saving and warnings are ignored. The throw happens before
            // any field is written, so a failed save leaves the row untouched.
            if (this.ValidateData(onlyValidateIfServerSpecified).GetEventCount(SeverityLevel.Error) > 0)
            {
                throw new Exception(StringTable.Strings.Get(0x102c));
            }
            this.currentSettingsRow.EmailServer = this.txtEmailServer.Text;
            int result = 0;
            // Parsing can fail here only when validation was skipped for a blank server. In that
            // case the row keeps its previous port.
            if (int.TryParse(this.txtEmailServerPort.Text, out result))
            {
                this.currentSettingsRow.EmailServerPort = result;
            }
            this.currentSettingsRow.EmailFromAddress = this.txtFromAddress.Text;
            this.currentSettingsRow.EmailServerRequiresAuthentication = this.chkServerRequiresAuthentication.Checked;
            // Credentials are copied even when authentication is unchecked, so typed values stay
            // in the row.
            this.currentSettingsRow.EmailServerAuthUserName = this.txtUserName.Text;
            this.currentSettingsRow.EmailServerAuthPassword = this.txtPassword.Text;
            this.currentSettingsRow.EmailServerSendUsingSSL = this.chkUseSSL.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnTestSend_Click(object sender, EventArgs e)
        {
            // The outer try reports failures in setup or validation in a message box. The inner
            // try reports failures of the send itself.
            try
            {
                if (this.currentSettingsRow == null)
                {
                    throw new Exception(StringTable.Strings.Get(0xcd6));
                }
                // Passing false means a blank server is always an error for a test. Recipient
                // problems are collected in a separate set and merged in below.
                EventLoggingDS dataSet = this.ValidateData(false);
                EmailFunctions functions = new EmailFunctions(Common.GetExpectedKey());
                string binding = string.Empty;
                string nameOrPassword = StringTable.Strings.Get(0xd26);
                EventLoggingDSFunctions functions2 = new EventLoggingDSFunctions(Common.GetStringResourceB(), true, false, false);
                if (string.IsNullOrWhiteSpace(this.txtTestSendTo.Text))
                {
                    binding = StringTable.Strings.Get(0x10bc);
                    functions2.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
                }
                else if (!functions.IsEmailAddressOfValidFormat(this.txtTestSendTo.Text))
                {
                    binding = StringTable.Strings.Get(0x1156);
                    functions2.AddEvent(new SeverityLevel?(SeverityLevel.Error), binding, nameOrPassword);
                }
                dataSet.Merge(functions2.EventLoggingDS);
                // Any error shows the dialog and stops. If there are only warnings, the same
                // dialog is shown and the send goes ahead unless the user cancels. For example,
                // with authentication on and a blank password, the warning appears and OK sends
                // with an empty password.
                if (dataSet.GetEventCount(SeverityLevel.Error) > 0)
                {
                    new frmErrorsOrWarnings(dataSet, StringTable.Strings.Get(0x11fc), StringTable.Strings.Get(0x1216), false, true, false, false, null).ShowDialog(this);
                    return;
                }
                if ((dataSet.GetEventCount(SeverityLevel.Warning) > 0) && (new frmErrorsOrWarnings(dataSet, StringTable.Strings.Get(0x11fc), StringTable.Strings.Get(0x1216), false, true, false, false, null).ShowDialog(this) == DialogResult.Cancel))
                {
                    return;
                }
                // No control on this form edits the display name, so it is read from the row.
                string fromDisplayName = this.currentSettingsRow.EmailFromDisplayText;
                try
                {
                    string username = null;
                    string password = null;
                    // Credentials are passed only when authentication is checked, and null
                    // otherwise.
                    if (this.chkServerRequiresAuthentication.Checked)
                    {
                        username = this.txtUserName.Text;
                        password = this.txtPassword.Text;
                    }
                    int num;
                    // The result of TryParse is ignored because validation has already rejected a
                    // port that does not parse.
                    int.TryParse(this.txtEmailServerPort.Text, out num);
                    string body = StringTable.Strings.Get(0x125a);
                    // When the row has an application name, the body is built from a format string
                    // that includes it; otherwise a fixed text is used.
                    if (!string.IsNullOrWhiteSpace(this.currentSettingsRow.ApplicationDisplayName))
                    {
                        body = string.Format(StringTable.Strings.Get(0x128c), this.currentSettingsRow.ApplicationDisplayName);
                    }
                    List<string> emailsSent = null;
                    List<string> emailsSkippedByRecipientsToInclude = null;
                    List<string> emailsSkippedByRecipientsToExcludeRegEx = null;
                    // The send uses the values on the form, not the row, so unsaved edits can be
                    // tried. Subject and body are encoded as ASCII, and the three ref lists start
                    // as null and are not read afterwards.
                    functions.SendEmailMessage(this.txtEmailServer.Text, num, 0x186a0, username, password, null, this.chkUseSSL.Checked, (X509CertificateCollection) null, (SmtpClient) null, this.txtTestSendTo.Text, null, null, this.txtFromAddress.Text, fromDisplayName, null, null, StringTable.Strings.Get(0x12f4), Encoding.ASCII, body, Encoding.ASCII, false, false, (List<string>) null, new long?(), (List<char>) null, ref emailsSent, ref emailsSkippedByRecipientsToInclude, ref emailsSkippedByRecipientsToExcludeRegEx, false);
                    MessageBox.Show(this, StringTable.Strings.Get(0x1310), StringTable.Strings.Get(0x1360), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception exception)
                {
                    // A new collector is made so the failure dialog shows only the send error and
                    // not any earlier warnings. The exception message is appended to a fixed
                    // prefix.
                    functions2 = new EventLoggingDSFunctions(Common.GetStringResourceB(), true, false, false);
                    functions2.AddEvent(new SeverityLevel?(SeverityLevel.Error), StringTable.Strings.Get(0x1382) + exception.Message, StringTable.Strings.Get(0x13b6));
                    new frmErrorsOrWarnings(functions2.EventLoggingDS, StringTable.Strings.Get(0x13dc), StringTable.Strings.Get(0x1216), false, true, false, false, null).ShowDialog(this);
                }
            }
            catch (Exception exception2)
            {
                // The exception message is formatted into a text and shown in an error message
                // box.
                string text = string.Format(StringTable.Strings.Get(0x1410), exception2.Message);
                MessageBox.Show(this, text, StringTable.Strings.Get(0x1466), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkServerRequiresAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            // The user name and password labels and text boxes follow the check box.
            this.lblUserName.Enabled = this.chkServerRequiresAuthentication.Checked;
            this.txtUserName.Enabled = this.chkServerRequiresAuthentication.Checked;
            this.lblPassword.Enabled = this.chkServerRequiresAuthentication.Checked;
            this.txtPassword.Enabled = this.chkServerRequiresAuthentication.Checked;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, never from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the child controls and wires the CheckedChanged and Click handlers.
        /// The user name and password controls start disabled and the alert label starts hidden,
        /// which matches an unchecked authentication box until Initialize loads a row. Layout is
        /// suspended until every control has been added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.lblUserName = new Label();
            this.txtTestSendTo = new TextBox();
            this.txtPassword = new TextBox();
            this.txtUserName = new TextBox();
            this.chkUseSSL = new CheckBox();
            this.chkServerRequiresAuthentication = new CheckBox();
            this.btnTestSend = new Button();
            this.txtEmailServer = new TextBox();
            this.lblEmailServer = new Label();
            this.lblEmailServerPort = new Label();
            this.txtEmailServerPort = new TextBox();
            this.lblFromAddress = new Label();
            this.txtFromAddress = new TextBox();
            this.lblSysAdminAlert = new Label();
            base.SuspendLayout();
            this.lblPassword.AutoSize = true;
            this.lblPassword.Enabled = false;
            this.lblPassword.Location = new Point(0x49, 0x99);
            this.lblPassword.Name = StringTable.Strings.Get(0x1474);
            this.lblPassword.Size = new Size(0x38, 13);
            this.lblPassword.TabIndex = 0x1b;
            this.lblPassword.Text = StringTable.Strings.Get(0x148e);
            this.lblUserName.AutoSize = true;
            this.lblUserName.Enabled = false;
            this.lblUserName.Location = new Point(0x49, 0x7f);
            this.lblUserName.Name = StringTable.Strings.Get(0x14a4);
            this.lblUserName.Size = new Size(0x3a, 13);
            this.lblUserName.TabIndex = 0x19;
            this.lblUserName.Text = StringTable.Strings.Get(0x14be);
            this.txtTestSendTo.Location = new Point(0xab, 0xcd);
            this.txtTestSendTo.Name = StringTable.Strings.Get(0x14d4);
            this.txtTestSendTo.Size = new Size(0xf8, 20);
            this.txtTestSendTo.TabIndex = 0x1f;
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new Point(0x92, 150);
            this.txtPassword.Name = StringTable.Strings.Get(0x14f2);
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(0x111, 20);
            this.txtPassword.TabIndex = 0x1c;
            this.txtUserName.Enabled = false;
            this.txtUserName.Location = new Point(0x92, 0x7c);
            this.txtUserName.Name = StringTable.Strings.Get(0x150c);
            this.txtUserName.Size = new Size(0x111, 20);
            this.txtUserName.TabIndex = 0x1a;
            this.chkUseSSL.AutoSize = true;
            this.chkUseSSL.Location = new Point(14, 180);
            this.chkUseSSL.Name = StringTable.Strings.Get(0x1526);
            this.chkUseSSL.Size = new Size(0xc2, 0x11);
            this.chkUseSSL.TabIndex = 0x1d;
            this.chkUseSSL.Text = StringTable.Strings.Get(0x153c);
            this.chkUseSSL.UseVisualStyleBackColor = true;
            this.chkServerRequiresAuthentication.AutoSize = true;
            this.chkServerRequiresAuthentication.Location = new Point(14, 0x67);
            this.chkServerRequiresAuthentication.Name = StringTable.Strings.Get(0x1580);
            this.chkServerRequiresAuthentication.Size = new Size(0xbc, 0x11);
            this.chkServerRequiresAuthentication.TabIndex = 0x18;
            this.chkServerRequiresAuthentication.Text = StringTable.Strings.Get(0x15c2);
            this.chkServerRequiresAuthentication.UseVisualStyleBackColor = true;
            this.chkServerRequiresAuthentication.CheckedChanged += new EventHandler(this.chkServerRequiresAuthentication_CheckedChanged);
            this.btnTestSend.Location = new Point(14, 0xcb);
            this.btnTestSend.Name = StringTable.Strings.Get(0x160c);
            this.btnTestSend.Size = new Size(0x97, 0x17);
            this.btnTestSend.TabIndex = 30;
            this.btnTestSend.Text = StringTable.Strings.Get(0x1626);
            this.btnTestSend.UseVisualStyleBackColor = true;
            this.btnTestSend.Click += new EventHandler(this.btnTestSend_Click);
            this.txtEmailServer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEmailServer.Location = new Point(0x92, 0x17);
            this.txtEmailServer.Name = StringTable.Strings.Get(0x1654);
            this.txtEmailServer.Size = new Size(0x196, 20);
            this.txtEmailServer.TabIndex = 0x11;
            this.lblEmailServer.AutoSize = true;
            this.lblEmailServer.Location = new Point(11, 0x1a);
            this.lblEmailServer.Name = StringTable.Strings.Get(0x1674);
            this.lblEmailServer.Size = new Size(0x6a, 13);
            this.lblEmailServer.TabIndex = 0x10;
            this.lblEmailServer.Text = StringTable.Strings.Get(0x1694);
            this.lblEmailServerPort.AutoSize = true;
            this.lblEmailServerPort.Location = new Point(11, 0x34);
            this.lblEmailServerPort.Name = StringTable.Strings.Get(0x16c0);
            this.lblEmailServerPort.Size = new Size(0x58, 13);
            this.lblEmailServerPort.TabIndex = 0x12;
            this.lblEmailServerPort.Text = StringTable.Strings.Get(0x16e8);
            this.txtEmailServerPort.Location = new Point(0x92, 0x31);
            this.txtEmailServerPort.Name = StringTable.Strings.Get(0x1710);
            this.txtEmailServerPort.Size = new Size(0x19, 20);
            this.txtEmailServerPort.TabIndex = 0x13;
            this.txtEmailServerPort.Text = StringTable.Strings.Get(0x1738);
            this.lblFromAddress.AutoSize = true;
            this.lblFromAddress.Location = new Point(11, 0x4e);
            this.lblFromAddress.Name = StringTable.Strings.Get(0x1740);
            this.lblFromAddress.Size = new Size(0x79, 13);
            this.lblFromAddress.TabIndex = 20;
            this.lblFromAddress.Text = StringTable.Strings.Get(0x1760);
            this.txtFromAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFromAddress.Location = new Point(0x92, 0x4b);
            this.txtFromAddress.Name = StringTable.Strings.Get(0x1790);
            this.txtFromAddress.Size = new Size(0x196, 20);
            this.txtFromAddress.TabIndex = 0x15;
            this.txtFromAddress.Text = StringTable.Strings.Get(0x17b0);
            this.lblSysAdminAlert.Anchor = AnchorStyles.Top;
            this.lblSysAdminAlert.AutoSize = true;
            this.lblSysAdminAlert.ForeColor = Color.Red;
            this.lblSysAdminAlert.Location = new Point(0x7a, 3);
            this.lblSysAdminAlert.Name = StringTable.Strings.Get(0x17dc);
            this.lblSysAdminAlert.Size = new Size(0x129, 13);
            this.lblSysAdminAlert.TabIndex = 0x20;
            this.lblSysAdminAlert.Text = StringTable.Strings.Get(0x1800);
            this.lblSysAdminAlert.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lblSysAdminAlert);
            base.Controls.Add(this.lblPassword);
            base.Controls.Add(this.lblUserName);
            base.Controls.Add(this.txtTestSendTo);
            base.Controls.Add(this.txtPassword);
            base.Controls.Add(this.txtUserName);
            base.Controls.Add(this.chkUseSSL);
            base.Controls.Add(this.chkServerRequiresAuthentication);
            base.Controls.Add(this.btnTestSend);
            base.Controls.Add(this.txtEmailServer);
            base.Controls.Add(this.lblEmailServer);
            base.Controls.Add(this.lblEmailServerPort);
            base.Controls.Add(this.txtEmailServerPort);
            base.Controls.Add(this.lblFromAddress);
            base.Controls.Add(this.txtFromAddress);
            base.Name = StringTable.Strings.Get(0x1880);
            base.Size = new Size(0x22f, 0xef);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
