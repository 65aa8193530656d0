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
using TELBEZO.Products.Data;
using TELBEZO.RET.ProjectFileUpgrader;
using TELBEZO.Tests.Revit;
using TELBEZO.Util.LoggingTools;
using Xunit;
using Upgrader = TELBEZO.RET.ProjectFileUpgrader.ProjectFileUpgrader;

namespace TELBEZO.Tests.ProjectFileUpgrader
{
    /// <summary>
    /// The project file upgrader: its command up to the licence refusal; behind it, the listing of model and family
    /// files and the upgrade of project files, on stand-in files (copies of Data/Programs/Sample.rvt, a Revit 2019
    /// model the file reader reads, made single-user).
    /// </summary>
    [Collection("Revit")]
    public class ProjectFileUpgraderTests : IDisposable
    {
        // The keys of the file reader and the file opener: the stand-in texts of their hidden strings.
        private const string ReaderKey = "0";
        private const string OpenerKey = "6268";
        private static readonly Guid ToolId = new Guid("fbc507cd-7df3-409a-8ee6-5ce1a6caba33");
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pfu_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
            Common.RevitBuildVersion = Common.RevitSubVersionNumber = Common.RevitVersionNumber = null;
            SetStatic(typeof(Common), "_aDeploymentData", null);
            SetStatic(typeof(UserSettings), "instance", null);
        }

