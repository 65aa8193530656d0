using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.PlotterAndExporter;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Util.LoggingTools;
using Xunit;
using Common = TELBEZO.RET.PlotterAndExporter.Common;

namespace TELBEZO.Tests.PlotterAndExporter
{
    /// <summary>
    /// The DWG export of a stand-in document (two floor plans carrying a "Drawing Code"): a configuration made by the data
    /// factory, its view list and file naming set here, run through ExportDocument.ExportAll as the Run Now button does.
    /// Only DWG is covered; the other formats' export members are not joined yet.
    /// </summary>
    [Collection("Revit")]
    public class ExportDwgTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pae-dwg-" + Guid.NewGuid().ToString("N"));
        private readonly string document;
        private readonly Document doc;
        private readonly PlotterAndExporterDS.PlotAndExportConfigRow config;
        private readonly PlotterAndExporterDS.ExportDWGSettingRow setting;

        public ExportDwgTests()
        {
            Directory.CreateDirectory(folder);
            document = Path.Combine(folder, "Offices.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PlotterAndExporter", "Export.json"), document);
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            doc = session.OpenAndActivateDocument(document).Document;
            // What the main form does before a run: the dashboard library authorized, the command's data kept.
            TELBEZO.Revit.DashboardDAL.Authorization.Authorize("AUTHORIZATION-KEY-PLACEHOLDER", doc);
            Common.SetCommandData(new ExternalCommandData(session));
            // The dashboard's view types come from its constants file, absent here: the one the tests name is added.
            var viewTypes = Common.GetDashboardDS().ViewType;
            if (viewTypes.FindByID((int)ViewType.FloorPlan) == null) viewTypes.AddViewTypeRow((int)ViewType.FloorPlan, "Floor Plan");

            PlotterAndExporterDS ds = new PlotterAndExporterDSFactory(null).CreateAndInitializePlotterAndExporterDS("11-Oct-07", "en", ExportFormat.DWG, Guid.NewGuid());
            config = ds.PlotAndExportConfig.Single();
            setting = config.GetAllExportDWGSettingRows().Single();
            setting.IncludeInExport = true;
            setting.ExportToFolder = Path.Combine(folder, "out");
            setting.CreateDateStampedSubfolder = false;
            setting.CreateTimeStampedSubfolder = false;
            setting.RevitExportDWGDXFSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
            // Views are named "<custom text>_<Drawing Code>" (the factory's default parameters have hidden names).
            foreach (var row in setting.GetExportDWGViewFileNameParameterRows()) row.Delete();
            foreach (var row in setting.GetExportDWGSheetFileNameParameterRows()) row.Delete();
            ds.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(setting, "Custom Text 1", false, true, false, 1);
            ds.ExportDWGViewFileNameParameter.AddExportDWGViewFileNameParameterRow(setting, "Drawing Code", false, false, false, 2);
            setting.ViewFileNameCustomText1 = "Offices";
            setting.ViewFileNameSeparator = "_";
            setting.ViewFileNameAppendDateTime = false;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private void AddView(string name, int sortOrder, bool wildcard)
        {
            ((PlotterAndExporterDS)setting.Table.DataSet).ExportDWGView.AddExportDWGViewRow(setting, name, string.Empty, (int)ViewType.FloorPlan, sortOrder, true, wildcard, false, 0, 0, false, string.Empty, false, string.Empty, false, false, string.Empty);
        }

        private EventLoggingDS Export()
        {
            bool cancelled;
            EventLoggingDS log = new ExportDocument().ExportAll(new RevitDocumentFunctions(doc, null, false), document, config, null, null, ExportingMode.RunNow, false, false, null, false, false, out cancelled);
            Assert.False(cancelled);
            return log;
        }

        private string[] Exported()
        {
            string output = Path.Combine(folder, "out");
            return Directory.Exists(output) ? Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
        }

        [Fact]
        public void EachNamedViewIsExportedToAFileNamedFromItsParameters()
        {
            AddView("Level 1", 1, false);
            AddView("Level 2", 2, false);

            EventLoggingDS log = Export();

            Assert.Equal(0, log.GetEventCount(SeverityLevel.Error));
            Assert.Equal(new[] { "Offices_A-101.dwg", "Offices_A-102.dwg" }, Exported());
            Assert.Contains(log.Event, e => e.Message.Contains("Export succeeded for view 'Floor Plan-Level 2'"));
        }

        [Fact]
        public void AViewTheDocumentLacksIsOnlyWarnedAbout()
        {
            AddView("Level 2", 1, false);
            AddView("Roof", 2, false);

            EventLoggingDS log = Export();

            Assert.Equal(new[] { "Offices_A-102.dwg" }, Exported());
            Assert.Contains(log.Event, e => e.SeverityID == (int)SeverityLevel.Warning && e.Message.Contains("view named 'Roof'"));
        }

        // The wildcard is turned into a regular expression by hidden strings (its anchors and the '*' and '?' forms), so
        // under the stand-in texts a pattern matches no view name: the entry is looked up and warned about, and only the
        // named view is exported.
        [Fact]
        public void AWildcardEntryIsLookedUpAmongTheDocumentsViews()
        {
            AddView("Level 1", 1, false);
            AddView("Level*", 2, true);

            EventLoggingDS log = Export();

            Assert.Equal(new[] { "Offices_A-101.dwg" }, Exported());
            Assert.Contains(log.Event, e => e.Message.Contains("wildcards named 'Level*'"));
        }

        [Fact]
        public void NothingIsExportedWhenNoEntryNamesAView()
        {
            AddView("Roof", 1, false);

            EventLoggingDS log = Export();

            Assert.Empty(Exported());
            Assert.Contains(log.Event, e => e.SeverityID == (int)SeverityLevel.Error && e.Message == "The Revit project does not contain any views or sheets to export.");
        }
    }
}
