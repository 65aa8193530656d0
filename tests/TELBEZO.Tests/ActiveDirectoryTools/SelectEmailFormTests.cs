using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TELBEZO.Tests.ActiveDirectoryTools
{
    [Collection("WinForms")]
    public class SelectEmailFormTests
    {
        // frmSelectEmail is internal: the directory lookup that opens it needs a domain.
        private static Form NewForm(List<string> emails)
        {
            Type type = typeof(TELBEZO.Util.ActiveDirectoryTools.SearchBy).Assembly.GetType("TELBEZO.Util.ActiveDirectoryTools.frmSelectEmail");
            return (Form)Activator.CreateInstance(type, new object[] { emails });
        }

        private static string Picked(Form form)
        {
            return (string)form.GetType().GetMethod("GetSelectedEmail").Invoke(form, null);
        }

        [Fact]
        public void TheAddressTheUserPicksIsReturned()
        {
            using (Form form = NewForm(new List<string> { "anna@example.com", "anna.smith@example.com" }))
            {
                form.Shown += (s, e) =>
                {
                    form.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
                    form.Controls.OfType<Button>().Single(b => b.Name == "bttnOK").PerformClick();
                };

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("anna.smith@example.com", Picked(form));
            }
        }

        [Fact]
        public void CancelReportsCancelAndOkNeedsASelection()
        {
            using (Form form = NewForm(new List<string> { "anna@example.com" }))
            {
                form.Shown += (s, e) =>
                {
                    ListBox list = form.Controls.OfType<ListBox>().Single();
                    Button ok = form.Controls.OfType<Button>().Single(b => b.Name == "bttnOK");
                    Assert.True(ok.Enabled);
                    list.ClearSelected();
                    Assert.False(ok.Enabled);
                    form.Controls.OfType<Button>().Single(b => b.Name == "bttnCancel").PerformClick();
                };

                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                Assert.Equal(string.Empty, Picked(form));
            }
        }
    }
}
