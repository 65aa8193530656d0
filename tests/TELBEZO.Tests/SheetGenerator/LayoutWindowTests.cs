using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.Tests.Acad;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// The layout windows (CREATELAYOUTS, CREATESITELAYOUTS, UPDATELAYOUTS, UPDATESITELAYOUTS) made as their commands make
    /// them, up to the key's or the licence's refusal in their constructors (their layout and resources built, the drawing set),
    /// then run from there as a user would: the saved settings shown when the window opens, the job run by its Finish
    /// on a stand-in drawing, and the settings written back when it closes. The drawing: view shapes 0+00..10+00 along
    /// "Alignment 1", a sheet layout "Layout" (its own viewport and a print area block) the new layouts are copied from,
    /// saved as "road.dwg" in a folder of its own beside an empty sheet set.
    /// </summary>
    [Collection("Acad")]
    public class LayoutWindowTests
    {
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        internal static T Control<T>(object form, string name) => (T)form.GetType().GetField(name, Any).GetValue(form);

        internal static object Run(object form, string method, params object[] args) => Call(form.GetType(), form, method, args);

        /// <summary>The saved user settings the windows read, fresh for each test (as a first run has them).</summary>
        internal static UserSettings FreshUserSettings()
        {
            var settings = new UserSettings();
            typeof(UserSettings).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
            return settings;
        }

        /// <summary>The user settings as the window left them, read back from the file it wrote.</summary>
        internal static UserSettings FreshSaved()
        {
            typeof(UserSettings).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return (UserSettings)typeof(UserSettings).GetMethod("GetInstance", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>The window as its command makes it, as its constructor leaves it at the key or licence refusal.</summary>
        internal static Form Behind(string type, params object[] args)
        {
            var t = T(type);
            var form = (Form)FormatterServices.GetUninitializedObject(t);
            GC.SuppressFinalize(form);
            var ctor = t.GetConstructors(Any).Single(c => c.GetParameters().Length == args.Length);
            var refusal = Assert.Throws<TargetInvocationException>(() => ctor.Invoke(form, args)).InnerException;
            Assert.True(refusal is UnauthorizedAccessException || refusal.Message.Contains("icens"), refusal.ToString());
            return form;
        }

        /// <summary>Runs a job on a thread of its own and fails the test if it doesn't end (the product's copy loops retried
        /// for ever when a copy kept failing).</summary>
        internal static void Guarded(Action job)
        {
            Exception error = null;
            var thread = new Thread(() => { try { job(); } catch (Exception e) { error = e; } }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the job did not end");
            if (error != null) throw new TargetInvocationException(error);
        }

        /// <summary>The sheet set the window shows (its label and the tag its path is kept in), as the window's sheet set
        /// setter shows it: that setter names WPF's MessageBox (for a sheet set whose folder is missing), which Mono can't
        /// load, so under Mono the window's load stops there.</summary>
        internal static void SheetSetShown(Form form, string sheetSet)
        {
            Control<Label>(form, "lblSheetSetFile").Text = Path.GetFileName(sheetSet);
            Control<Label>(form, "lblSheetSetFile").Tag = sheetSet;
        }

        /// <summary>A north arrow block "NorthArrow" (a 10 x 10 square) in the drawing.</summary>
        private static void AddNorthArrow(LayoutDrawing d, Database db)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                var arrow = new BlockTableRecord { Name = "NorthArrow" };
                blocks.Add(arrow);
                tr.AddNewlyCreatedDBObject(arrow, true);
                var square = new Polyline { Closed = true, Layer = "0" };
                foreach (var (x, y) in new[] { (0, 0), (10, 0), (10, 10), (0, 10) })
                    square.AddVertexAt(square.NumberOfVertices, new Autodesk.AutoCAD.Geometry.Point2d(x, y), 0, 0, 0);
                arrow.AppendEntity(square);
                tr.AddNewlyCreatedDBObject(square, true);
                tr.Commit();
            }
        }

        /// <summary>A second template layout "Bare Sheet" (listed before "Layout"): its own viewport, no print area block.</summary>
        private static void AddBareSheet(LayoutDrawing d, Database db)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var sheet = new BlockTableRecord { Name = BlockTableRecord.PaperSpace + "1" };
                ((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite)).Add(sheet);
                tr.AddNewlyCreatedDBObject(sheet, true);
                var own = new Viewport { Width = 420, Height = 297, CenterPoint = new Autodesk.AutoCAD.Geometry.Point3d(210, 148.5, 0) };
                sheet.AppendEntity(own);
                tr.AddNewlyCreatedDBObject(own, true);
                var layout = new Layout { LayoutName = "Bare Sheet", BlockTableRecordId = sheet.ObjectId, TabOrder = 2 };
                ((DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForWrite)).SetAt("Bare Sheet", layout);
                tr.AddNewlyCreatedDBObject(layout, true);
                tr.Commit();
            }
        }

        /// <summary>The viewport on a layout of a drawing (after the layout's own).</summary>
        internal static Viewport FirstViewport(Transaction tr, Database db, OpenMode mode, string layoutName)
        {
            var layout = ((DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead)).Cast<DBDictionaryEntry>().First(e => e.Key.StartsWith(layoutName)).Value;
            var block = (BlockTableRecord)tr.GetObject(((Layout)tr.GetObject(layout, OpenMode.ForRead)).BlockTableRecordId, OpenMode.ForRead);
            return block.Cast<ObjectId>().Select(id => tr.GetObject(id, mode)).OfType<Viewport>().Skip(1).First();
        }

        /// <summary>Pans and zooms a layout's viewport away from its view shape; gives where it was aimed.</summary>
        internal static (Autodesk.AutoCAD.Geometry.Point3d Target, double Height) MoveViewport(Database db, string layoutName)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var viewport = FirstViewport(tr, db, OpenMode.ForWrite, layoutName);
                var aimed = (viewport.ViewTarget, viewport.ViewHeight);
                viewport.ViewTarget = new Autodesk.AutoCAD.Geometry.Point3d(-500, 70, 0);
                viewport.ViewHeight = 1;
                tr.Commit();
                return aimed;
            }
        }

        /// <summary>A plan group "PG" of two site view shapes, as SITEVIEWSHAPES and CREATESITELAYOUTS leave it: print area
        /// blocks (scale 10) whose first attribute holds the sheet id, closed polylines around them, each with
        /// its plan group data, and the group (its site settings: sheet set storage, layouts named "PG &lt;sheet id&gt;",
        /// no matchline blocks) stored in the drawing as its last selected one.</summary>
        private static void AddSitePlanGroup(LayoutDrawing d, Database db)
        {
            var group = new PlanGroup("PG", db)
            {
                SiteSettings = new SiteSettings { ViewportScale = "1:1", CreateMatchlineBlocks = false, LayoutStorageMode = LayoutStorageType.DrawingSheetSet, SheetSetFile = d.SheetSet, LayoutNameTemplate = "<PlanGroupName> <PrintAreaBlockSheetNumber>" }
            };
            LayoutJobTests.AddSiteViewShapes(db, group);
            Call(T("SheetGenerator"), null, "StorePlanGroupsToDrawing", db, new System.Collections.Generic.List<PlanGroup> { group });
            Call(T("SheetGenerator"), null, "StoreLastSelectedPlanGroupToDrawing", db, group);
        }

        /// <summary>The plan groups as the site commands read them before making their window.</summary>
        private static System.Collections.Generic.List<PlanGroup> PlanGroups(Database db) =>
            (System.Collections.Generic.List<PlanGroup>)Call(T("SheetGenerator"), null, "ReadPlanGroupsFromDrawingAndXrefs", db);

        /// <summary>The sheet drawing "road site.dwg" CREATESITELAYOUTS' job makes of plan group PG (layouts "PG A-1" and
        /// "PG A-2"), listed in the sheet set.</summary>
        private static string SiteSheets(LayoutDrawing d)
        {
            var group = PlanGroups(d.Document.Database).Single();
            var create = new CreateLayoutsSiteSettings { PlanGroup = "PG", DrawingNameTemplate = "<DrawingName> site" };
            var found = Call(T("SheetGenerator"), null, "GetSiteLayoutCreateableViewshapePolylines", d.Document.Database, group.SiteSettings, create, group, true);
            Guarded(() => Call(T("Classes.SiteLayouts"), New("Classes.SiteLayouts", d.Document, group.SiteSettings, create), "CreateSiteLayouts", found, group));
            return d.InFolder("road site.dwg");
        }

        /// <summary>The layouts of a saved drawing.</summary>
        private static string[] LayoutsIn(string file)
        {
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(file, FileShare.Read, true, null);
                using (var tr = db.TransactionManager.StartTransaction())
                    return ((DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead)).Cast<DBDictionaryEntry>()
                        .Select(e => (Layout)tr.GetObject(e.Value, OpenMode.ForRead)).OrderBy(l => l.TabOrder).Select(l => l.LayoutName).ToArray();
            }
        }

        /// <summary>The drawing the layout windows open on, saved as "road.dwg" in a folder of its own and opened again
        /// under its full path (as AutoCAD names an open drawing), beside an empty sheet set "sheets.dst".</summary>
        internal sealed class LayoutDrawing : IDisposable
        {
            internal readonly AcadSession Session;
            internal readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            internal readonly string SheetSet;
            internal Autodesk.AutoCAD.ApplicationServices.Document Document;

            internal LayoutDrawing(Action<LayoutDrawing, Database> add = null)
            {
                Session = new AcadSession(Drawing, "dialog: OK", "dialog: OK", "dialog: OK");
                Directory.CreateDirectory(Folder);
                SheetSet = Path.Combine(Folder, "sheets.dst");
                File.WriteAllText(SheetSet, "{\"NewSheetLocation\":{\"FileName\":" + Newtonsoft.Json.JsonConvert.ToString(Folder) + "}}");
                Call(T("ViewShapes"), New("ViewShapes", Session.Document, new GeneralSettings(), new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" }), "CreateOrUpdate");
                var db = Session.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    var paper = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.PaperSpace], OpenMode.ForWrite);
                    var own = new Viewport { Width = 420, Height = 297, CenterPoint = new Autodesk.AutoCAD.Geometry.Point3d(210, 148.5, 0) };
                    paper.AppendEntity(own);
                    tr.AddNewlyCreatedDBObject(own, true);
                    var printArea = new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(10, 10, 0), blocks["PrintAreaBlock"]);
                    paper.AppendEntity(printArea);
                    tr.AddNewlyCreatedDBObject(printArea, true);
                    var layouts = (DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForWrite);
                    var layout = new Layout { LayoutName = "Layout", BlockTableRecordId = paper.ObjectId };
                    layouts.SetAt("Layout", layout);
                    tr.AddNewlyCreatedDBObject(layout, true);
                    tr.Commit();
                }
                add?.Invoke(this, db);
                var file = Path.Combine(Folder, "road.dwg");
                db.SaveAs(file, DwgVersion.Current);
                Document = AcadApp.DocumentManager.Open(file, false);
            }

            internal string InFolder(string name) => Path.Combine(Folder, name);

            public void Dispose()
            {
                foreach (var doc in AcadApp.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().Where(d => d != Session.Document).ToList())
                    Autodesk.AutoCAD.StandIn.Session.Close(doc);
                Session.Dispose();
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>CREATELAYOUTS' window: opening, it shows the saved settings (plan only, 4 layouts a drawing, the sheet
        /// set, the template layout "Layout" rather than "Bare Sheet" listed before it); its view shape page lists the plan
        /// view shapes; Finish makes the sheet drawings (4, 4 and 2 layouts); closing writes the settings back (the layouts
        /// a drawing changed to 5).</summary>
        [Fact]
        public void CreateLayoutsWindow_ShowsTheSavedSettings_FinishMakesTheSheets_AndClosingWritesThemBack()
        {
            using (var d = new LayoutDrawing(AddBareSheet))
            {
                var saved = FreshUserSettings();
                saved.CreateLayoutsSettings = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, NumberOfLayoutsPerDrawing = 4, LayoutName = "Layout" };
                saved.GeneralSettings = new GeneralSettings { SheetSetFile = d.SheetSet, LayoutStorageMode = LayoutStorageType.DrawingSheetSet };

                var form = Behind("CreateLayoutsForm", d.Document);
                Run(form, "MainForm_Shown", form, EventArgs.Empty);

                Assert.True(Control<RadioButton>(form, "rbtPlanOnly").Checked);
                Assert.Equal(4, Control<NumericUpDown>(form, "nudLayoutsPerDrawing").Value);
                Assert.Equal("Alignment 1", Control<ComboBox>(form, "cmbAlignment").Text);
                Assert.True(Control<RadioButton>(form, "rbtDrawingSheetSet").Checked);
                SheetSetShown(form, d.SheetSet);

                Control<NumericUpDown>(form, "nudLayoutsPerDrawing").Value = 5;
                var wizard = Control<TabControl>(form, "wizardControl");
                Run(form, "wizardControl_Selecting", wizard, new TabControlCancelEventArgs(wizard.TabPages[1], 1, false, TabControlAction.Selecting));
                Assert.Equal(10, Control<DataGridView>(form, "dgvViewshapes").Rows.Count);
                Assert.Equal("Layout", Control<ComboBox>(form, "cmbLayout").Text);
                wizard.SelectedIndex = 1;
                Guarded(() => Run(form, "CreateLayouts"));

                Assert.Equal(new[] { "Layout 1 (Alignment 1 [0+00 - 1+00])", "Layout 2 (Alignment 1 [1+00 - 2+00])", "Layout 3 (Alignment 1 [2+00 - 3+00])", "Layout 4 (Alignment 1 [3+00 - 4+00])", "Layout 5 (Alignment 1 [4+00 - 5+00])" },
                    LayoutsIn(d.InFolder("road 1 (Alignment 1 [0+00 - 5+00]).dwg")));
                Assert.Equal(5, LayoutsIn(d.InFolder("road 2 (Alignment 1 [5+00 - 10+00]).dwg")).Length);
                Assert.True(form.IsDisposed);

                Run(form, "MainForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.Equal(5, FreshSaved().CreateLayoutsSettings.NumberOfLayoutsPerDrawing);
                Assert.True(FreshSaved().CreateLayoutsSettings.PlanOnly);
            }
        }

        /// <summary>UPDATELAYOUTS' window, opened in a new session (the settings read from their file) in a sheet drawing
        /// CREATELAYOUTS made (two layouts' viewports since panned away): it shows the saved settings (plan only, the north
        /// arrow); its last page lists the drawing's ten layouts from the first, each with the view shape range it shows,
        /// ticked; with the second unticked, Finish aims the first's viewport at its view shape again and leaves the
        /// second's; closing writes the settings back.</summary>
        [Fact]
        public void UpdateLayoutsWindow_ShowsTheSavedSettings_FinishAimsTheLayoutsAgain_AndClosingWritesThemBack()
        {
            using (var d = new LayoutDrawing(AddNorthArrow))
            {
                var general = new GeneralSettings { SheetSetFile = d.SheetSet, LayoutStorageMode = LayoutStorageType.DrawingSheetSet };
                var create = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, DrawingNameTemplate = "<DrawingName> sheets" };
                var found = Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", d.Document.Database, general, create);
                Guarded(() => Call(T("Layouts"), New("Layouts", d.Document, general, create), "CreateLayouts", found));
                var sheets = AcadApp.DocumentManager.Open(d.InFolder("road sheets.dwg"), false);
                var aimed = MoveViewport(sheets.Database, "Layout 1 ");
                MoveViewport(sheets.Database, "Layout 2 ");

                var saved = FreshUserSettings();
                saved.UpdateLayoutsSettings = new UpdateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, AlignmentName = "Alignment 1", NorthArrowBlockName = "NorthArrow" };
                saved.GeneralSettings = general;
                Run(saved, "WriteSettings");
                FreshSaved();
                var form = Behind("UpdateLayoutsForm", sheets);
                Run(form, "MainForm_Shown", form, EventArgs.Empty);

                Assert.True(Control<RadioButton>(form, "rbtPlanOnly").Checked);
                Assert.Equal("NorthArrow", Control<ListBox>(form, "lstNorthArrowBlock").SelectedItem);
                Assert.Equal("Alignment 1", Control<ComboBox>(form, "cmbAlignment").Text);
                SheetSetShown(form, d.SheetSet);

                var wizard = Control<TabControl>(form, "wizardControl");
                Run(form, "wizardControl_Selecting", wizard, new TabControlCancelEventArgs(wizard.TabPages[2], 2, false, TabControlAction.Selecting));
                var rows = Control<DataGridView>(form, "dgvRangesAndLayouts").Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal(10, rows.Count);
                Assert.Equal(new object[] { "Layout 1 (Alignment 1 [0+00 - 1+00])", "Plan:  0+00  -  1+00" }, new[] { rows[0].Cells["dgvcLayoutName"].Value, rows[0].Cells["dgvcStationRange"].Value });
                Assert.All(rows, r => Assert.Equal(true, r.Cells["dgvcUpdate"].Value));
                rows[1].Cells["dgvcUpdate"].Value = false;
                wizard.SelectedIndex = 2;
                Run(form, "UpdateLayouts");

                Assert.True(form.IsDisposed, string.Join("\n", d.Session.Dialogs));
                using (var tr = sheets.Database.TransactionManager.StartTransaction())
                {
                    var updated = FirstViewport(tr, sheets.Database, OpenMode.ForRead, "Layout 1 ");
                    Assert.True(updated.ViewTarget.IsEqualTo(aimed.Target), updated.ViewTarget + " " + aimed.Target);
                    Assert.Equal(aimed.Height, updated.ViewHeight, 6);
                    Assert.Equal(1, FirstViewport(tr, sheets.Database, OpenMode.ForRead, "Layout 2 ").ViewHeight);
                }

                Control<CheckBox>(form, "chkInsertMatchlineBlocks").Checked = false;
                Run(form, "MainForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.False(FreshSaved().GeneralSettings.CreateMatchlineBlocks);
                Assert.Equal("NorthArrow", FreshSaved().UpdateLayoutsSettings.NorthArrowBlockName);
            }
        }

        /// <summary>CREATELAYOUTS' window set to make the layouts in the current drawing, on a machine that holds no default
        /// sheet set file ("TELBEZO-SG Layouts.dst") in any of the template folders: Finish says the file cannot be found
        /// and makes no layout.</summary>
        [Fact]
        public void CreateLayoutsWindow_InTheCurrentDrawing_SaysWhenTheDefaultSheetSetFileIsMissing()
        {
            using (var d = new LayoutDrawing())
            {
                var saved = FreshUserSettings();
                saved.CreateLayoutsSettings = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, LayoutName = "Layout" };
                saved.GeneralSettings = new GeneralSettings { SheetSetFile = d.SheetSet, LayoutStorageMode = LayoutStorageType.CurrentDrawing };

                var form = Behind("CreateLayoutsForm", d.Document);
                Run(form, "MainForm_Shown", form, EventArgs.Empty);
                var wizard = Control<TabControl>(form, "wizardControl");
                Run(form, "wizardControl_Selecting", wizard, new TabControlCancelEventArgs(wizard.TabPages[1], 1, false, TabControlAction.Selecting));
                wizard.SelectedIndex = 1;
                Run(form, "CreateLayouts");

                Assert.Equal(new[] { "The default sheet set file cannot be found." }, d.Session.Dialogs.Where(t => !t.Contains("license")).Select(t => t.Substring(t.IndexOf(": ") + 2, t.LastIndexOf(" ->") - t.IndexOf(": ") - 2)));
                using (var tr = d.Document.Database.TransactionManager.StartTransaction())
                    Assert.Equal(new[] { "Layout" }, ((DBDictionary)tr.GetObject(d.Document.Database.LayoutDictionaryId, OpenMode.ForRead)).Cast<DBDictionaryEntry>().Select(e => e.Key).Where(k => k != "Model"));
                Assert.False(form.IsDisposed);
            }
        }

        /// <summary>CREATESITELAYOUTS' window: opening, it shows the drawing's last plan group (PG) with its saved site
        /// settings and the user's layout settings (the template layout "Layout", not "Bare Sheet"); its view shape page
        /// lists the group's two site view shapes by sheet id (its selection can be cleared); Finish makes the sheet drawing
        /// with a layout per sheet id; closing writes the settings back and leaves the plan group in the drawing the window
        /// ends in.</summary>
        [Fact]
        public void CreateSiteLayoutsWindow_ShowsThePlanGroupsSettings_FinishMakesItsSheets_AndClosingWritesThemBack()
        {
            using (var d = new LayoutDrawing((drawing, db) => { AddSitePlanGroup(drawing, db); AddBareSheet(drawing, db); }))
            {
                var saved = FreshUserSettings();
                saved.CreateLayoutsSiteSettings = new CreateLayoutsSiteSettings { PlanGroup = "PG", DrawingNameTemplate = "<DrawingName> site", LayoutName = "Layout" };
                var form = Behind("Forms.CreateLayoutsGridForm", d.Document, PlanGroups(d.Document.Database));
                Run(form, "CreateLayoutsGridForm_Shown", form, EventArgs.Empty);

                Assert.Equal("PG", Control<ComboBox>(form, "cmbGroupIdName").Text);
                Assert.Equal("<PlanGroupName> <PrintAreaBlockSheetNumber>", Control<TextBox>(form, "txtLayoutNameTemplate").Text);
                Assert.Equal("<DrawingName> site", Control<TextBox>(form, "txtNewDrawingNameTemplate").Text);
                Assert.Equal("1:1", Control<ComboBox>(form, "cmbViewportScale").SelectedItem);
                Assert.True(Control<RadioButton>(form, "rbtDrawingSheetSet").Checked);
                SheetSetShown(form, d.SheetSet);

                var wizard = Control<TabControl>(form, "wizardControl");
                Run(form, "wizardControl_Selecting", wizard, new TabControlCancelEventArgs(wizard.TabPages[1], 1, false, TabControlAction.Selecting));
                Assert.Equal(new[] { "A-1", "A-2" }, Control<DataGridView>(form, "dgvViewshapes").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["dgvcViewshapeLayoutId"].Value));
                Control<DataGridView>(form, "dgvViewshapes").ClearSelection();
                Run(form, "wizardControl_Selecting", wizard, new TabControlCancelEventArgs(wizard.TabPages[2], 2, false, TabControlAction.Selecting));
                Assert.Equal("Layout", Control<ComboBox>(form, "cmbLayout").Text);
                wizard.SelectedIndex = 2;
                Guarded(() => Run(form, "CreateLayouts"));

                Assert.True(form.IsDisposed, string.Join("\n", d.Session.Dialogs));
                Assert.Equal(new[] { "PG A-1", "PG A-2" }, LayoutsIn(d.InFolder("road site.dwg")));

                Control<TextBox>(form, "txtNewDrawingNameTemplate").Text = "<DrawingName> sheets";
                Run(form, "CreateLayoutsGridForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.Equal("<DrawingName> sheets", FreshSaved().CreateLayoutsSiteSettings.DrawingNameTemplate);
                Assert.Equal("1:1", FreshSaved().SiteSettings.ViewportScale);
                var open = (System.Collections.Generic.List<PlanGroup>)Call(T("SheetGenerator"), null, "ReadPlanGroupsFromDrawing", AcadApp.DocumentManager.MdiActiveDocument.Database);
                Assert.Equal(new[] { "PG" }, open.Select(g => g.PlanGroupName));
            }
        }

        /// <summary>UPDATESITELAYOUTS' window, opened in the drawing of plan group PG after CREATESITELAYOUTS made its sheet
        /// drawing (a layout's viewport since panned away): it shows the group's site settings and the user's north
        /// arrow, and lists the sheets the sheet set holds, ticked; Finish aims the moved viewport at its site view shape
        /// again; closing writes the settings back.</summary>
        [Fact]
        public void UpdateSiteLayoutsWindow_ListsTheSheetSetsSheets_FinishAimsThemAgain_AndClosingWritesTheSettingsBack()
        {
            using (var d = new LayoutDrawing((drawing, db) => { AddSitePlanGroup(drawing, db); AddNorthArrow(drawing, db); }))
            {
                var file = SiteSheets(d);
                var sheets = AcadApp.DocumentManager.Open(file, false);
                var aimed = MoveViewport(sheets.Database, "PG A-1");
                sheets.CloseAndSave(file);

                var saved = FreshUserSettings();
                saved.UpdateSiteLayoutsSettings = new UpdateSiteLayoutsSettings { NorthArrowBlockName = "NorthArrow" };
                var form = Behind("Forms.UpdateLayoutsGridForm", d.Document, PlanGroups(d.Document.Database));
                Run(form, "UpdateLayoutsGridForm_Load", form, EventArgs.Empty);

                Assert.Equal("PG", Control<ComboBox>(form, "planGroupNameCmbBx").Text);
                Assert.Equal("<PlanGroupName> <PrintAreaBlockSheetNumber>", Control<TextBox>(form, "txtLayoutNameTemplate").Text);
                Assert.Equal("1:1", Control<ComboBox>(form, "cmbViewportScale").SelectedItem);
                Assert.Equal("NorthArrow", Control<ComboBox>(form, "cmbNorthArrowBlockName").Text);
                Assert.True(Control<RadioButton>(form, "rbContractorGen").Checked);
                Assert.Equal(new[] { "True " + file + " PG A-1 A-1", "True " + file + " PG A-2 A-2" },
                    Control<DataGridView>(form, "uiDataGridViewSheets").Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))));
                SheetSetShown(form, d.SheetSet);
                Control<TabControl>(form, "wizardControl").SelectedIndex = 1;
                Guarded(() => Run(form, "CLEANUP_ALL_LAYOUTS_ClickEvent"));

                Assert.True(form.IsDisposed, string.Join("\n", d.Session.Dialogs));
                using (var db = new Database(false, true))
                {
                    db.ReadDwgFile(file, FileShare.Read, true, null);
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        var updated = FirstViewport(tr, db, OpenMode.ForRead, "PG A-1");
                        Assert.True(updated.ViewTarget.IsEqualTo(aimed.Target), updated.ViewTarget + " " + aimed.Target);
                        Assert.Equal(aimed.Height, updated.ViewHeight, 6);
                    }
                }

                Control<TextBox>(form, "txtLayoutNameTemplate").Text = "<PlanGroupName> sheet <PrintAreaBlockSheetNumber>";
                Run(form, "UpdateLayoutsGridForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                Assert.Equal("NorthArrow", FreshSaved().UpdateSiteLayoutsSettings.NorthArrowBlockName);
                Assert.Equal("<PlanGroupName> sheet <PrintAreaBlockSheetNumber>", FreshSaved().SiteSettings.LayoutNameTemplate);
            }
        }

        /// <summary>The plan groups the site commands list, read from a drawing and its xrefs: a drawing whose own plan
        /// group text can't be read lists none of its own, and the group of the drawing it references (PG) is still listed.</summary>
        [Fact]
        public void PlanGroups_OfAnXrefAreListedBesideADrawingWhoseOwnCantBeRead()
        {
            using (var d = new LayoutDrawing(AddSitePlanGroup))
            using (var host = new Database(true, true))
            {
                var info = new DatabaseSummaryInfoBuilder(host.SummaryInfo);
                info.CustomPropertyTable.Add("SheetGeneratorPlanGroups", "[{");
                host.SummaryInfo = info.ToDatabaseSummaryInfo();
                using (var tr = host.TransactionManager.StartTransaction())
                {
                    var xref = new BlockTableRecord { Name = "road", IsFromExternalReference = true, PathName = d.InFolder("road.dwg") };
                    ((BlockTable)tr.GetObject(host.BlockTableId, OpenMode.ForWrite)).Add(xref);
                    tr.AddNewlyCreatedDBObject(xref, true);
                    tr.Commit();
                }

                Assert.Equal(new[] { "PG" }, PlanGroups(host).Select(g => g.PlanGroupName));
            }
        }

        /// <summary>The plan group naming dialog, made as its callers make it (its icon read from its resources): OK stays
        /// off until a name other than blanks is typed, and the name comes back trimmed.</summary>
        [Fact]
        public void PlanGroupNameDialog_WantsANameAndGivesItTrimmed()
        {
            using (var form = (Form)Activator.CreateInstance(T("Forms.PlanGroupNameForm")))
            {
                var ok = Control<Button>(form, "okButton");
                var name = Control<TextBox>(form, "nameTextBox");
                name.Text = "   ";
                Assert.False(ok.Enabled);
                name.Text = " Site 2 ";
                Assert.True(ok.Enabled);
                Assert.Equal("Site 2", Run(form, "GetPlanGroupName"));
            }
        }

        /// <summary>The name template editor the layout windows open (its icon read from its resources): the field button
        /// puts the chosen placeholder in place of the selected text, or at the end when none is selected.</summary>
        [Fact]
        public void NameTemplateEditor_PutsTheChosenFieldInPlaceOfTheSelection()
        {
            using (var form = new TemplateEditorForm(false))
            {
                var text = Control<TextBox>(form, "txtTemplate");
                text.Text = "AB-CD";
                Control<ComboBox>(form, "cbxAutoFields").SelectedItem = "Number";
                text.Select(2, 1);
                Run(form, "btnAddField_Click", null, EventArgs.Empty);
                Assert.Equal("AB<Number>CD", text.Text);
                text.Select(0, 0);
                Run(form, "btnAddField_Click", null, EventArgs.Empty);
                Assert.Equal("AB<Number>CD<Number>", text.Text);
            }
        }

        /// <summary>UPDATESITELAYOUTS' Finish with settings the update can't take (the layout name template emptied): the
        /// settings check says so and the run stops there, the window staying open for the user to mend them.</summary>
        [Fact]
        public void UpdateSiteLayoutsWindow_StopsAtSettingsItCantTake()
        {
            using (var d = new LayoutDrawing(AddSitePlanGroup))
            {
                SiteSheets(d);
                FreshUserSettings();
                var form = Behind("Forms.UpdateLayoutsGridForm", d.Document, PlanGroups(d.Document.Database));
                Run(form, "UpdateLayoutsGridForm_Load", form, EventArgs.Empty);
                SheetSetShown(form, d.SheetSet);
                Assert.Equal(2, Control<DataGridView>(form, "uiDataGridViewSheets").Rows.Count);
                Control<TextBox>(form, "txtLayoutNameTemplate").Text = "";
                Control<TabControl>(form, "wizardControl").SelectedIndex = 1;
                Run(form, "CLEANUP_ALL_LAYOUTS_ClickEvent");

                Assert.False(form.IsDisposed);
                Assert.Equal(new[] { "The layout name template is empty." }, d.Session.Dialogs.Where(t => !t.Contains("license")).Select(t => t.Substring(t.IndexOf(": ") + 2, t.LastIndexOf(" ->") - t.IndexOf(": ") - 2)));
            }
        }
    }
}
