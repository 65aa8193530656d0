using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using TELBEZO.RET.PlotterAndExporter;
using TELBEZO.Revit.ScheduledProcessorData;
using Xunit;

namespace TELBEZO.Tests.PlotterAndExporter
{
    /// <summary>
    /// PlotterAndExporter's two starts: the command up to its licence check, and the batch start that Revit runs once it has
    /// started (no work; a work file whose configuration the data library refuses). The product's shared settings file is
    /// kept in the machine's common application data folder: each test writes its own there and puts back what was there.
    /// </summary>
    [Collection("Revit")]
    public class PlotterAndExporterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pae-" + Guid.NewGuid().ToString("N"));
        private readonly string settingsFile = PlotterAndExporterDefaultSettings.SideBySideMasterPDFDefaultSettingsFile();
        private readonly bool settingsFolderExisted;
        private readonly string settingsBefore;
        private readonly UIApplication session;

        public PlotterAndExporterTests()
        {
            settingsFolderExisted = Directory.Exists(Path.GetDirectoryName(settingsFile)) && File.Exists(settingsFile);
            if (settingsFolderExisted) settingsBefore = File.ReadAllText(settingsFile);
            Directory.CreateDirectory(folder);
            string document = Path.Combine(folder, "Rooms.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PlotterAndExporter", "Project.json"), document);
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            session.OpenAndActivateDocument(document);
            // The batch reads its work folder and writes its logs where the shared settings say.
            PlotterAndExporterDefaultSettings settings = new PlotterAndExporterDefaultSettings { WorkToDoFolder = Path.Combine(folder, "WorkToDo"), LogFilesFolder = Path.Combine(folder, "Logs") };
            settings.OverwriteFileWithCurrent();
        }

        public void Dispose()
        {
            if (settingsFolderExisted) File.WriteAllText(settingsFile, settingsBefore);
            else Directory.Delete(Path.GetDirectoryName(settingsFile), true);
            Directory.Delete(folder, true);
        }

        // Starts the application as Revit does and raises ApplicationInitialized (the batch runs then); the batch log's text.
        private string RunBatch(Action whileStarted = null)
        {
            App app = new App();
            UIControlledApplication controlled = new UIControlledApplication(session);
            Assert.Equal(Result.Succeeded, app.OnStartup(controlled));
            controlled.ControlledApplication.Raise(new ApplicationInitializedEventArgs());
            whileStarted?.Invoke();
            app.OnShutdown(controlled);
            string log = Path.Combine(folder, "Logs", "Revit 2026 Plotter and Exporter Log.xlsx");
            using (ZipArchive workbook = ZipFile.OpenRead(log))
            {
                return string.Concat(workbook.Entries.Where(e => e.FullName.StartsWith("xl/")).Select(e => new StreamReader(e.Open()).ReadToEnd()));
            }
        }

        [Fact]
        public void CommandStopsInTheLicenceCheckWhereTheKeysAreRefused()
        {
            IExternalCommand command = new Command();
            string message = string.Empty;
            string exports = PlotterAndExporterDefaultSettings.GetDefaultPlotAndExportFolderLocation();
            bool exportsExisted = Directory.Exists(exports);

            // The licence manager is set up with the suite settings, whose library refuses the product's key; the
            // error report then reads the product deployment data, whose library refuses its key too.
            UnauthorizedAccessException refusal = Assert.Throws<UnauthorizedAccessException>(() => command.Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal("The authorization key is invalid.", refusal.Message);
            Assert.True(Directory.Exists(exports));
            if (!exportsExisted) Directory.Delete(exports, true);
        }

        [Fact]
        public void BatchStartWithNoWorkFolderLogsThatThereIsNoWork()
        {
            string log = RunBatch();

            Assert.Contains("WorkToDo folder does not exist: " + Path.Combine(folder, "WorkToDo"), log);
            Assert.Contains("No Work To Do", log);
        }

        [Fact]
        public void BatchStartTakesTheWorkFileAndStopsWhereTheDataLibraryRefusesTheConfiguration()
        {
            string work = Directory.CreateDirectory(Path.Combine(folder, "WorkToDo", "RevitAddInWorkToDoAndEventLogging2026")).FullName;
            string config = Path.Combine(folder, "Sheets.xml");
            File.WriteAllText(config, "<PlotterAndExporterDS />");
            RevitAddInWorkToDoDS workToDo = new RevitAddInWorkToDoDS();
            workToDo.WorkToDo.AddWorkToDoRow(Path.Combine(folder, "Rooms.json"), config, Path.Combine(folder, "Out", "Log.xml"));
            string workFile = Path.Combine(work, "WorkToDo1.xml");
            workToDo.Save(workFile);

            string log = RunBatch();

            // The work file is taken (deleted, so it is not done twice); the configuration cannot be read, as the data
            // library accepts no key, and the model's version cannot be read, as the file reader accepts none either.
            Assert.False(File.Exists(workFile));
            Assert.Contains("Found WorkToDo file: " + workFile, log);
            Assert.Contains("Unable to load configuration XML from WorkToDo file " + config + " with error: Authorization failed.", log);
            Assert.Contains("Unable to process WorkToDo file", log);
            Assert.DoesNotContain("No Work To Do", log);
        }

        [Fact]
        public void WorkFileOfAnotherRevitVersionIsNotSeen()
        {
            string work = Directory.CreateDirectory(Path.Combine(folder, "WorkToDo", "RevitAddInWorkToDoAndEventLogging2025")).FullName;
            RevitAddInWorkToDoDS workToDo = new RevitAddInWorkToDoDS();
            workToDo.WorkToDo.AddWorkToDoRow(Path.Combine(folder, "Rooms.json"), Path.Combine(folder, "Sheets.xml"), string.Empty);
            workToDo.Save(Path.Combine(work, "WorkToDo1.xml"));

            string log = RunBatch();

            Assert.Contains("WorkToDo folder for this add-in does not exist", log);
            Assert.True(File.Exists(Path.Combine(work, "WorkToDo1.xml")));
        }

        [Fact]
        public void BatchDeletesTheLogsOfTheWorkFilesFolderOlderThanTheSettingsKeep()
        {
            string work = Directory.CreateDirectory(Path.Combine(folder, "WorkToDo", "RevitAddInWorkToDoAndEventLogging2026")).FullName;
            string output = Directory.CreateDirectory(Path.Combine(folder, "Out")).FullName;
            string[] files = { "Old.xml", "Recent.xml", "Old.txt" };
            foreach (string file in files) File.WriteAllText(Path.Combine(output, file), "<Log />");
            // The shared settings delete logs made more than 14 days ago (their defaults). Mono gives a file's last write
            // time as its creation time (Linux keeps none it can set), so both are set.
            Made(Path.Combine(output, "Old.xml"), -20);
            Made(Path.Combine(output, "Recent.xml"), -3);
            Made(Path.Combine(output, "Old.txt"), -20);
            // A model the file reader would read stops the check at the reader's key refusal, before the log folder is
            // prepared; a missing model is only reported, and the check goes on to the log folder.
            RevitAddInWorkToDoDS workToDo = new RevitAddInWorkToDoDS();
            workToDo.WorkToDo.AddWorkToDoRow(Path.Combine(folder, "Missing.rvt"), Path.Combine(folder, "Sheets.xml"), Path.Combine(output, "Log.xml"));
            workToDo.Save(Path.Combine(work, "WorkToDo1.xml"));

            string log = RunBatch();

            Assert.Contains("WorkToDo Revit file does not exist", log);
            Assert.Equal(new[] { "Old.txt", "Recent.xml" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        // A shared settings file whose text is no settings (the scheduler's instructions ask before offering "don't show again").
        [Fact]
        public void ASettingsFileThatCannotBeReadIsReportedNotReadable()
        {
            File.WriteAllText(settingsFile, "not settings");

            Assert.False(new PlotterAndExporterDefaultSettings().IsOKToReadDefaultSettingsFile());
        }

        private static void Made(string file, int days)
        {
            File.SetCreationTime(file, DateTime.Now.AddDays(days));
            File.SetLastWriteTime(file, DateTime.Now.AddDays(days));
        }

        [Fact]
        public void BatchRunsWithTheSessionTheStartingApplicationHolds()
        {
            UIApplication during = null;

            RunBatch(() => during = Common.RevitUIApplication);

            // Read from the controlled application's private field, as the add-in does at start.
            Assert.Same(session, during);
        }
    }
}
