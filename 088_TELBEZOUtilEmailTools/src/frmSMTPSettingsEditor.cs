/*
 * Wraps the SMTP settings editor control in a Save/Cancel dialog. The constructor passes the
 * authorization key, settings row and lock flag to the control. Save validates the entered data:
 * errors block saving, warnings let the user choose to go back, and otherwise the settings are
 * stored and the dialog closes with OK. Cancel closes with Cancel without storing anything.
 */
#region Using directives

using System;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;

#endregion

namespace TELBEZO.Util.EmailTools
{
    public partial class frmSMTPSettingsEditor : Form
    {
        private System.ComponentModel.IContainer components;
        private ctlSMTPSettingsEditor ctlSMTPSettingsEditor;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        public frmSMTPSettingsEditor(string authorizationKey,
            SMTPSettingsDS.SMTPSettingsRow smtpSettingsRow, bool adminHasLockedSettings)
        {
            
            // InitializeComponent creates the editor control, so it must run before the Initialize
            // call below.
            InitializeComponent();

            DialogResult = DialogResult.Cancel;

            ctlSMTPSettingsEditor.Initialize(authorizationKey, smtpSettingsRow, adminHasLockedSettings);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        void OnOK_Click(object sender, EventArgs e)
        {
            // The error and warning counts in the returned event log decide whether saving goes
            // ahead.
            var eventLog = ctlSMTPSettingsEditor.ValidateData(false);

            // errors, no mercy. No storage and force the user to fix the data
            if (eventLog.GetEventCount(SeverityLevel.Error) > 0)
            {
                // If there is any error, nothing is stored and the dialog stays open so the user
                // can correct the data.
                new frmErrorsOrWarnings(
                    eventLog,
                    "Data Entry Errors",
                    "The following errors resulted from the data you have entered for your SMTP server" +
                    " settings. Please correct the errors and try again.",
                    false, true, false, true
                ).ShowDialog(this);
                return;
            }

            // warnings, give the user a chance to say CANCEL if he really wants to
            if (eventLog.GetEventCount(SeverityLevel.Warning) > 0)
            {
                // This dialog is shown only when there are no errors, so it covers the
                // warnings-only case.
                DialogResult confirmCancel = new frmErrorsOrWarnings(
                    eventLog,
                    "Data Entry Warnings",
                    "The following do not appear to be valid settings for your SMTP server." +
                    "If you wish to correct these settings, click CANCEL. Otherwise click OK to" +
                    "save them and close this settings editor.",
                    false, true, false, true
                ).ShowDialog(this);

                // Cancel in the warning dialog returns the user to editing, and any other result
                // falls through to storing.
                if (confirmCancel == DialogResult.Cancel)
                    return;
            }

            // no errors or warnings, or the user insists on going with the given settings
            ctlSMTPSettingsEditor.StoreCurrentSettings(false);
            // Setting OK before Close tells the caller of ShowDialog that the settings were
            // stored.
            DialogResult = DialogResult.OK;
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        void OnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when the form is disposing and the field has been
            // assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
