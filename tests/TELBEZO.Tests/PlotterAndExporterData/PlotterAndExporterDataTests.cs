using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataDALFile;
using Xunit;

namespace TELBEZO.Tests.PlotterAndExporterData
{
    // The public entries refuse every key (no part holds the licence key), so the tests begin behind the check,
    // at the engines the public classes hand on to.
    public class PlotterAndExporterDataTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PlotterAndExporterDataTests-" + Guid.NewGuid());

        public PlotterAndExporterDataTests() { Directory.CreateDirectory(folder); }

        public void Dispose() { try { Directory.Delete(folder, true); } catch { } }

        private static object Engine(Type anchor, string typeName, string argument)
        {
            Type type = anchor.Assembly.GetType(typeName, true);
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { argument }, null);
        }

        private static object Call(object engine, string method, params object[] args)
        {
            try { return engine.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(engine, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static object Factory()
        {
            Type type = Type.GetType("TELBEZO.RET.PlotterAndExporterDataFactory.PlotterAndExporterDSFactoryEngine, TELBEZO.RET.PlotterAndExporterDataFactory", true);
            object engine = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "en" }, null);
            Call(engine, "ClearPlotterAndExporterData");
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { "en" }, null);
        }

        private static object Dal() { return Engine(typeof(PlotterAndExporterDataDALFileFunctions), "TELBEZO.RET.PlotterAndExporterDataDALFile.BatchExportDataDALFileFunctionsEngine", Path.GetTempPath()); }

        [Fact]
        public void DefaultPdfSettingsAreWrittenToAFileAndReadBack()
        {
            var ds = (PlotterAndExporterDS)Call(Factory(), "LoadDefaultPlotterAndExporter", "yyyy-MM-dd", @"C:\Exports", ExportFormat.PDF, Guid.NewGuid());
            string file = Path.Combine(folder, "settings.zip");
            object dal = Dal();
            Call(dal, "WriteBatchExportData", ds, file);

            var read = (PlotterAndExporterDS)Call(dal, "ReadBatchExportData", file, true);

            Assert.Equal(Constants.BATCH_EXPORT_DS_LATEST_SCHEMA_VERSION, read.SchemaData.Single().CurrentSchemaVersion);
            Assert.Equal("yyyy-MM-dd", read.PlotAndExportConfig.Single().DateFormat);
            Assert.Equal(ds.ExportPDFSetting.Single().ID, read.ExportPDFSetting.Single().ID);
            Assert.Equal(new[] { "166", "188", "200" }, read.ExportPDFViewFileNameParameter.OrderBy(r => r.SortOrder).Select(r => r.ParameterName));
            Assert.Equal(new[] { true, false, false }, read.ExportPDFSheetFileNameParameter.OrderBy(r => r.SortOrder).Select(r => r.IsProjectInformationParameter));
            Assert.Single(read.ExportPDFCombinedFileNameParameter);
            Assert.Equal(System.Data.DataRowState.Unchanged, read.ExportPDFSetting.Single().RowState);
        }

        [Fact]
        public void AnOlderFileIsUpgradedAndStampedWithTheLatestVersion()
        {
            var ds = (PlotterAndExporterDS)Call(Factory(), "LoadDefaultPlotterAndExporter", null, null, ExportFormat.Navisworks, Guid.NewGuid());
            ds.ExportNavisworksSetting.Single().FacetingFactor = 5;
            string current = Path.Combine(folder, "current.zip");
            string older = Path.Combine(folder, "older.zip");
            object dal = Dal();
            Call(dal, "WriteBatchExportData", ds, current);
            ds.SchemaData.Single().CurrentSchemaVersion = 8;
            Call(dal, "WriteBatchExportData", ds, older);

            Assert.Equal(5, ((PlotterAndExporterDS)Call(dal, "ReadBatchExportData", current, true)).ExportNavisworksSetting.Single().FacetingFactor);
            var upgraded = (PlotterAndExporterDS)Call(dal, "ReadBatchExportData", older, true);
            Assert.Equal(1, upgraded.ExportNavisworksSetting.Single().FacetingFactor);
            Assert.Equal(Constants.BATCH_EXPORT_DS_LATEST_SCHEMA_VERSION, upgraded.SchemaData.Single().CurrentSchemaVersion);
        }

        [Fact]
        public void ReadingRefusesAnEmptyNameAndAMissingFile_AndTheKeyCheckStays()
        {
            object dal = Dal();
            Assert.Throws<Exception>(() => Call(dal, "ReadBatchExportData", " ", true));
            string missing = Path.Combine(folder, "missing.zip");
            Assert.Contains(missing, Assert.Throws<Exception>(() => Call(dal, "ReadBatchExportData", missing, true)).Message);
            Assert.Throws<ArgumentNullException>(() => Call(dal, "WriteBatchExportData", null, missing));
            Assert.Equal("Authorization failed.", Assert.Throws<Exception>(() => new PlotterAndExporterDataDALFileFunctions("any key")).Message);
        }

        [Fact]
        public void FactoryAddsOneConfigAndSchemaRowAndFillsDefaults()
        {
            object factory = Factory();
            var ds = (PlotterAndExporterDS)Call(factory, "LoadDefaultPlotterAndExporter", "", null, ExportFormat.DWG, Guid.NewGuid());
            Call(factory, "LoadDefaultPlotterAndExporter", "dd.MM.yyyy", "", ExportFormat.DGN, Guid.NewGuid());

            var config = ds.PlotAndExportConfig.Single();
            Assert.Equal("11-Oct-07", config.DateFormat);
            Assert.Equal("132", config.ReplaceInvalidFileCharsWith);
            Assert.Single(ds.SchemaData);
            Assert.Equal(ds.ExportDWGSetting.Single().ID, config.GetExportDWGSettingRows().Single().ID);
            Assert.Equal(config.ID, ds.ExportDGNSetting.Single().PlotAndExportConfigID);
            Assert.Equal(3, ds.ExportDGNViewFileNameParameter.Count);
            Assert.Empty(ds.ExportPDFSetting);
        }

        [Fact]
        public void FileNamingParametersAreReadInSortOrderAndRebuilt()
        {
            var ds = (PlotterAndExporterDS)Call(Factory(), "LoadDefaultPlotterAndExporter", null, null, ExportFormat.DWG, Guid.NewGuid());
            var setting = ds.ExportDWGSetting.Single();
            ds.ExportDWGViewFileNameParameter.First(r => r.SortOrder == 0).SortOrder = 7;

            Assert.Equal(new[] { "188", "200", "166" }, setting.GetExportDWGViewFileNamingParameters(true).Select(p => p.Name));

            setting.RebuildExportDWGViewFileNameParameters(new System.Collections.Generic.List<FileNamingParameter> { new FileNamingParameter { Name = "Sheet Number", IsCustomText1 = true, SortOrder = 4 } }, true);

            var rebuilt = setting.GetExportDWGViewFileNamingParameters(false).Single();
            Assert.Equal("Sheet Number", rebuilt.Name);
            Assert.True(rebuilt.IsCustomText1);
            Assert.Equal(4, rebuilt.SortOrder);
            Assert.Single(ds.ExportDWGViewFileNameParameter);
            Assert.Equal(3, ds.ExportDWGSheetFileNameParameter.Count);
        }
    }
}
