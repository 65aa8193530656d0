using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using TELBEZO.RET.SpreadsheetLink;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.SpreadsheetLink
{
    /// <summary>
    /// SpreadsheetLink's start and checks (the command up to the product data's key check, the main window up to its
    /// licence check), then behind them its settings job: the user settings exported to a file and imported back, and
    /// the settings kept in the document's extensible storage.
    /// </summary>
    [Collection("Revit")]
    public class StartAndSettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ssl-" + Guid.NewGuid().ToString("N"));
        private readonly UIApplication session;

        public StartAndSettingsTests()
        {
            Directory.CreateDirectory(folder);
            // The rooms of Data/Revit, in a project with its project information (where settings are kept).
            string document = Path.Combine(folder, "Rooms.json");
            File.WriteAllText(document, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Revit", "Rooms.json")).Replace("\"Elements\": [",
                "\"Elements\": [ { \"$type\": \"Autodesk.Revit.DB.ProjectInfo, RevitAPI\", \"Id\": 100, \"Name\": \"Project Information\", \"Category\": \"OST_ProjectInformation\" },"));
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            session.OpenAndActivateDocument(document);
            Common.CommandData = new ExternalCommandData(session);
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Common.HostForm?.Dispose();
            Common.HostForm = null;
            typeof(UserSettings).GetField("defaultInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The main window as it stands behind its licence check: laid out, with its lists, and the user's options as first
        /// loaded (the command reads them from the product's settings folder, which the product data names: both refused).
        /// </summary>
        private static void MainWindowBehindTheChecks()
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var form = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            foreach (FieldInfo field in typeof(FormMain).GetFields(own).Where(f => f.FieldType.IsGenericType && f.FieldType.Namespace == "System.Collections.Generic"))
                field.SetValue(form, Activator.CreateInstance(field.FieldType));
            typeof(FormMain).GetMethod("InitializeComponent", own).Invoke(form, null);
            typeof(UserSettings).GetField("defaultInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new UserSettings());
            Common.HostForm = form;
        }

        private static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control) =>
            control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Runs the action; a dialog it opens (the file dialog, or the dialog naming the settings saved in the project) is
        /// given the text and confirmed, any other window is closed (cancelled).
        /// </summary>
        private static void AnswerDialog(string text, Action action, string button = "Save")
        {
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        System.Windows.Forms.Control field = open is FormSaveSettings
                            ? All(open).OfType<TextBox>().FirstOrDefault()
                            : All(open).OfType<ComboBox>().FirstOrDefault(c => open.GetType().Name == "DialogForm" && c.Text.Length == 0);
                        Button confirm = All(open).OfType<Button>().FirstOrDefault(b => b.Text == button || b.Text == "Open");
                        if (field == null || confirm == null) { open.Close(); continue; }
                        field.Text = text;
                        confirm.PerformClick();
                    }
                };
                timer.Start();
                action();
            }
        }

        private static UserSettings2DS SettingsOfRooms()
        {
            var settings = new UserSettings2DS();
            settings.Category.AddCategoryRow((int)BuiltInCategory.OST_Rooms, false, "Rooms", false, false, false);
            return settings;
        }

        [Fact]
        public void CommandStopsAtTheProductDataKeyCheck()
        {
            string message = string.Empty;

            // The command's first step reads the last import's log from the product's settings folder, named from the
            // product data, which refuses the product's key.
            Result result = new CommandExpress().Execute(new ExternalCommandData(session), ref message, new ElementSet());

            Assert.Equal(Result.Failed, result);
            Assert.Equal("The authorization key is invalid.", message);
        }

        /// <summary>The main window's analytics session takes its product's id and name from the product's deployment data.</summary>
        [Fact]
        public void TheAnalyticsAppConfigurationIsTheProductsDeploymentData()
        {
            FieldInfo data = typeof(Common).GetField("_productPathAndDeploymentData", BindingFlags.Static | BindingFlags.NonPublic);
            var product = new TELBEZO.Products.Data.ProductDeploymentData { Id = Guid.NewGuid(), Name = "TELBEZO RET Suite" };
            data.SetValue(null, product);
            try
            {
                Assert.Equal(product.Id, Common.GetAppConfiguration()?.Id);
                Assert.Equal("TELBEZO RET Suite", Common.GetAppConfiguration()?.Name);
            }
            finally
            {
                data.SetValue(null, null);
            }
        }

        [Fact]
        public void MainWindowRefusesToOpenWithoutALicenceManager()
        {
            Exception refusal = null;

            List<string> windows = RevitTestSupport.WithWindowsClosed(() => refusal = Record.Exception(() => new FormMain(session)));

            // The licence manager is set up with the suite settings, whose library refuses the key: no manager, reported.
            Assert.Equal("The License Manager was not initialized.", refusal.Message);
            Assert.Contains(windows, w => w.Contains("Cannot determine product licensing") && w.Contains("Invalid Function invoked."));
        }

        [Fact]
        public void SettingsExportedToAFileAreImportedBack()
        {
            MainWindowBehindTheChecks();
            string file = Path.Combine(folder, "Rooms.xml");
            string exported = null;

            AnswerDialog(file, () => exported = SettingsFunctions.ExportSettings(SettingsOfRooms()));
            UserSettings2DS imported = SettingsFunctions.ImportSettings(file, new UserSettings2DS());

            Assert.Equal(file, exported);
            Assert.Equal(file, UserSettings.Default.LastSavedSettingsFilePath[0]);
            Assert.Equal("Rooms", imported.Category.Single().Name);
            Assert.Equal(2, imported.SettingsInfo.Single().SchemaVersion);
        }

        [Fact]
        public void ExportWithNoCategoriesWritesNoFile()
        {
            string exported = SettingsFunctions.ExportSettings(new UserSettings2DS());

            // Nothing to export: the user is told and no file dialog opens.
            Assert.Equal(string.Empty, exported);
            Assert.Single(TaskDialog.Shown);
        }

        [Fact]
        public void ACategoryOfLoadedSettingsMovesDownBelowTheNextOne()
        {
            UserSettings2DS settings = SettingsOfRooms();
            settings.Category.AddCategoryRow((int)BuiltInCategory.OST_Doors, false, "Doors", false, false, false);
            // As settings are loaded from a file or the project: their rows accepted.
            settings.AcceptChanges();
            Document document = session.ActiveUIDocument.Document;
            var rooms = new ListViewItem("Rooms") { Tag = new CategoryItem(Category.GetCategory(document, BuiltInCategory.OST_Rooms), false) };

            // FormMain's MoveSelectedCategoriesDown, for the selected Rooms item.
            CategoryTableFuntions.moveCategory(rooms, settings, false);

            // The rows the settings are written from, in their order.
            Assert.Equal(new[] { "Doors", "Rooms" }, settings.Category.Where(c => c.RowState != System.Data.DataRowState.Deleted).Select(c => c.Name));
        }

        [Fact]
        public void SettingsOfANewerVersionAreRefusedNamingTheFile()
        {
            MainWindowBehindTheChecks();
            UserSettings2DS newer = SettingsOfRooms();
            newer.SettingsInfo.AddSettingsInfoRow(DateTime.Now, 3, 127, "Invariant", 0, "English_USA", "2026", "1");
            string file = Path.Combine(folder, "Newer.xml");
            newer.WriteXml(file);

            Exception refusal = Assert.ThrowsAny<Exception>(() => SettingsFunctions.ImportSettings(file, new UserSettings2DS()));

            Assert.Contains("Newer", refusal.Message);
        }

        [Fact]
        public void SettingsOfTheOlderLayoutAreConverted()
        {
            MainWindowBehindTheChecks();
            var older = new UserSettingsDS();
            older.Category.Rows.Add((int)BuiltInCategory.OST_Rooms, "Rooms", false, false);
            older.Parameter.Rows.Add("Number", true, (int)BuiltInCategory.OST_Rooms, false, null);
            string file = Path.Combine(folder, "Older.xml");
            older.WriteXml(file);

            UserSettings2DS imported = SettingsFunctions.ImportSettings(file, new UserSettings2DS());

            // No settings info: the older layout, copied into the current one, which is stamped with its version.
            Assert.Equal("Rooms", imported.Category.Single().Name);
            Assert.Equal("Number", imported.Parameter.Single().Name);
            Assert.Equal(2, imported.SettingsInfo.Single().SchemaVersion);
        }

        [Fact]
        public void SettingsSavedInTheProjectUnderANameAreLoadedFromTheReopenedProject()
        {
            MainWindowBehindTheChecks();
            Document document = session.ActiveUIDocument.Document;

            AnswerDialog("Office", () => SettingsFunctions.AdvancedSaveSettingsToDocument(document, SettingsOfRooms()));
            Document reopened = Document.Open(document.PathName, document.Application);
            UserSettings2DS loaded = SettingsFunctions.SetActiveRevitModelWithUploadToUserFunctionalityDefaultSettings(reopened, new UserSettings2DS());

            // Kept under its name in the project's storage, the project saved (the auto-save option is on by default); the
            // one stored setting is loaded without asking.
            Assert.Equal("Office", DataStorageFunctions.GetStoredSettingsFromDocument(reopened).Setting.Single().Name);
            Assert.Equal("Rooms", loaded.Category.Single().Name);
        }

        [Fact]
        public void DeletingTheProjectsSettingsRemovesThemFromTheSavedProject()
        {
            MainWindowBehindTheChecks();
            Document document = session.ActiveUIDocument.Document;
            var stored = new ProjectSettingsDS();
            stored.Setting.AddSettingRow("Office", "<UserSettings2DS />");
            DataStorageFunctions.StoreSettingsToDocument(document, stored);

            AnswerDialog(string.Empty, () => SettingsFunctions.AdvancedSaveSettingsToDocument(document, SettingsOfRooms()), "Delete");
            Document reopened = Document.Open(document.PathName, document.Application);

            Assert.False(DataStorageFunctions.DocumentStorageTools.IsDataStoredInDocument(reopened));
        }

        [Fact]
        public void SettingsOfTheOlderProjectStorageAreMovedIntoTheCurrentOne()
        {
            Document document = session.ActiveUIDocument.Document;
            var builder = new SchemaBuilder(Guid.NewGuid());
            builder.SetSchemaName("SpreadsheetLinkSettings");
            builder.AddMapField("Settings", typeof(string), typeof(string));
            Schema older = builder.Finish();
            try
            {
                var entity = new Entity(older);
                entity.Set<IDictionary<string, string>>(older.GetField("Settings"), new Dictionary<string, string> { { "Office", "<UserSettings2DS />" } });
                using (var transaction = new Transaction(document, "older"))
                {
                    transaction.Start();
                    document.ProjectInformation.SetEntity(entity);
                    transaction.Commit();
                }

                SettingsFunctions.RetrieveOldProjectSettingsSaveFormatForDocumentAndAddToCurrentSavingMechanism(document);

                Assert.Equal("Office", DataStorageFunctions.GetStoredSettingsFromDocument(document).Setting.Single().Name);
            }
            finally
            {
                Schema.EraseSchemaAndAllEntities(older, true);
            }
        }

    }
}
