using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using TELBEZO.RET.ProjectActivityLogger;
using Xunit;

namespace TELBEZO.Tests.ProjectActivityLogger
{
    /// <summary>
    /// The Project Activity Logger on a stand-in workshared model: its application from startup to the
    /// session record of an opened document, its journal command, and the workset, central file and
    /// print rules behind them.
    /// </summary>
    [Collection("Revit")]
    public class ProjectActivityLoggerTests
    {
        private static UIApplication Session(out string journal)
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2024"));
            session.Application.Username = "OWNER";
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ProjectActivityLogger", "Model.json"), copy);
            // A journal in which the model was opened with Audit ticked.
            journal = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(journal, new[]
            {
                " Jrn.Data \"FileOpenSubDialog\"  _",
                "         , \"AuditCheckBox\", \"True\"  _",
                " Jrn.Data \"File Name\"  _",
                "         , \"IDOK\", \"/central/Tower.rvt\"",
            });
            session.Application.RecordingJournalFilename = journal;
            session.OpenAndActivateDocument(copy);
            return session;
        }

        [Fact]
        public void StartupWithClientSettingsRecordsTheOpenedDocument()
        {
            // The client settings file the logger reads its host name from, where PAL keeps it.
            PALClientSettings settings = new PALClientSettings { HostName = "localhost", LoggingPath = Path.GetTempPath() };
            bool hadSettings = File.Exists(settings.SettingsFullFileName);
            if (!hadSettings) Assert.True(settings.SaveSettings());
            try
            {
                UIApplication session = Session(out _);
                UIControlledApplication controlled = new UIControlledApplication(session);
                App app = new App();

                Assert.Equal(Result.Succeeded, app.OnStartup(controlled));
                Document doc = session.ActiveUIDocument.Document;
                controlled.ControlledApplication.Raise(new DocumentOpeningEventArgs(doc.PathName));
                controlled.ControlledApplication.Raise(new DocumentOpenedEventArgs(doc));

                Guid docId = app.DocIds["/central/Tower.rvt"];
                LogDocSessionDTO record = app.DocSessionRecords[docId];
                Assert.Equal("Tower.rvt", record.ShortFileName);
                Assert.Equal(doc.PathName, record.LocalFileName);
                Assert.True(record.IsAudit);
                Assert.Equal("10.000000,20.000000,5.000000", record.BasePoint);
                Assert.Equal(-0.5, record.AngleToTrueNorth);
                Assert.Equal("1.500000,2.500000,3.000000", record.SurveyPoint);
                Assert.Equal("45.000000,-68.754935", record.SiteLatLong);
                Assert.Equal(2, record.WorksetCt);
                Assert.Equal(1, record.WorksetEditCt);
                Assert.Equal(1, record.WarningCt);
                LogWarningDTO warning = Assert.Single(app.Warnings);
                Assert.Equal("Architecture", warning.Workset);
                Assert.Equal("Walls : Basic Wall", warning.ElementName);
                app.OnShutdown(controlled);
            }
            finally
            {
                if (!hadSettings) File.Delete(settings.SettingsFullFileName);
            }
        }

        [Fact]
        public void JournalCommandRecordsANewDocumentSessionId()
        {
            ExternalCommandData data = new ExternalCommandData(Session(out _));
            data.JournalData["Old"] = "entry";
            string message = string.Empty;

            Result result = new JournalCommand().Execute(data, ref message, new ElementSet());

            Assert.Equal(Result.Succeeded, result);
            KeyValuePair<string, string> entry = Assert.Single(data.JournalData);
            Assert.Equal("PAL_DocSessionID=", entry.Key);
            Assert.True(Guid.TryParse(entry.Value, out _));
        }

        [Fact]
        public void WorksetsAreCountedByKindAndOwner()
        {
            Document doc = Session(out _).ActiveUIDocument.Document;

            WorksetInfo info = new MyModelService().GetWorksetStatus(doc);

            Assert.Equal("Shared Levels and Grids", info.ActiveWorksetName);
            Assert.Equal(2, info.UserWorksetOpenCt);
            Assert.Equal(1, info.UserWorksetEditCt);
            Assert.Equal(1, info.FamilyWorksetOpenCt);
            Assert.Equal(0, info.FamilyWorksetEditCt);
            Assert.Equal(1, info.ViewWorksetEditCt);
            Assert.Equal(0, info.StandardWorksetOpenCt);
        }

        [Fact]
        public void ANonWorksharedModelIsItsOwnCentralFile()
        {
            Document doc = Session(out _).ActiveUIDocument.Document;
            doc.Worksets.Clear();
            MyModelService service = new MyModelService();

            Assert.Equal(doc.PathName, service.GetCentralFileName(doc, out bool isWorkshared));
            Assert.False(isWorkshared);
            Assert.Equal(string.Empty, service.GetShortFileName(doc));
            Assert.Equal("Tower.rvt", service.GetShortFileName("BIM 360://Project/Tower.rvt"));
        }

        [Fact]
        public void AreasPerLevelLeaveOutAnUnplacedRoom()
        {
            Document doc = Session(out _).ActiveUIDocument.Document;

            MyPair area = Assert.Single(new MyModelService().GetRoomOrSpacesArea(doc));
            Assert.Equal(("Level 1", "12.5"), (area.Key, area.Value));
        }

        [Fact]
        public void WarningsAreSummarizedByRunsOfOneDescription()
        {
            var warnings = new List<LogWarningDTO>
            {
                new LogWarningDTO { Description = "Walls overlap.", ElementId = 10 },
                new LogWarningDTO { Description = "Walls overlap.", ElementId = 11 },
                new LogWarningDTO { Description = "Room not enclosed.", ElementId = 30 },
            };
            MethodInfo summarize = typeof(App).GetMethod("WarningsSummarize", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<List<LogWarningDTO>, IEnumerable<string>> run = w =>
                ((List<LogWarningSummaryDTO>)summarize.Invoke(new App(), new object[] { w })).Select(s => s.Description + ": " + s.ElementIds);

            Assert.Equal(new[] { "Walls overlap.: 10;11", "Room not enclosed.: 30" }, run(warnings));
            Assert.Equal(new[] { "Walls overlap.: 10" }, run(warnings.Take(1).ToList()));
        }
    }
}
