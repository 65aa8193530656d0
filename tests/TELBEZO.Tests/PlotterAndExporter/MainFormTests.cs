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
    /// The main window on a stand-in document (tests/TELBEZO.Tests/Data/PlotterAndExporter/Export.json: floor plans "Level 1"
    /// and "Level 2"). The command makes it as Command does; its constructor stops at the licence check, so the tests go on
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
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PlotterAndExporter", "Export.json"), document);
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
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
