using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinTree;
using TELBEZO.RET.PlotterAndExporter;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Tests.Revit;
using Xunit;
using Common = TELBEZO.RET.PlotterAndExporter.Common;

namespace TELBEZO.Tests.PlotterAndExporter
{
    /// <summary>
    /// The main window on a stand-in document (tests/TELBEZO.Tests/Data/PlotterAndExporter/Window.json: floor plans "Level 1"
    /// and "Level 2", sheet A101 "Plans" with a title block, sheet set "Issue Set"). The command makes it as Command does; its constructor stops at the licence check, so the tests go on
    /// behind it with the steps the constructor takes there (the dashboard library authorized with the tests' key, as
    /// ExportTests do, the document's functions, the trees' fixed nodes, the first configuration and its formats tree),
    /// then show the window, whose Load fills the views tree.
    /// </summary>
    [Collection("Revit")]
    public class MainFormTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pae-window-" + Guid.NewGuid().ToString("N"));
        private readonly string settingsFile = PlotterAndExporterDefaultSettings.SideBySideMasterPDFDefaultSettingsFile();
        private readonly string settingsBefore;
        private readonly string userSettingsFile = Path.Combine(Common.GetPersistedDataPath(), Common.GetProductName() + ".xml");
        private readonly string userSettingsBefore;
        private readonly Document doc;
        private readonly List<MainForm> forms = new List<MainForm>();