        private static void SetStatic(Type type, string field, object value) => type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        private string Model(string relativePath)
        {
            string path = Path.Combine(folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Programs", "Sample.rvt"), path);
            // Sample.rvt's record names it a workshared central model; the upgrades here are of single-user models.
            using (OpenMcdf.RootStorage root = OpenMcdf.RootStorage.Open(path, FileMode.Open))
            using (Stream info = root.OpenStream("1552"))
            {
                byte[] text = new byte[info.Length];
                info.Read(text, 0, text.Length);
                text = System.Text.Encoding.Unicode.GetBytes(System.Text.Encoding.Unicode.GetString(text).Replace("Workshared:Central", "Workshared:NotEnabled"));
                info.Position = 0;
                info.SetLength(text.Length);
                info.Write(text, 0, text.Length);
            }
            return path;
        }

        private static Result RunCommand(string documentJson, out List<string> windows)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, documentJson);
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2020"));
            session.OpenAndActivateDocument(file);
            string message = string.Empty;
            Result result = Result.Succeeded;
            windows = RevitTestSupport.WithWindowsClosed(() => result = new Command().Execute(new ExternalCommandData(session), ref message, new ElementSet()));
            File.Delete(file);
            return result;
        }

        [Fact]
        public void TheCommandAsksForAnUnsavedModelToBeSaved()
        {
            TaskDialog.Shown.Clear();

            Assert.Equal(Result.Failed, RunCommand("{ \"IsModified\": true }", out List<string> windows));

            Assert.Contains(TaskDialog.Shown, t => t.StartsWith("Must Save Model: Please save this Revit Project"));
            Assert.Empty(windows);
        }

        [Fact]
        public void OnASavedModelTheCommandStopsAtTheLicenceRefusal()
        {
            // Started as its manifest starts it: the application first, so the form is to open modeless.
            App app = new App();
            app.OnStartup(null);
            Assert.Equal(Result.Failed, RunCommand("{ }", out List<string> windows));
            app.OnShutdown(null);

            Assert.Contains(windows, w => w.Contains("Error while initializing the license manager."));
            Assert.Contains(windows, w => w.Contains("No valid license for this product was found."));
            Assert.Equal("2020", Common.RevitVersionNumber);
        }

        [Fact]
        public void ModelAndFamilyFilesAreListedWithTheirVersionAndTypeCatalog()
        {
            Model("Tower.rvt");
            Model(Path.Combine("Lib", "Door.rfa"));
            File.WriteAllText(Path.Combine(folder, "Lib", "Door.txt"), "Type,Width##length##millimeters");
            File.WriteAllText(Path.Combine(folder, "Lib", "Window.rfa"), "not a Revit file");

            // The reader refuses the running Revit's build as its key; behind it, with its own key:
            Common.RevitBuildVersion = "20200000_0000(x64)";
            Assert.Throws<ArgumentOutOfRangeException>(() => FamilyFilesUgrader.GetFamilyFilesData(new List<string>()));
            Common.RevitBuildVersion = ReaderKey;

            FamilyFilesDS.FamilyFileDataTable families = FamilyFilesUgrader.GetFamilyFilesData(FamilyFilesUgrader.GetRevitFiles(folder, true)).FamilyFile;
            Assert.Equal(new[] { "Tower.rvt|2019|False", "Door.rfa|2019|True", "Window.rfa||False" },
                families.Cast<FamilyFilesDS.FamilyFileRow>().Select(r => r.File_Name + "|" + r.Version + "|" + r.Catalog).OrderByDescending(r => r.EndsWith("rvt|2019|False")).ThenBy(r => r));
            Assert.All(families.Cast<FamilyFilesDS.FamilyFileRow>(), r => Assert.False(r.Upgrade));
            Assert.Single(FamilyFilesUgrader.GetFamilyFilesData(FamilyFilesUgrader.GetRevitFiles(folder, false)).FamilyFile);

            File.Delete(Path.Combine(folder, "Lib", "Window.rfa"));
            List<ProjectFile> models = ProjectFile.GetProjectFiles(folder, true);
            Assert.Equal(new[] { "Tower.rvt 2019", "Door.rfa 2019" }, models.Select(m => m + " " + m.Version));
        }

        /// <summary>Runs the upgrade of the given files as the main form does; returns its result and the messages of its log.</summary>
        private bool Upgrade(string revitVersion, List<ProjectFile> files, string target, out List<string> log, string prefix = "N_", string suffix = "_x")
        {
            Common.RevitSubVersionNumber = OpenerKey;
            Common.RevitVersionNumber = revitVersion;
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application(revitVersion));
            using (ToolStrip strip = new ToolStrip())
            {
                ToolStripSplitButton stop = new ToolStripSplitButton("Stop");
                strip.Items.Add(stop);
                strip.PerformLayout();
                bool result = false;
                List<string> messages = new List<string>();
                using (Timer timer = new Timer { Interval = 100 })
                {
                    // The log is shown at the end: its messages are read and the report is closed.
                    timer.Tick += (sender, e) =>
                    {
                        foreach (frmEventLoggingDSReport report in Application.OpenForms.OfType<frmEventLoggingDSReport>().ToList())
                        {
                            messages.AddRange(((DataTable)report.Controls.OfType<DataGridView>().First().DataSource).Rows.Cast<DataRow>().Select(r => r["Severity"] + ": " + r["Message"]));
                            report.Close();
                        }
                    };
                    timer.Start();
                    result = new Upgrader().UpgradeProjectFiles(session, files, folder + Path.DirectorySeparatorChar, prefix, suffix, "19", "24",
                        false, false, true, target, false, true, false, false, SimpleWorksetConfiguration.LastViewed, stop, false, string.Empty, out int count);
                }
                log = messages;
                return result;
            }
        }

        private void BehindTheChecks()
        {
            SetStatic(typeof(Common), "_aDeploymentData", new ProductDeploymentData
            {
                Name = "TELBEZO RET Suite",
                Tools = new List<ToolData> { new ToolData { Id = ToolId, Name = "TELBEZO RET ProjectFileUpgrader", Description = "Project File Upgrader" } }
            });
            SetStatic(typeof(UserSettings), "instance", new UserSettings());
            Common.RevitBuildVersion = ReaderKey;
        }

        [Fact]
        public void ModelsOfTheRunningVersionAreCopiedUnderTheirNewNamesIntoTheirSubfoldersAndNeverOverwritten()
        {
            BehindTheChecks();
            List<ProjectFile> files = new List<ProjectFile> { new ProjectFile(Model("Base19.rvt"), false), new ProjectFile(Model(Path.Combine("A", "Tower19.rvt")), false) };
            string target = Directory.CreateDirectory(Path.Combine(folder, "..", Path.GetFileName(folder) + "_out")).FullName;
            try
            {
                Assert.True(Upgrade("2019", files, target, out List<string> log));
                Assert.True(File.Exists(Path.Combine(target, "N_Base24_x.rvt")));
                Assert.True(File.Exists(Path.Combine(target, "A", "N_Tower24_x.rvt")));
                Assert.True(File.Exists(Path.Combine(folder, "A", "Tower19.rvt")));
                Assert.Contains(log, m => m.StartsWith("Information: Upgraded") && m.Contains("Tower19.rvt"));

                File.WriteAllText(Path.Combine(target, "N_Base24_x.rvt"), "kept");
                Assert.False(Upgrade("2019", files, target, out log));
                Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "N_Base24_x.rvt")));
                Assert.Contains(log, m => m.StartsWith("Critical:") && m.Contains("already exists"));
            }
            finally
            {
                Directory.Delete(target, true);
            }
        }

        [Fact]
        public void ANewerModelIsLeftAloneAndAnOlderOneIsOpenedToBeUpgraded()
        {
            BehindTheChecks();
            List<ProjectFile> files = new List<ProjectFile> { new ProjectFile(Model("Base19.rvt"), false) };
            string target = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;

            Assert.True(Upgrade("2018", files, target, out List<string> log));
            Assert.Contains(log, m => m.StartsWith("Warning:") && m.Contains("newer version than current Revit version 2018"));
            Assert.Empty(Directory.GetFiles(target));

            // An older model is opened through the file opener, whose own reader refuses the opener's key in this
            // build: the upgrade of that file is reported as failed and nothing is written.
            Assert.False(Upgrade("2020", files, target, out log));
            Assert.Contains(log, m => m.StartsWith("Critical: Unable to upgrade") && m.Contains("could not be opened as a Single-User project file"));
            Assert.Empty(Directory.GetFiles(target));
        }

        [Fact]
        public void BehindItsLicenceCheckTheFormListsTheSourceFolderAndRefusesItAsTarget()
        {
            BehindTheChecks();
            // The form made without its constructor (which stops at the licence check), then laid out.
            MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            Func<string, object> field = name => typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Action<string, object[]> call = (name, arguments) => typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
            typeof(MainForm).GetField("projectFiles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new List<ProjectFile>());
            call("InitializeComponent", null);
            Model("Tower.rvt");
            Model("Base.rvt");
            ((TextBox)field("sourceFolderTextBox")).Text = folder;

            call("RefreshProjectFileList", null);
            File.Delete(Path.Combine(folder, "Base.rvt"));
            call("RefreshProjectFileList", null);

            DataGridViewRow row = ((DataGridView)field("projectFilesGridView")).Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal(new object[] { false, "Tower.rvt", "2019", folder }, row.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.FormattedValue));
            TaskDialog.Shown.Clear();
            ((RadioButton)field("copyToNewLocationRadioButton")).Checked = true;
            ((TextBox)field("targetFolderTextBox")).Text = folder;
            call("UpgradeSelectedProjects", new object[] { null });
            // The texts are hidden strings: title 3194, "source and target are the same" 10346.
            Assert.Equal(new[] { "3194: 10346" }, TaskDialog.Shown);
            form.Dispose();
        }

        [Fact]
        public void ClosingTheFormMaximizedSavesItsSettings()
        {
            BehindTheChecks();
            string name = "pfu-" + Guid.NewGuid().ToString("N");
            SetStatic(typeof(Common), "_aDeploymentData", new ProductDeploymentData { Tools = new List<ToolData> { new ToolData { Id = ToolId, Name = name } } });
            MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            typeof(MainForm).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            ((TextBox)typeof(MainForm).GetField("prefixTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = "P_";
            form.WindowState = FormWindowState.Maximized;
            try
            {
                typeof(MainForm).GetMethod("MainForm_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                SetStatic(typeof(UserSettings), "instance", null);

                // Read back from the settings file.
                Assert.Equal("P_", UserSettings.GetInstance().Prefix);
            }
            finally
            {
                form.Dispose();
                Directory.Delete(Common.GetSettingsFolder(), true);
            }
        }
    }
}
