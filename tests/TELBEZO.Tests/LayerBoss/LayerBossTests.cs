using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using Infragistics.Win.UltraWinGrid;
using SpreadsheetGear;
using TELBEZO.CIM.LayerBoss;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.LayerBoss
{
    /// <summary>LayerBoss's four commands through the host example up to their checks, then behind the licence check on a
    /// stand-in drawing of layers with their properties (one drawn on by nothing, one only by a style, an xref's layer):
    /// the layers exported and read back, the report of a spreadsheet against the drawing and its update, a layer
    /// swap, and the object layers exported and set.</summary>
    [Collection("Acad")]
    public class LayerBossTests : IDisposable
    {
        private const string AddIn = "126_TELBEZO/bin/Debug/TELBEZO.CIM.LayerBoss.dll";
        private const string Drawing = "../LayerBoss/layers.json";
        private readonly string _sheet = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

        public LayerBossTests() => Common.ResetVariableDefaults();

        public void Dispose()
        {
            Common.ResetVariableDefaults();
            File.Delete(_sheet);
        }

        private static LayerTableRecord Layer(AcadSession s, string name)
        {
            var db = s.Document.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var table = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                return table.Has(name) ? (LayerTableRecord)tr.GetObject(table[name], OpenMode.ForRead) : null;
            }
        }

        private static DataRow Row(DataTable table, string layer) => table.Rows.Cast<DataRow>().Single(r => (string)r[Common.LAYER_NAME] == layer);

        private static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static string[] Names(UltraGrid grid) => grid.Rows.Select(r => r.Cells[Common.LAYER_NAME].Value.ToString()).ToArray();

        /// <summary>UPDATEDWGLAY's dialog as its constructor builds it, without the licence the constructor then refuses.</summary>
        private static UpdateDrawingLayersForm ReportForm()
        {
            var form = (UpdateDrawingLayersForm)FormatterServices.GetUninitializedObject(typeof(UpdateDrawingLayersForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            foreach (var step in new[] { "InitializeComponent", "InitializeUpdateControls" })
                typeof(UpdateDrawingLayersForm).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            return form;
        }

        /// <summary>The current drawing's layers as EXDWGLAY exports them, with cells edited (a column of -1 empties the
        /// row), saved where the test reads it.</summary>
        private string EditedSheet(params (int Row, int Column, string Value)[] edits)
        {
            var book = Commands.ExportCurrentDrawingLayers(new List<string>(), Common.FilterNone, "", false, false, true);
            foreach (var (row, column, value) in edits)
            {
                if (column < 0) book.Worksheets[0].Cells[row, 0, row, 11].ClearContents();
                else book.Worksheets[0].Cells[row, column].Value = value;
            }
            book.SaveAs(_sheet, FileFormat.OpenXMLWorkbook);
            return _sheet;
        }

        [Theory]
        [InlineData("SETOBJLAY", "", "This add-in only works in Civil 3D 2020.  (Internal app version found = 25.0)")]
        [InlineData("SETOBJLAY", " --version 23.1", "Unable to create the main dialog for 'Layer Boss' -- The authorization key is invalid.")]
        [InlineData("EXOBJLAY", " --version 23.1", "Unable to create the main dialog for 'Layer Boss' -- The authorization key is invalid.")]
        [InlineData("EXDWGLAY", " --version 23.1", "Unable to create the main dialog for 'Layer Boss' -- The authorization key is invalid.")]
        [InlineData("UPDATEDWGLAY", " --version 23.1", "Unable to create the main dialog for 'Layer Boss' -- Failed to connect to TELBEZO product licensing service.")]
        public void HostRunsEachCommand_ToTheVersionCheck_OrWithTheVersionItAccepts_ToTheLicenceRefusal(string command, string version, string refusal)
        {
            var (text, saved) = AcadHostRun.Run(AddIn, command + version, "LayerBoss/layers.json", "dialog: OK", "dialog: OK");

            Assert.Contains("Command: " + command, text);
            Assert.Contains(refusal, text);
            Assert.Contains("\"Name\": \"C-SPARE\"", saved);
        }

        [Fact]
        public void ExportedLayers_ReadBackWithTheirProperties_FilteredAndOneSheetADrawing()
        {
            using (var s = new AcadSession(Drawing))
            {
                EditedSheet();
                var layers = SpreadsheetFunctions.ImportLayerSpreadsheet(_sheet);

                Assert.Equal(Common.DrawingLayersColumnHeaders, layers.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new[] { "0", "C-OLD", "C-ROAD", "C-SPARE", "C-TOPO" }, layers.Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.Equal(new[] { "C-ROAD", "Yes", "No", "No", "No", "Yes", "red", "DASHED", "0.014\"", "40", "Normal", "Roads" }, Row(layers, "C-ROAD").ItemArray);
                Assert.Equal(new[] { "No", "Yes", "10,20,30", "Continuous", "Default", "0" },
                    new[] { Common.LAYER_ON, Common.LAYER_FREEZE, Common.LAYER_COLOR, Common.LAYER_LINETYPE, Common.LAYER_LINEWEIGHT, Common.LAYER_TRANSPARENCY }.Select(c => Row(layers, "C-TOPO")[c]));

                var road = Commands.ExportCurrentDrawingLayers(new List<string>(), Common.FilterNone, "ROA", false, false, true);
                Assert.Equal("C-ROAD", road.Worksheets[0].Cells[1, 0].Text);
                Assert.Equal("", road.Worksheets[0].Cells[2, 0].Text);

                // Another drawing goes on a sheet of its own; its plot styles go by colour, so it has no Plot Style column.
                string other = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "LayerStyles", "styles.json");
                var export = typeof(Commands).GetMethod("ExportSelectedDrawingLayers", BindingFlags.Static | BindingFlags.NonPublic);
                var book = (IWorkbook)export.Invoke(null, new object[] { road, new List<string>(), other, "styles.json", Common.FilterNone, "", false, false, true });
                Assert.Equal("styles.json", book.Worksheets[1].Name);
                Assert.Equal("Description", book.Worksheets[1].Cells[0, 10].Text);
                Assert.Equal("C-ANNO", book.Worksheets[1].Cells[2, 0].Text);
            }
        }

        [Fact]
        public void TheReport_SortsTheSheetsLayersAgainstTheDrawing_AndFlagsInvalidEntries()
        {
            using (var s = new AcadSession(Drawing))
            {
                // Rows: 1 "0", 2 C-OLD, 3 C-ROAD, 4 C-SPARE, 5 C-TOPO. C-ROAD turns green, C-SPARE (unused) and C-TOPO
                // (drawn on) leave the sheet, C-OLD comes twice, C-NEW is new with a transparency above 90.
                string sheet = EditedSheet((3, 6, "green"), (4, -1, null), (5, -1, null), (6, 0, "C-OLD"), (7, 0, "C-NEW"), (7, 1, "Yes"), (7, 6, "Blue"),
                    (7, 7, "DASHED"), (7, 9, "95"), (7, 10, "Normal"));
                var form = ReportForm();
                Assert.True(Commands.AnalyzeDrawingLayers(Common.CurrentDrawing, sheet, true, form));

                Assert.Equal(new[] { "C-NEW" }, Names(Field<UltraGrid>(form, "ultraGridNewKeys")));
                Assert.Equal(new[] { "C-ROAD" }, Names(Field<UltraGrid>(form, "ultraGridChangedLayers")));
                Assert.Equal(new[] { "0" }, Names(Field<UltraGrid>(form, "ultraGridUnchangedLayers")));
                Assert.Equal(new[] { "C-OLD", "C-OLD" }, Names(Field<UltraGrid>(form, "ultraGridDuplicateLayers")));
                Assert.Equal(new[] { "C-SPARE" }, Names(Field<UltraGrid>(form, "ultraGridDeletedLayers")));
                var inUse = Field<UltraGrid>(form, "ultraGridCannotDelete");
                Assert.Equal(new[] { "C-TOPO" }, Names(inUse));
                Assert.Equal(new object[] { true, "...", Activation.NoEdit }, new object[] { inUse.Rows[0].Cells["Ignore"].Value, inUse.Rows[0].Cells["Swap"].Value, inUse.Rows[0].Cells["swapLayers"].Activation });
                Assert.Equal("Cannot Delete (References): 1", Field<Infragistics.Win.Misc.UltraExpandableGroupBox>(form, "ultraExpandableCannotDelete").Text);

                Assert.Equal(System.Drawing.Color.Red, Field<UltraGrid>(form, "ultraGridNewKeys").Rows[0].Cells[Common.LAYER_TRANSPARENCY].Appearance.ForeColor);
                Assert.Equal(System.Drawing.Color.Green, Field<UltraGrid>(form, "ultraGridChangedLayers").Rows[0].Cells[Common.LAYER_COLOR].Appearance.ForeColor);
                Assert.StartsWith("Errors in the excel sheet", Field<ToolStripStatusLabel>(form, "tsslabel").Text);
                Assert.Equal(new[] { Common.LAYER_TRANSPARENCY }, Enumerable.Range(0, 12).Where(i => Field<List<bool>>(form, "excelErrors")[i]));
            }
        }

        [Fact]
        public void TheReport_FlagsATransparencyThatIsNotANumber()
        {
            using (var s = new AcadSession(Drawing))
            {
                // C-ROAD's transparency (40) written as "40%".
                string sheet = EditedSheet((3, 9, "40%"));
                var form = ReportForm();
                Assert.True(Commands.AnalyzeDrawingLayers(Common.CurrentDrawing, sheet, true, form));

                var changed = Field<UltraGrid>(form, "ultraGridChangedLayers");
                Assert.Equal(new[] { "C-ROAD" }, Names(changed));
                Assert.Equal(System.Drawing.Color.Red, changed.Rows[0].Cells[Common.LAYER_TRANSPARENCY].Appearance.ForeColor);
                Assert.StartsWith("Errors in the excel sheet", Field<ToolStripStatusLabel>(form, "tsslabel").Text);
            }
        }

        [Fact]
        public void UpdatingFromTheReport_AddsChangesAndDeletesLayers_AndASwapMovesTheStylesOffALayerThenDeletesIt()
        {
            using (var s = new AcadSession(Drawing))
            {
                var form = ReportForm();
                string sheet = EditedSheet((3, 6, "0,128,255"), (3, 10, "Thick"), (4, -1, null), (6, 0, "C-NEW"), (6, 1, "No"), (6, 2, "No"), (6, 3, "No"),
                    (6, 4, "Yes"), (6, 5, "No"), (6, 6, "Blue"), (6, 7, "DASHED"), (6, 8, "Default"), (6, 9, "25"), (6, 10, "Normal"), (6, 11, "New"));
                Assert.True(Commands.AnalyzeDrawingLayers(Common.CurrentDrawing, sheet, true, form));
                var table = new Func<string, DataTable>(grid => Field<UltraGrid>(form, grid).DataSource as DataTable);
                Commands.UpdateDrawingLayers(Common.CurrentDrawing, table("ultraGridNewKeys"), table("ultraGridChangedLayers"), table("ultraGridDeletedLayers"), table("ultraGridUnchangedLayers"));

                var added = Layer(s, "C-NEW");
                Assert.Equal(new object[] { true, true, false, "blue", "New", 191 },
                    new object[] { added.IsOff, added.IsLocked, added.IsFrozen, added.Color.ColorNameForDisplay, added.Description, (int)added.Transparency.Alpha });
                var road = Layer(s, "C-ROAD");
                Assert.Equal("0,128,255", road.Color.ColorNameForDisplay);
                // A plot style the drawing lacks gets a place in its plot style names before the layer takes it.
                Assert.Equal("Thick", road.PlotStyleName);
                Assert.Null(Layer(s, "C-SPARE"));
                Assert.NotNull(Layer(s, "C-TOPO"));

                var swap = new DataTable();
                swap.Columns.Add("layer");
                swap.Columns.Add("swapWithLayer");
                swap.Rows.Add("C-OLD", "C-NEW");
                Commands.SwapLayers(Common.CurrentDrawing, swap);
                var style = (AlignmentStyle)s.Document.Database.GetObjectId(false, new Handle(100), 0).GetObject(OpenMode.ForRead);
                Assert.Equal(new[] { "C-NEW", "C-ROAD" }, new[] { style.DisplayStyles["Plan.Default"].Layer, style.DisplayStyles["Model.Default"].Layer });
                Assert.Null(Layer(s, "C-OLD"));
            }
        }

        [Fact]
        public void ObjectLayers_ExportAndReadBack_AndASheetSetsThem_MakingTheLayersItNamesOnlyWhenAsked()
        {
            using (var s = new AcadSession(Drawing))
            {
                SpreadsheetFunctions.ExportObjectLayersToSpreadSheet(Commands.GetObjectLayers(Common.CurrentDrawing)).SaveAs(_sheet, FileFormat.OpenXMLWorkbook);
                var objectLayers = SpreadsheetFunctions.ImportLayerSpreadsheet(_sheet);
                Assert.Equal(Common.ObjectLayerColumnHeaders, objectLayers.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new[] { "Alignment", "C-ROAD", "None", "", "No" }, objectLayers.Rows[0].ItemArray);
                Assert.Equal("Alignment Labeling", objectLayers.Rows[1][0]);

                objectLayers.Rows[0].ItemArray = new object[] { "Alignment", "C-ALIGN", "Prefix", "X-", "yes" };
                objectLayers.Rows[1][1] = "C-LABEL";
                Commands.UpdateObjectLayers(objectLayers, Common.CurrentDrawing, true);
                var settings = CivilApplication.ActiveDocument.Settings.DrawingSettings.ObjectLayerSettings;
                var alignment = settings.GetObjectLayerSetting(SettingsObjectLayerType.Alignment);
                Assert.Equal(new object[] { "C-ALIGN", ObjectLayerModifierType.Prefix, "X-", true },
                    new object[] { alignment.LayerName, alignment.Modifier, alignment.ModifierValue, alignment.Locked });
                Assert.NotNull(Layer(s, "C-ALIGN"));

                objectLayers.Rows[2][1] = "C-SURFACE";
                Commands.UpdateObjectLayers(objectLayers, Common.CurrentDrawing, false);
                Assert.Equal("C-SURFACE", settings.GetObjectLayerSetting(SettingsObjectLayerType.Annotation).LayerName);
                Assert.Null(Layer(s, "C-SURFACE"));
            }
        }

        [Fact]
        public void TheObjectLayerReport_LeavesALayerTheDrawingLacksBlue_AndUpdateMasterOn()
        {
            using (var s = new AcadSession(Drawing))
            {
                // SETOBJLAY's report as its constructor builds it, without the licence the constructor then refuses.
                var form = (CreateSyncObjectLayerReportForm)FormatterServices.GetUninitializedObject(typeof(CreateSyncObjectLayerReportForm));
                typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
                typeof(CreateSyncObjectLayerReportForm).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                form.drawingpath = Common.CurrentDrawing;
                var master = Commands.GetObjectLayers(Common.CurrentDrawing);
                var sheet = master.Copy();
                sheet.Rows[0][1] = "C-NEW";
                form.binddata(sheet, master);

                Assert.Equal(System.Drawing.Color.Blue, Field<DataGridView>(form, "dataGridView1").Rows[0].Cells[1].Style.ForeColor);
                Assert.True(Field<Button>(form, "btn_UpdateMaster").Enabled);
            }
        }

        [Fact]
        public void ASheetWhoseHeadersAreWrongOrRepeated_IsRefused_WhileOneInAnotherOrderIsReadInTheUsualOrder()
        {
            var book = Factory.GetWorkbook();
            var headers = new[] { "Layer", "Object Type", "Locked", "Modifier", "Value" };
            for (int c = 0; c < headers.Length; c++)
            {
                book.Worksheets[0].Cells[0, c].Value = headers[c];
                book.Worksheets[0].Cells[1, c].Value = "v" + c;
            }
            book.SaveAs(_sheet, FileFormat.OpenXMLWorkbook);
            var read = SpreadsheetFunctions.ImportLayerSpreadsheet(_sheet);
            Assert.Equal(new[] { "v1", "v0", "v3", "v4", "v2" }, read.Rows[0].ItemArray);

            foreach (var wrong in new[] { "Layer", "Layers" })
            {
                book.Worksheets[0].Cells[0, 2].Value = wrong;
                book.SaveAs(_sheet, FileFormat.OpenXMLWorkbook);
                Assert.Equal("Invalid Table", SpreadsheetFunctions.ImportLayerSpreadsheet(_sheet).TableName);
            }
        }
    }
}