        public MainFormTests()
        {
            if (File.Exists(settingsFile)) settingsBefore = File.ReadAllText(settingsFile);
            if (File.Exists(userSettingsFile)) userSettingsBefore = File.ReadAllText(userSettingsFile);
            Directory.CreateDirectory(folder);
            string document = Path.Combine(folder, "Offices.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PlotterAndExporter", "Window.json"), document);
            // Revit 2021: the version the wildcard dialog's parameter filtering control (TELBEZO.Revit.UserControls) accepts.
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2021"));
            doc = session.OpenAndActivateDocument(document).Document;
            new PlotterAndExporterDefaultSettings { WildcardSearchLibraryDatabaseFileName = Path.Combine(folder, "Wildcards.xml"), RememberLastConfigOnStartup = false }.OverwriteFileWithCurrent();
            // What the command does before it makes the window: the shared settings read, the command's data kept.
            Common.InitializeSettings();
            Common.SetCommandData(new ExternalCommandData(session));
            TELBEZO.Revit.DashboardDAL.Authorization.Authorize(RevitTestSupport.DataKey, doc);
            UserSettingsInstance.SetValue(null, null);
        }

        public void Dispose()
        {
            foreach (MainForm form in forms) form.Dispose();
            if (settingsBefore != null) File.WriteAllText(settingsFile, settingsBefore); else File.Delete(settingsFile);
            if (userSettingsBefore != null) File.WriteAllText(userSettingsFile, userSettingsBefore); else File.Delete(userSettingsFile);
            UserSettingsInstance.SetValue(null, null);
            Directory.Delete(folder, true);
        }

        private static readonly FieldInfo UserSettingsInstance = typeof(UserSettings).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);

        private static T Field<T>(object form, string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Call(object form, string method, params object[] arguments) =>
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, arguments.Select(a => a.GetType()).ToArray(), null).Invoke(form, arguments);

        /// <summary>The window as the command makes it, past its licence check, shown.</summary>
        private MainForm OpenWindow()
        {
            MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            forms.Add(form);
            TargetInvocationException refused = Assert.Throws<TargetInvocationException>(() => typeof(MainForm).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(form, null));
            Assert.IsType<UnauthorizedAccessException>(refused.InnerException);
            typeof(MainForm).GetField("_revitDoc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, doc);
            typeof(MainForm).GetField("revitFunctions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new RevitDocumentFunctions(doc, form, true));
            Call(form, "graphInit");
            Call(form, "processingInit");
            Call(form, "createPresetNodes");
            // newConfig titles the window from the product data, whose key check refuses (a hidden string): below it, the
            // formats tree is made from the configuration.
            Call(form, "PopulateTreeView", Field<PlotterAndExporterDS.PlotAndExportConfigRow>(form, "plotAndExportConfigRow"));
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static UltraTree ViewsTree(MainForm form) => Field<UltraTree>(form, "myViewsControl");

        private static UltraTree FormatsTree(MainForm form) => Field<UltraTree>(form, "outputFormatsControl");

        private static UltraTreeNode Node(UltraTree tree, string text) => UltraTreeUtilsAll(tree).Single(n => n.Text == text);

        private static IEnumerable<UltraTreeNode> UltraTreeUtilsAll(UltraTree tree)
        {
            Stack<UltraTreeNode> nodes = new Stack<UltraTreeNode>(tree.Nodes);
            while (nodes.Count > 0)
            {
                UltraTreeNode node = nodes.Pop();
                yield return node;
                foreach (UltraTreeNode child in node.Nodes) nodes.Push(child);
            }
        }

        // Where a node is drawn in its tree (the replacement's tree view node carries the node as its tag).
        private static System.Drawing.Point Inside(UltraTree tree, UltraTreeNode node)
        {
            TreeNode shown = Flatten(((TreeView)tree).Nodes).Single(n => n.Tag == node);
            return new System.Drawing.Point(shown.Bounds.Left + 2, shown.Bounds.Top + 2);
        }

        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

        private static void Raise(System.Windows.Forms.Control control, string method, EventArgs e) =>
            typeof(System.Windows.Forms.Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });

        [Fact]
        public void TheWindowListsTheDocumentsViewsAndTheConfigurationsExportFormats()
        {
            MainForm form = OpenWindow();

            UltraTreeNode floorPlans = ViewsTree(form).GetNodeByKey(((int)ViewType.FloorPlan).ToString());
            Assert.Equal(new[] { "Level 1", "Level 2" }, floorPlans.Nodes.Select(n => n.Text).ToArray());
            Assert.IsType<TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow>(floorPlans.Nodes[0].Tag);
            // The sheet by its number and name, and the sheet set.
            Assert.Equal("A101 / Plans", Assert.Single(ViewsTree(form).GetNodeByKey(((int)ViewType.DrawingSheet).ToString()).Nodes).Text);
            Assert.Equal("Issue Set", Assert.Single(ViewsTree(form).GetNodeByKey("ViewSheetSets").Nodes).Text);
            // A format node for each export setting of the new configuration (the product's defaults).
            Assert.Equal(new[] { "PDF", "Printer", "DWG", "DXF", "DGN", "DWF DWFx", "IFC", "FBX", "Navisworks", "TELBEZO Model Compare" },
                FormatsTree(form).Nodes.Select(n => n.Text).ToArray());
            Assert.All(FormatsTree(form).Nodes, n => Assert.IsType<Guid>(n.Tag));
        }

        [Fact]
        public void AViewDroppedOnAFormatShowsUnderItAndJoinsItsSetting()
        {
            MainForm form = OpenWindow();
            UltraTree formats = FormatsTree(form);
            UltraTreeNode pdf = formats.Nodes.Single(n => n.Text == "PDF");
            UltraTreeNode level2 = Node(ViewsTree(form), "Level 2");

            System.Drawing.Point at = formats.PointToScreen(Inside(formats, pdf));
            Raise(formats, "OnDragDrop", new DragEventArgs(new DataObject(new List<UltraTreeNode> { level2 }), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Copy));

            // The entry is named from the view node's key after its separator, a hidden string: under its stand-in text
            // ("13308") the key is not cut, so the entry shows it whole (the element id, the stand-in, the name).
            UltraTreeNode entry = Assert.Single(pdf.Nodes);
            Assert.Equal(level2.Key, entry.Text);
            Assert.EndsWith("13308Level 2", entry.Text);
            Assert.Equal(CheckState.Checked, entry.CheckedState);
            PlotterAndExporterDS.ExportPDFViewRow row = Assert.IsType<PlotterAndExporterDS.ExportPDFViewRow>(entry.Tag);
            Assert.Equal("Level 2", row.Name);
            Assert.Equal((Guid)pdf.Tag, row["ExportPDFSettingID"]);
        }

        [Fact]
        public void TheLibrarysWildcardSearchesShowAndACopiedOneIsAddedToTheLibrary()
        {
            string library = Path.Combine(folder, "Wildcards.xml");
            WildcardSearchLibrary searches = new WildcardSearchLibrary(library, false);
            searches.Wildcards.Add(new WildcardSearch { SearchText = "Level*", Description = "All levels", ViewType = (int)ViewType.FloorPlan });
            searches.Save();
            MainForm form = OpenWindow();
            UltraTree views = ViewsTree(form);
            UltraTreeNode search = Node(views, "All levels");
            Assert.Same(Field<UltraTreeNode>(form, "myWildcardsNode"), search.Parent.Parent);
            Assert.Equal(ViewType.FloorPlan, search.Parent.Tag);

            // Right-clicked, then copied from the search's menu.
            System.Drawing.Point at = Inside(views, search);
            Raise(views, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
            views.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Copy Wildcard Search").PerformClick();

            Assert.Equal(2, UltraTreeUtilsAll(views).Count(n => n.Text == "All levels"));
            Assert.Equal(2, new WildcardSearchLibrary(library, true).Wildcards.Count(w => w.SearchText == "Level*"));
        }

        private static void ClickOK(frmAddEditWildcardViewSearch dialog) =>
            ((Button)typeof(frmAddEditWildcardViewSearch).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();

        /// <summary>Runs what opens the wildcard dialog (modal); each time the dialog shows, the next step is done in it. Each
        /// other window that opens meanwhile (a message box, an error report) is written down by its title and closed.</summary>
        private static List<string> InWildcardDialog(Action open, params Action<frmAddEditWildcardViewSearch>[] steps)
        {
            List<string> others = new List<string>();
            int next = 0;
            bool busy = false;
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    List<Form> boxes = Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && !(f is frmAddEditWildcardViewSearch)).ToList();
                    foreach (Form box in boxes) { others.Add(box.Text); box.Close(); }
                    frmAddEditWildcardViewSearch dialog = Application.OpenForms.OfType<frmAddEditWildcardViewSearch>().FirstOrDefault(f => f.Visible);
                    if (boxes.Count > 0 || busy || dialog == null || next == steps.Length) return;
                    busy = true;
                    Action<frmAddEditWildcardViewSearch> step = steps[next++];
                    dialog.BeginInvoke((Action)(() =>
                    {
                        try { step(dialog); }
                        catch (Exception x) { others.Add(x.GetType().Name + ": " + x.Message); dialog.Close(); }
                        finally { busy = false; }
                    }));
                };
                timer.Start();
                open();
            }
            return others;
        }

        /// <summary>"New Wildcard Search..." of the views tree's background menu (below its nodes, collapsed).</summary>
        private static ToolStripItem NewWildcardSearch(UltraTree views)
        {
            foreach (UltraTreeNode root in views.Nodes) root.Expanded = false;
            Raise(views, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 2, views.Height - 2, 0));
            return views.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "New Wildcard Search...");
        }

        [Fact]
        public void ANewWildcardSearchIsRefusedBlankAndAddedWithItsText()
        {
            MainForm form = OpenWindow();
            UltraTree views = ViewsTree(form);

            List<string> others = InWildcardDialog(NewWildcardSearch(views).PerformClick,
                ClickOK,
                dialog => { dialog.txtSearchText.Text = "Roof*"; ClickOK(dialog); });

            // The blank search text got the dialog's own message, and nothing else opened.
            Assert.Equal(new[] { "Invalid input" }, others);
            UltraTreeNode search = Node(views, "Roof*");
            Assert.Same(Field<UltraTreeNode>(form, "myWildcardsNode"), search.Parent.Parent);
            Assert.True(new WildcardSearchLibrary(Path.Combine(folder, "Wildcards.xml"), true).Wildcards.Single(w => w.SearchText == "Roof*").SearchForSheets);
        }

        [Fact]
        public void ANewWildcardSearchSwitchedFromSheetsToViewsIsSavedAsAViewsSearch()
        {
            RadioButton Choice(frmAddEditWildcardViewSearch dialog, string name) =>
                (RadioButton)typeof(frmAddEditWildcardViewSearch).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);

            // Views, back to Sheets, and Views again: each switch reads the blank filter rows back into the control.
            List<string> others = InWildcardDialog(NewWildcardSearch(ViewsTree(OpenWindow())).PerformClick, dialog =>
            {
                Choice(dialog, "radSearchInViews").Checked = true;
                Choice(dialog, "radSearchInSheets").Checked = true;
                Choice(dialog, "radSearchInViews").Checked = true;
                dialog.txtSearchText.Text = "Level*";
                dialog.txtDescription.Text = "All levels";
                ClickOK(dialog);
            });

            Assert.Empty(others);
            Assert.False(new WildcardSearchLibrary(Path.Combine(folder, "Wildcards.xml"), true).Wildcards.Single(w => w.SearchText == "Level*").SearchForSheets);
        }

        [Fact]
        public void AWildcardEntryOfAFormatIsEditedInTheWildcardDialog()
        {
            TELBEZO.Revit.UserControls.ParameterFilteringSettingsForProjectsDS filters = new TELBEZO.Revit.UserControls.ParameterFilteringSettingsForProjectsDS();
            filters.Initialize();
            WildcardSearchLibrary searches = new WildcardSearchLibrary(Path.Combine(folder, "Wildcards.xml"), false);
            searches.Wildcards.Add(new WildcardSearch { SearchText = "Level*", Description = "All levels", ViewType = (int)ViewType.FloorPlan, wildcardParameterFilterSettings = filters.SaveToXMLString() });
            searches.Save();
            MainForm form = OpenWindow();
            UltraTree formats = FormatsTree(form);
            UltraTreeNode pdf = formats.Nodes.Single(n => n.Text == "PDF");
            // A view on PDF, then the search dropped on the view's entry (so the search's entry comes after it).
            System.Drawing.Point at = formats.PointToScreen(Inside(formats, pdf));
            Raise(formats, "OnDragDrop", new DragEventArgs(new DataObject(new List<UltraTreeNode> { Node(ViewsTree(form), "Level 1") }), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Copy));
            pdf.Expanded = true;
            at = formats.PointToScreen(Inside(formats, pdf.Nodes[0]));
            Raise(formats, "OnDragDrop", new DragEventArgs(new DataObject(new List<UltraTreeNode> { Node(ViewsTree(form), "All levels") }), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.Copy));
            UltraTreeNode entry = pdf.Nodes.Cast<UltraTreeNode>().Single(n => n.Text == "Wildcard: All levels");

            // Right-clicked, then "Edit" from the entry's menu.
            at = Inside(formats, entry);
            Raise(formats, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
            ToolStripItem edit = formats.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "&Edit");
            string loaded = null, chosen = null;
            List<string> others = InWildcardDialog(edit.PerformClick, dialog =>
            {
                loaded = dialog.txtSearchText.Text;
                dialog.txtSearchText.Text = "Level 2*";
                dialog.txtDescription.Text = "Upper levels";
                // The parameter filter changed too: its compares made case sensitive.
                ((TELBEZO.Revit.UserControls.ctlProjectParameterFiltering4Horiz)typeof(frmAddEditWildcardViewSearch).GetField("ProjectParameterFiltering4Horiz_Wildcard", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).chkCaseSensitiveCompares.Checked = true;
                chosen = dialog.GetWildcardFilterByParameters_searching(false);
                ClickOK(dialog);
            });

            Assert.Empty(others);
            Assert.Equal("Level*", loaded);
            Assert.Equal("Wildcard: Upper levels", entry.Text);
            PlotterAndExporterDS.ExportPDFViewRow row = Assert.IsType<PlotterAndExporterDS.ExportPDFViewRow>(entry.Tag);
            Assert.Equal("Level 2*", row.Name);
            Assert.Equal("Upper levels", row.WildcardDescription);
            Assert.Equal((int)ViewType.FloorPlan, row.WildcardViewType);
            Assert.Equal(chosen, row.WildcardParameterFilterSettings);
            // The view's entry before it is untouched.
            Assert.Equal("Level 1", ((PlotterAndExporterDS.ExportPDFViewRow)pdf.Nodes.Cast<UltraTreeNode>().Single(n => n != entry).Tag).Name);
        }

        // The nodes below a node, which the views tree's menus count and a drag carries, are found to any depth.
        [Fact]
        public void TheNodesBelowANodeAreFoundToAnyDepth()
        {
            UltraTreeNode root = new UltraTree().Nodes.Add("Views", "Views");
            root.Nodes.Add("a", "a").Nodes.Add("b", "b").Nodes.Add("c", "c");

            Assert.Equal(new[] { "a", "b", "c" }, UltraTreeUtils.GetAllNonContainedNodes(root).Select(n => n.Text).ToArray());
        }

        [Fact]
        public void TheWindowsPlaceAndSizeAreKeptAtCloseAndReadBackByTheNextWindow()
        {
            MainForm first = OpenWindow();
            first.Location = new System.Drawing.Point(130, 90);
            first.Size = new System.Drawing.Size(900, 640);

            first.Close();
            UserSettingsInstance.SetValue(null, null);
            MainForm next = OpenWindow();

            Assert.Contains("<Width>900</Width>", File.ReadAllText(userSettingsFile));
            Assert.Equal(new System.Drawing.Point(130, 90), next.Location);
            Assert.Equal(new System.Drawing.Size(900, 640), next.Size);
        }
    }
}
