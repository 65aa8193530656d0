using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.PlotterAndExporter;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.RET.PlotterAndExporterDataFactory;
using TELBEZO.Tests.Revit;
using Xunit;
using Common = TELBEZO.RET.PlotterAndExporter.Common;

namespace TELBEZO.Tests.PlotterAndExporter
{
    /// <summary>
    /// The forms the main window opens, made as their callers make them, read their icons from .resx files the tree
    /// lacked (now blank placeholders): none may stop at a missing resource.
    /// </summary>
    [Collection("Revit")]
    public class FormsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pae-forms-" + Guid.NewGuid().ToString("N"));
        private readonly Document doc;
        private readonly RevitDocumentFunctions functions;
        private readonly PlotterAndExporterDS.PlotAndExportConfigRow config;

        public FormsTests()
        {
            Directory.CreateDirectory(folder);
            string document = Path.Combine(folder, "Offices.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "PlotterAndExporter", "Export.json"), document);
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            doc = session.OpenAndActivateDocument(document).Document;
            Common.SetCommandData(new ExternalCommandData(session));
            TELBEZO.Revit.DashboardDAL.Authorization.Authorize(RevitTestSupport.DataKey, doc);
            functions = new RevitDocumentFunctions(doc, null, true);
            // The configuration the window starts with: a setting of each format (MainForm.GetDefaultSettingDS touches
            // nothing of the window).
            MainForm window = (MainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            config = window.GetDefaultSettingDS("11-Oct-07", folder).PlotAndExportConfig.Single();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheFormsTheWindowOpensAreMadeWithTheirIcons()
        {
            string date = "11-Oct-07", replacement = "_";
            // As MainForm.ShowExportFormatSettings, NewWildcardClicked, AddWildcardViewSearch, RunNow, RunNowMultipleProjects
            // and ShowOptions make them, and as the export settings forms make their custom settings forms and the
            // wildcard dialog its results.
            List<Func<Form>> forms = new List<Func<Form>>
            {
                () => new frmExportSettingsPrinter(config, functions, date, replacement, config.GetAllExportPrinterSettingRows().Single().ID),
                () => new frmExportSettingsPDF(config, functions, date, replacement, config.GetAllExportPDFSettingRows().Single().ID),
                () => new frmExportSettingsDWG(config, functions, date, replacement, config.GetAllExportDWGSettingRows().Single().ID),
                () => new frmExportSettingsDXF(config, functions, date, replacement, config.GetAllExportDXFSettingRows().Single().ID),
                () => new frmExportSettingsDGN(config, functions, date, replacement, config.GetAllExportDGNSettingRows().Single().ID),
                () => new frmExportSettingsDWFDWFx(config, functions, date, replacement, config.GetAllExportDWFDWFxSettingRows().Single().ID),
                () => new frmExportSettingsIFC(config, functions, date, replacement, config.GetAllExportIFCSettingRows().Single().ID),
                () => new frmExportSettingsFBX(config, functions, date, replacement, config.GetAllExportFBXSettingRows().Single().ID),
                () => new frmExportSettingsNavisworks(config, functions, date, replacement, config.GetAllExportNavisworksSettingRows().Single().ID),
                () => new frmExportSettingsModelCompare(config, functions, date, replacement, config.GetAllExportModelCompareSettingRows().Single().ID),
                () => new frmExportSettingsDWGDXFCustom(config.GetAllExportDWGSettingRows().Single(), functions),
                () => new frmExportSettingsDWGDXFCustom(config.GetAllExportDXFSettingRows().Single(), functions),
                () => new frmExportSettingsDGNCustom(config.GetAllExportDGNSettingRows().Single(), functions),
                () => new frmAddEditWildcardViewSearch(new WildcardSearch { SearchForSheets = true }, functions, true, false),
                () => new frmAddEditWildcardViewSearch(ExportFormat.PDF, functions, true, null, null, null, null, null, null, false, string.Empty, false, false, string.Empty),
                // A search that found nothing.
                () => new frmWildcardSearchResults(new List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectViewRow>(), false, "Level*", doc),
                () => new frmRunNow(),
                () => new frmRunNowMultiProjects(),
                () => new OptionsForm(functions),
                // Built, though the kept window opens neither: a warning, and the formats to add entries to.
                () => new frmWarning(),
                () => new frmAddToMultipleFormats(new Infragistics.Win.UltraWinTree.UltraTree().Nodes),
            };
            List<string> failures = new List<string>();
            foreach (Func<Form> make in forms)
            {
                try
                {
                    using (Form form = make()) { Assert.NotNull(form.Icon); }
                }
                catch (Exception e)
                {
                    failures.Add(e.GetType().Name + ": " + e.Message + " " + e.StackTrace);
                }
            }
            Assert.Empty(failures);
        }

        private static T Member<T>(object form, string name) => (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);

        // The DWG custom settings (opened from the DWG export settings): a text treatment chosen in the dialog is written to
        // the setting when OK is pressed, as the line scaling above it is. A file version is picked, the layer mapping is
        // one of the built-in files and no pattern file is named, so OK asks nothing.
        [Fact]
        public void TheTextTreatmentChosenInTheCustomDwgSettingsIsSavedOnOk()
        {
            PlotterAndExporterDS.ExportDWGSettingRow row = config.GetAllExportDWGSettingRows().Single();
            using (frmExportSettingsDWGDXFCustom form = new frmExportSettingsDWGDXFCustom(row, functions))
            {
                Member<ComboBox>(form, "ddlFileVersion").SelectedIndex = 0;
                ComboBox layerMapping = Member<ComboBox>(form, "ddlLayerMapping");
                layerMapping.SelectedItem = layerMapping.Items.Cast<string>().First(o => VectorExportCustomSettingsUtils.GetCustomFileValueFromDisplayName(o) != string.Empty);
                Member<TextBox>(form, "tbPatternsFile").Text = string.Empty;
                ComboBox textTreatment = Member<ComboBox>(form, "ddlTextTreatment");
                textTreatment.SelectedIndex = textTreatment.SelectedIndex == 0 ? 1 : 0;
                TextTreatment chosen = VectorExportCustomSettingsUtils.GetTextTreatmentFromName(textTreatment.Text).Value;
                Assert.NotEqual((int)chosen, row.CustomSettingTextTreatmentEnumValue);

                form.GetType().GetMethod("On_btnOK_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal((int)chosen, row.CustomSettingTextTreatmentEnumValue);
            }
        }
    }
}
