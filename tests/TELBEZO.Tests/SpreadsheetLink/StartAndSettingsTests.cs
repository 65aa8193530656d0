using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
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
            session = RevitTestSupport.OpenSession("Rooms.json");
            Common.CommandData = new ExternalCommandData(session);
            TaskDialog.Shown.Clear();
        }

        public void Dispose()
        {
            Common.HostForm?.Dispose();
            Common.HostForm = null;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The main window as it stands behind its licence check: laid out, with its lists, and the user's options as first
        /// loaded (the command reads them from the product's settings folder, which the product data names: both refused).
        /// </summary>
        private static FormMain MainWindowBehindTheChecks()
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var form = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            foreach (FieldInfo field in typeof(FormMain).GetFields(own).Where(f => f.FieldType.IsGenericType && f.FieldType.Namespace == "System.Collections.Generic"))
                field.SetValue(form, Activator.CreateInstance(field.FieldType));
            typeof(FormMain).GetMethod("InitializeComponent", own).Invoke(form, null);
            typeof(UserSettings).GetField("defaultInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new UserSettings());
            Common.HostForm = form;
            return form;
        }

        private static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control) =>
            control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>Runs the action; a file dialog it opens is given the path and confirmed, any other window closed.</summary>
        private static void AnswerFileDialog(string path, Action action)
        {
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!open.GetType().FullName.EndsWith("DialogForm")) { open.Close(); continue; }
                        All(open).OfType<ComboBox>().First(c => c.Text.Length == 0).Text = path;
                        All(open).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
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
            FormMain window = MainWindowBehindTheChecks();
            string file = Path.Combine(folder, "Rooms.xml");
            string exported = null;

            AnswerFileDialog(file, () => exported = SettingsFunctions.ExportSettings(SettingsOfRooms()));
            UserSettings2DS imported = SettingsFunctions.ImportSettings(file, new UserSettings2DS());

            Assert.Equal(file, exported);
            Assert.Equal(file, UserSettings.Default.LastSavedSettingsFilePath[0]);
            Assert.Equal("Rooms", imported.Category.Single().Name);
            Assert.Equal(2, imported.SettingsInfo.Single().SchemaVersion);
        }
    }
}
