using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.LayoutWindowTests;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// PROFILEVIEWSHAPES' window made as the command makes it (the drawing and its profile views), up to the licence
    /// refusal in its constructor, then run as a user would on the profile views drawing (two profile views of
    /// "Alignment 1", a 30 x 20 print area block drawn about its middle left point, a masking block, a pipe network
    /// "Storm").
    /// </summary>
    [Collection("Acad")]
    public class ProfileViewShapesWindowTests
    {
        private const string Profiles = "../SheetGenerator/profiles.json";

        private static object Enum(string type, string value) => System.Enum.Parse(T(type), value);

        /// <summary>Opening, the window lists the drawing's alignments, blocks and layers (its four layer lists hold
        /// layers, not pipe networks) and shows the saved settings; Next fills the scale page with the drawing's
        /// annotation scale, which the user sets to 10; Finish frames each profile view with a print area block scaled
        /// by it (300 x 200 at the view's lower left); closing writes the settings back.</summary>
        [Fact]
        public void ProfileViewShapesWindow_ShowsTheSavedSettings_FinishFramesTheViews_AndClosingWritesThemBack()
        {
            using (var s = new AcadSession(Profiles, "dialog: OK", "dialog: OK", "dialog: OK"))
            {
                var db = s.Document.Database;
                var saved = FreshUserSettings();
                saved.ProfileViewShapesSettings = new ProfileViewShapesSettings { PositioningAlignWithPlanMatchline = false, MaskingOverBufferArea = false, ViewportScale = "20" };
                var form = Behind("ProfileViewShapesForm", s.Document, Call(T("SheetGenerator"), null, "GetProfileViews", db, Enum("ObjectHostStatus", "All")));
                Run(form, "ProfileViewShapesForm_Load", form, EventArgs.Empty);

                Assert.Equal("Alignment 1", Control<ComboBox>(form, "MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL").Text);
                Assert.Equal("PrintAreaBlock", Control<ComboBox>(form, "EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK").Text);
                Assert.Equal("MaskingBlock", Control<ComboBox>(form, "HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF").Text);
                var layers = Control<ComboBox>(form, "KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO");
                Assert.Equal("0", layers.Text);
                Assert.DoesNotContain("Storm", layers.Items.Cast<string>());
                Assert.False(Control<RadioButton>(form, "rdiAlignWithPlanMatchline").Checked);
                Assert.False(Control<CheckBox>(form, "cbxMaskingOverBufferArea").Checked);
                Assert.Equal("20", Control<Control>(form, "HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM").Text);

                var wizard = Control<TabControl>(form, "tabControl");
                Run(form, "WizardNextButton_Click", form, EventArgs.Empty);
                var toScale = new TabControlCancelEventArgs(wizard.TabPages[1], 1, false, TabControlAction.Selecting);
                Run(form, "WizardControl_Selecting", wizard, toScale);
                Assert.False(toScale.Cancel, string.Join("\n", s.Dialogs));
                wizard.SelectedIndex = 1;
                var scale = Control<Control>(form, "HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM");
                Assert.Equal(Call(T("SheetGenerator"), null, "GetCurrentAnnotationScale", db).ToString(), scale.Text);
                scale.Text = "10";
                Run(form, "WizardNextButton_Click", form, EventArgs.Empty);

                Assert.True(form.IsDisposed, string.Join("\n", s.Dialogs));
                var frames = ((IEnumerable)Call(T("SheetGenerator"), null, "GetSheetGeneratorBlockReferences", db, Enum("SheetGeneratorEntityType", "ProfilePrintAreaBlock"), Enum("ObjectHostStatus", "Direct"), "PrintAreaBlock", "")).Cast<object>();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var extents = frames.Select(b => ((BlockReference)tr.GetObject((ObjectId)b.GetType().GetField("Id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(b), OpenMode.ForRead)).GeometricExtents).OrderBy(e => -e.MinPoint.Y).ToList();
                    Assert.Equal(new[] { new Point3d(0, -2000, 0), new Point3d(0, -3500, 0) }, extents.Select(e => e.MinPoint));
                    Assert.Equal(new[] { new Point3d(300, -1800, 0), new Point3d(300, -3300, 0) }, extents.Select(e => e.MaxPoint));
                }

                Run(form, "ProfileViewShapesForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                var written = FreshSaved().ProfileViewShapesSettings;
                Assert.Equal("10", written.ViewportScale);
                Assert.False(written.PositioningAlignWithPlanMatchline);
                Assert.Equal("MaskingBlock", written.MaskingBlockName);
            }
        }
    }
}
