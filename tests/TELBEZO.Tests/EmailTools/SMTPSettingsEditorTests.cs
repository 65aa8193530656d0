using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.EmailTools;
using Xunit;

namespace TELBEZO.Tests.EmailTools
{
    [Collection("WinForms")]
    public class SMTPSettingsEditorTests
    {
        private static SMTPSettingsDS.SMTPSettingsRow NewRow()
        {
            SMTPSettingsDS settings = new SMTPSettingsDS();
            settings.Initialize("ModelCompare", "Model Compare");
            return settings.SMTPSettings[0];
        }

        [Fact]
        public void SavingTheEditorStoresWhatTheUserTyped()
        {
            SMTPSettingsDS.SMTPSettingsRow row = NewRow();
            using (frmSMTPSettingsEditor form = new frmSMTPSettingsEditor(EmailFunctionsTests.Key, row, false))
            {
                form.Shown += (s, e) =>
                {
                    ctlSMTPSettingsEditor editor = form.Controls.OfType<ctlSMTPSettingsEditor>().Single();
                    editor.txtEmailServer.Text = "127.0.0.1";
                    editor.txtEmailServerPort.Text = "2525";
                    editor.txtFromAddress.Text = "snapshots@example.com";
                    editor.chkServerRequiresAuthentication.Checked = true;
                    editor.txtUserName.Text = "mailer";
                    editor.txtPassword.Text = "secret";
                    form.Controls.OfType<Button>().Single(b => b.Name == "m_btnOK").PerformClick();
                };

                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }

            Assert.Equal("127.0.0.1", row.EmailServer);
            Assert.Equal(2525, row.EmailServerPort);
            Assert.Equal("snapshots@example.com", row.EmailFromAddress);
            Assert.True(row.EmailServerRequiresAuthentication);
            Assert.Equal("mailer", row.EmailServerAuthUserName);
            Assert.Equal("secret", row.EmailServerAuthPassword);
        }

        [Fact]
        public void ValidationFindsEachBadFieldAndStoringRefusesThem()
        {
            SMTPSettingsDS.SMTPSettingsRow row = NewRow();
            using (ctlSMTPSettingsEditor editor = new ctlSMTPSettingsEditor())
            {
                editor.Initialize(EmailFunctionsTests.Key, row, true);
                Assert.False(editor.txtEmailServer.Enabled);
                Assert.Equal(0, editor.ValidateData(true).GetEventCount(TELBEZO.Util.LoggingTools.SeverityLevel.Error));

                editor.txtEmailServerPort.Text = "0";
                editor.txtFromAddress.Text = "nobody";
                editor.chkServerRequiresAuthentication.Checked = true;

                Assert.Equal(4, editor.ValidateData(false).GetEventCount(TELBEZO.Util.LoggingTools.SeverityLevel.Error));
                Assert.Equal(1, editor.ValidateData(false).GetEventCount(TELBEZO.Util.LoggingTools.SeverityLevel.Warning));
                Assert.ThrowsAny<System.Exception>(() => editor.StoreCurrentSettings(false));
                Assert.Equal(25, row.EmailServerPort);
            }
        }
    }
}
