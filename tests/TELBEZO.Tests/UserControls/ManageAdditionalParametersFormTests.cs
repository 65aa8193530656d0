using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.UserControls;
using Xunit;

namespace TELBEZO.Tests.UserControls
{
    /// <summary>The form that manages the additional (not yet in the project) parameters a filter may offer.</summary>
    public class ManageAdditionalParametersFormTests
    {
        [Fact]
        public void Form_ListsTheCurrentParametersAndLeavesTheCallersListAlone()
        {
            Document document = Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Project.json"), null);
            ParameterChoicesDS current = new ParameterChoicesDS();
            current.ParameterChoiceForge.AddParameterChoiceForgeRow("Fire Rating", "autodesk.spec:spec.string-2.0.0", string.Empty);
            current.ParameterChoiceForge.AddParameterChoiceForgeRow("Head Height", "autodesk.spec.aec:length-2.0.0", string.Empty);

            using (frmManageAdditionalParameters form = new frmManageAdditionalParameters("key", document, current))
            {
                // Specs the dashboard data doesn't know are shown as errors.
                Assert.Equal(new[] { "Fire Rating:<Error>", "Head Height:<Error>" },
                             form.lvwCustomParameters.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[1].Text).ToArray());
                Assert.Equal(DialogResult.Cancel, form.DialogResult);

                ParameterChoicesDS updated = form.GetUpdatedParametersList();
                Assert.NotSame(current, updated);
                Assert.NotNull(updated.ParameterChoiceForge.FindByParameterNameSpecTypeIdTypeIdVersionless("Head Height", "autodesk.spec.aec:length-2.0.0"));
            }
        }
    }
}
