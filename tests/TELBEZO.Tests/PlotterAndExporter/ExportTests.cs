using System;
using System.Data;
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
    /// The export of a stand-in document (two floor plans carrying a "Drawing Code") to each format: a configuration made by
    /// the data factory for the format, its view list and file naming set here, run through ExportDocument.ExportAll as
    /// the Run Now button does. The stand-in's exports and prints write real files (see stubs/Revit).
    /// </summary>
    [Collection("Revit")]
    public class ExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pae-export-" + Guid.NewGuid().ToString("N"));
        private readonly string document;
        private readonly Document doc;
        private PlotterAndExporterDS.PlotAndExportConfigRow config;
        private DataRow setting;
        private string prefix;

        public ExportTests()
        {
            Directory.CreateDirectory(folder);
            document = Path.Combine(folder, "Offices.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PlotterAndExporter", "Export.json"), document);
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            doc = session.OpenAndActivateDocument(document).Document;
            // What the main form does before a run: the dashboard library authorized, the command's data kept.
            TELBEZO.Revit.DashboardDAL.Authorization.Authorize("AUTHORIZATION-KEY-PLACEHOLDER", doc);
            Common.SetCommandData(new ExternalCommandData(session));
            Configure(ExportFormat.DWG, "DWG");
            ((dynamic)setting).RevitExportDWGDXFSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
            ((dynamic)setting).CustomSettingLayerMapping = string.Empty;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // A configuration of the format (its tables are named Export<prefix>...), its files named "<custom text>_<Drawing
        // Code>" (the factory's default parameters have hidden names).
        private void Configure(ExportFormat format, string prefix)
        {
            this.prefix = prefix;
            PlotterAndExporterDS ds = new PlotterAndExporterDSFactory(null).CreateAndInitializePlotterAndExporterDS("11-Oct-07", "en", format, Guid.NewGuid());
            config = ds.PlotAndExportConfig.Single();
            setting = ds.Tables["Export" + prefix + "Setting"].Rows.Cast<DataRow>().Single();
            dynamic s = setting;
            s.IncludeInExport = true;
            s.ExportToFolder = Path.Combine(folder, "out");
            s.CreateDateStampedSubfolder = false;
            s.CreateTimeStampedSubfolder = false;
            s.ViewFileNameCustomText1 = "Offices";
            s.ViewFileNameSeparator = "_";
            s.ViewFileNameAppendDateTime = false;
            foreach (DataRelation relation in setting.Table.ChildRelations) if (relation.RelationName.Contains("FileNameParameter")) foreach (DataRow row in setting.GetChildRows(relation)) row.Delete();
            DataTable naming = ds.Tables["Export" + prefix + "ViewFileNameParameter"];
            naming.Rows.Add(NamingRow(naming, "Custom Text 1", true, 1));
            naming.Rows.Add(NamingRow(naming, "Drawing Code", false, 2));
        }

        private DataRow NamingRow(DataTable naming, string name, bool customText1, int sortOrder)
        {
            DataRow row = naming.NewRow();
            row.SetParentRow(setting, naming.ParentRelations[0]);
            row["ParameterName"] = name;
            row["IsProjectInformationParameter"] = false;
            row["IsCustomText1"] = customText1;
            row["IsCustomText2"] = false;
            row["SortOrder"] = sortOrder;
            return row;
        }

        private void AddView(string name, int sortOrder, bool wildcard)
        {
            DataTable views = setting.Table.DataSet.Tables["Export" + prefix + "View"];
            DataRow row = views.NewRow();
            row.SetParentRow(setting, views.ParentRelations[0]);
            foreach (DataColumn column in views.Columns.Cast<DataColumn>().Where(c => row.IsNull(c))) row[column] = column.DataType == typeof(string) ? (object)string.Empty : Activator.CreateInstance(column.DataType);
            row["Name"] = name;
            row["ViewType"] = (int)ViewType.FloorPlan;
            row["SortOrder"] = sortOrder;
            row["IncludeInExport"] = true;
            row["IsNameWildcard"] = wildcard;
            views.Rows.Add(row);
        }

        private EventLoggingDS Export(ExportingMode mode = ExportingMode.RunNow)
        {
            bool cancelled;
            EventLoggingDS log = new ExportDocument().ExportAll(new RevitDocumentFunctions(doc, null, false), document, config, null, null, mode, false, false, null, false, false, out cancelled);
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

        // The rules the file names and folders rest on: a custom text the naming uses must be given (else nothing is
        // exported); characters a file name cannot hold are replaced by the configuration's replacement; a relative folder
        // is taken beside the model, with a subfolder named by the date when asked for.
        [Fact]
        public void ACustomTextTheNamingUsesMustBeGiven()
        {
            AddView("Level 1", 1, false);
            ((dynamic)setting).ViewFileNameCustomText1 = " ";

            EventLoggingDS log = Export();

            Assert.Empty(Exported());
            Assert.Contains(log.Event, e => e.SeverityID == (int)SeverityLevel.Error && e.Message.StartsWith("The Custom Text 1 used in the export view file naming is blank."));
        }

        [Fact]
        public void CharactersAFileNameCannotHoldAreReplaced()
        {
            AddView("Level 1", 1, false);
            ((dynamic)setting).ViewFileNameCustomText1 = "Offices/East";
            config.ReplaceInvalidFileCharsWith = "-";

            Export();

            Assert.Equal(new[] { "Offices-East_A-101.dwg" }, Exported());
        }

        [Fact]
        public void ARelativeFolderIsTakenBesideTheModelWithADateSubfolderWhenAskedFor()
        {
            AddView("Level 1", 1, false);
            ((dynamic)setting).ExportToFolder = "out";
            ((dynamic)setting).CreateDateStampedSubfolder = true;

            Export();

            string dated = Path.Combine(folder, "out", DateTime.Now.ToString(config.DateFormat));
            Assert.Equal(new[] { Path.Combine(dated, "Offices_A-101.dwg") }, Directory.GetFiles(Path.Combine(folder, "out"), "*", SearchOption.AllDirectories));
        }

        // A scheduled export asks for the licence first: the licence manager's setup is refused (see the command's test),
        // so the run stops there, logged, before any file.
        [Fact]
        public void AScheduledExportStopsAtTheLicenceCheck()
        {
            AddView("Level 1", 1, false);

            EventLoggingDS log = Export(ExportingMode.Scheduled);

            Assert.Empty(Exported());
            Assert.Contains(log.Event, e => e.SeverityID == (int)SeverityLevel.Error && e.Message.StartsWith("Unable to validate Scheduled Task as having a network license."));
        }

        // The model compare export (a snapshot of the model's data) authorizes the dashboard library with the product's key,
        // which the product does not hold, so the library refuses; the file naming check that follows asks it for the
        // project's data, and that refusal leaves the run. No snapshot is written.
        [Fact]
        public void TheModelCompareExportStopsWhereTheDashboardLibraryRefusesTheProductsKey()
        {
            PlotterAndExporterDS ds = new PlotterAndExporterDSFactory(null).CreateAndInitializePlotterAndExporterDS("11-Oct-07", "en", ExportFormat.ModelCompare, Guid.NewGuid());
            config = ds.PlotAndExportConfig.Single();
            PlotterAndExporterDS.ExportModelCompareSettingRow compare = ds.ExportModelCompareSetting.Single();
            compare.IncludeInExport = true;
            compare.ExportToFolder = Path.Combine(folder, "out");
            compare.CreateDateStampedSubfolder = compare.CreateTimeStampedSubfolder = false;
            compare.CombinedFileNameCustomText1 = "Offices";
            compare.SnapshotFilterSettings = Path.Combine(folder, "Filters.xml");
            File.WriteAllText(compare.SnapshotFilterSettings, string.Empty);

            Exception refusal = Assert.ThrowsAny<Exception>(() => Export());

            Assert.StartsWith("Dashboard DAL is not authorized for use.", refusal.Message);
            Assert.Empty(Exported());
        }

        // A dry run (ExportAll's diagnostics run) of a PDF export to a single file prints and moves nothing: the combined
        // file an earlier run left at the target stays as it was.
        [Fact]
        public void ADryRunOfASingleFilePdfExportLeavesTheEarlierFileAsItWas()
        {
            Configure(ExportFormat.PDF, "PDF");
            dynamic s = setting;
            s.PrinterName = PrintManager.StandInPrinters[0];
            s.RevitPrintSettingsName = doc.PrintManager.PrintSetup.InSession.Name;
            s.ExportToSingleFile = true;
            s.ExportToSingleFileKeepsHyperlinks = false;
            s.CombinedFileNameCustomText1 = "Offices";
            s.CombinedFileNameAppendDateTime = false;
            DataTable combined = setting.Table.DataSet.Tables["ExportPDFCombinedFileNameParameter"];
            combined.Rows.Add(NamingRow(combined, "Custom Text 1", true, 1));
            AddView("Level 1", 1, false);
            string earlier = Path.Combine(folder, "out", "Offices.pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(earlier));
            File.WriteAllText(earlier, "%PDF-1.4 earlier run");

            bool cancelled;
            new ExportDocument().ExportAll(new RevitDocumentFunctions(doc, null, false), document, config, null, null, ExportingMode.RunNow, false, false, null, false, true, out cancelled);

            Assert.Equal(new[] { "Offices.pdf" }, Exported());
            Assert.Equal("%PDF-1.4 earlier run", File.ReadAllText(earlier));
        }

        // One export per format: each named view to its own file of the format (holding no other view), named as above. PDF goes through the
        // print manager to the stand-in's PDF printer; the printer format prints to a file (named as a PDF, as the code
        // names it) on the stand-in's plot file printer; DWFx files take the DWF name with ".dwfx" appended.
        [Theory]
        [InlineData(ExportFormat.PDF, "PDF", ".pdf")]
        [InlineData(ExportFormat.Printer, "Printer", ".pdf")]
        [InlineData(ExportFormat.DXF, "DXF", ".dxf")]
        [InlineData(ExportFormat.DGN, "DGN", ".dgn")]
        [InlineData(ExportFormat.DWF_DWFx, "DWFDWFx", ".dwf.dwfx")]
        [InlineData(ExportFormat.IFC, "IFC", ".ifc")]
        [InlineData(ExportFormat.FBX, "FBX", ".fbx")]
        [InlineData(ExportFormat.Navisworks, "Navisworks", ".nwc")]
        public void EachFormatExportsTheNamedViewsToFilesOfItsKind(ExportFormat format, string tables, string extension)
        {
            Configure(format, tables);
            dynamic s = setting;
            if (format == ExportFormat.PDF || format == ExportFormat.Printer)
            {
                s.PrinterName = PrintManager.StandInPrinters[format == ExportFormat.PDF ? 0 : 1];
                s.RevitPrintSettingsName = doc.PrintManager.PrintSetup.InSession.Name;
                s.ExportToSingleFile = false;
            }
            if (format == ExportFormat.Printer) s.PrintToFile = true;
            if (format == ExportFormat.IFC)
            {
                s.RevitToIFCElementMappingFile = Path.Combine(folder, "IFC mapping.txt");
                File.WriteAllText(s.RevitToIFCElementMappingFile, "Walls\tIfcWall\n");
            }
            if (format == ExportFormat.DGN) s.RevitExportDGNSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
            if (format == ExportFormat.DXF || format == ExportFormat.DGN) s.CustomSettingLayerMapping = string.Empty;
            if (format == ExportFormat.DXF) s.RevitExportDWGDXFSettingsName = Constants.CUSTOM_EXPORTSETTINGS_NAME;
            AddView("Level 1", 1, false);
            AddView("Level 2", 2, false);

            EventLoggingDS log = Export();

            Assert.Equal(0, log.GetEventCount(SeverityLevel.Error));
            Assert.Equal(new[] { "Offices_A-101" + extension, "Offices_A-102" + extension }, Exported());
            string first = File.ReadAllText(Path.Combine(folder, "out", Exported()[0]));
            Assert.StartsWith(format == ExportFormat.PDF ? "%PDF" : format == ExportFormat.Printer ? "Printer: Plot File Writer" : string.Empty, first);
            Assert.DoesNotContain("Level 2", first);
        }
    }
}
