using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;
using static TELBEZO.Tests.SheetGenerator.ViewShapesWindowTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// SITEVIEWSHAPES' window as the command makes it (its constructor runs up to the product data's key check), on the
    /// stand-in drawing of ViewJobTests with a plan group "Site 1" saved in it by an earlier run (print area block
    /// 30 x 20 at scale 1:1).
    /// </summary>
    [Collection("Acad")]
    public class GridViewShapesWindowTests
    {
        private const string Drawing = "../SheetGenerator/profiles.json";

        private static PlanGroup SavedPlanGroup(Database db)
        {
            var group = (PlanGroup)New("PlanGroup", "Site 1", db);
            group.SiteSettings.ViewportScale = "1:1";
            var groups = new List<PlanGroup> { group };
            Call(T("SheetGenerator"), null, "StorePlanGroupsToDrawing", db, groups);
            Call(T("SheetGenerator"), null, "StoreLastSelectedPlanGroupToDrawing", db, group);
            return group;
        }

        /// <summary>Shows the window; no window manager activates it here, so its activation (which reads the drawing's
        /// plan groups into its lists) is raised where the system raises it, before it is shown.</summary>
        private static void Show(Form form)
        {
            form.Load += (s, e) => typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
            form.Show();
        }

        private static Button Button(Control parent, string text) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c as Button }.Concat(new[] { Button(c, text) })).FirstOrDefault(b => b != null && b.Text == text);

        /// <summary>SITEVIEWSHAPES' window: the saved plan group's settings show in its controls; the viewports are set to
        /// overlap and Generate runs the job (the user picks the first block's corner (100,100) and the box's (155,135):
        /// four print area blocks); closing saves the group with its blocks and the change back into the drawing.</summary>
        [Fact]
        public void SiteViewShapesWindow_ShowsThePlanGroup_GeneratesItsBlocks_AndSavesItInTheDrawing()
        {
            using (var s = new AcadSession(Drawing, "100,100", "155,135", "dialog: OK", "dialog: OK"))
            {
                var db = s.Document.Database;
                SavedPlanGroup(db);
                FreshUserSettings();
                var form = MakeBehindTheKeyCheck("GridViewShapesForm", s.Document);
                using (var closing = new Closing(form))
                {
                    Show(form);
                    Assert.Equal("Site 1", Field<ComboBox>(form, "PlanGroupComboBox").Text);
                    Assert.Equal("PrintAreaBlock", Field<ComboBox>(form, "PlanPrintAreaBlockComboBox").Text);
                    Assert.Equal("1:1", Field<ComboBox>(form, "PlanGroupScaleFactorComboBox").SelectedItem);
                    Assert.True(Field<RadioButton>(form, "ClipAtMatchlineButton").Checked);

                    Field<RadioButton>(form, "OverlapViewportsButton").Checked = true;
                    Button(form, "Generate").PerformClick();
                    form.Close();

                    Assert.True(closing.Began);
                    Assert.Equal(new[] { "The authorization key is invalid." }, closing.Refusals);
                    var group = ((List<PlanGroup>)Call(T("SheetGenerator"), null, "ReadPlanGroupsFromDrawing", db)).Single();
                    Assert.False(group.SiteSettings.ClipAtMatchline);
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        var positions = group.BlockReferences.Select(h => ((BlockReference)tr.GetObject(db.GetObjectId(false, h, 0), OpenMode.ForRead)).Position).OrderBy(p => p.Y).ThenBy(p => p.X);
                        Assert.Equal(new[] { new Point3d(100, 100, 0), new Point3d(130, 100, 0), new Point3d(100, 120, 0), new Point3d(130, 120, 0) }, positions);
                    }
                }
            }
        }

        /// <summary>The window's Delete removes its only plan group (the deletion confirmed): the list is left on its entry
        /// that starts a new group, with no group chosen; closing saves the drawing's plan groups without it.</summary>
        [Fact]
        public void SiteViewShapesWindow_DeletingItsOnlyPlanGroup_SavesTheRemovalOnClosing()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK", "dialog: OK"))
            {
                var db = s.Document.Database;
                SavedPlanGroup(db);
                FreshUserSettings();
                var form = MakeBehindTheKeyCheck("GridViewShapesForm", s.Document);
                using (new Closing(form))
                {
                    Show(form);
                    Button(form, "Delete").PerformClick();
                    Assert.Equal("<Create New>", Field<ComboBox>(form, "PlanGroupComboBox").Text);
                    form.Close();

                    Assert.StartsWith("[Dialog] Delete Plan Group:", s.Dialogs[0]);
                    Assert.Empty((List<PlanGroup>)Call(T("SheetGenerator"), null, "ReadPlanGroupsFromDrawing", db));
                }
            }
        }

        /// <summary>The window's name template button opens the plan group's name template dialog (EditNameTemplateForm, its
        /// resources read), which is answered OK: the group's sheet name is shown again.</summary>
        [Fact]
        public void SiteViewShapesWindow_OpensThePlanGroupsNameTemplateDialog()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                SavedPlanGroup(s.Document.Database);
                FreshUserSettings();
                var form = MakeBehindTheKeyCheck("GridViewShapesForm", s.Document);
                using (new Closing(form))
                {
                    Show(form);
                    Field<TextBox>(form, "PlanGroupDescriptionTextBox").Text = "";
                    Button(form, "Name template...").PerformClick();

                    Assert.Equal(new[] { "[Dialog] 39168:" }, s.Dialogs.Select(d => d.Substring(0, d.IndexOf(':') + 1)));
                    Assert.Equal("100", Field<TextBox>(form, "PlanGroupDescriptionTextBox").Text);
                }
            }
        }
    }
}
