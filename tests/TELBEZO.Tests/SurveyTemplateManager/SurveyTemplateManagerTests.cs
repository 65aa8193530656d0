using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AECC.Interop.Survey;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using SpreadsheetGear;
using TELBEZO.CIM.SurveyTemplateManager;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.CIM.SurveyTemplateManager.Forms;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.SurveyTemplateManager
{
    /// <summary>DKS, XDKS, FPD and XFPD: started through the host example up to the licence refusal, then the work
    /// behind it on a stand-in drawing with a description key set and a figure prefix database.</summary>
    [Collection("Acad")]
    public class SurveyTemplateManagerTests
    {
        private const string Drawing = "../SurveyTemplateManager/survey.json";

        private static T Get<T>(AcadSession s, long handle) where T : DBObject =>
            (T)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        private static string Temp(string extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);

        [Theory]
        [InlineData("DKS")]
        [InlineData("XDKS")]
        [InlineData("FPD")]
        [InlineData("XFPD")]
        public void HostRunsCommand_WhichStopsAtTheLicenceCheck_AndLeavesTheDrawingAsItWas(string command)
        {
            var (text, saved) = AcadHostRun.Run("023_TELBEZOCIMSurveyTemplateManager/bin/Debug/TELBEZO.CIM.SurveyTemplateManager.dll", command,
                "SurveyTemplateManager/survey.json", "dialog: OK", "dialog: OK");

            Assert.Contains("Command: " + command, text);
            Assert.Contains("An error occurred when acquiring a license -- The authorization key is not valid.", text);
            Assert.Contains("License not found", text);
            Assert.Contains("\"Topo Keys\"", saved);
            Assert.Contains("\"FENCE\"", saved);
        }

        [Fact]
        public void ImportedKeys_FindStylesByName_CreateMissingLayers_AndLeaveUnknownStylesOutUnlessAsked()
        {
            using (var s = new AcadSession(Drawing))
            {
                var table = Commands.AddDescriptionKeySetToDataTable("Topo Keys");
                table.Rows[0][5] = "V-NEW";             // TREE*: a layer the drawing lacks
                table.Rows[1][1] = "Missing Style";     // MH*: a point style the drawing lacks
                table.Rows[1][20] = "Counter Clockwise";

                DescriptionKeySetFunctions.CreateNewDescriptionKeySet("Copied Keys", false, table);

                var set = Get<PointDescriptionKeySet>(s, PointDescriptionKeySetCollection.GetPointDescriptionKeySets(s.Document.Database)["Copied Keys"].Handle.Value);
                var keys = set.GetPointDescriptionKeyIds().Cast<ObjectId>().Select(id => Get<PointDescriptionKey>(s, id.Handle.Value)).ToList();
                Assert.Equal(new[] { "TREE*", "MH*" }, keys.Select(k => k.Code));
                Assert.Equal(101, keys[0].StyleId.Handle.Value);
                Assert.Equal("V-NEW", Get<LayerTableRecord>(s, keys[0].LayerId.Handle.Value).Name);
                Assert.True(keys[1].StyleId.IsNull);
                Assert.Equal(111, keys[1].LabelStyleId.Handle.Value);
                Assert.Equal(2.0, keys[1].FixedScaleFactor);
                Assert.True(keys[1].ApplyFixedScaleFactor);
                Assert.Equal(Autodesk.Civil.RotationDirType.CounterClockwise, keys[1].RotationDirection);
            }
        }

        [Fact]
        public void ExportedSetEditedAndReadBack_IsSortedIntoNewChangedDeletedAndDuplicateCodes()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK"))
            {
                string book = Temp(".xlsx");
                try
                {
                    var exported = SpreadsheetFunctions.ExportToSpreadSheet("Topo Keys", "", Commands.AddDescriptionKeySetToDataTable("Topo Keys"), new DataTable());
                    exported.SaveAs(book, FileFormat.OpenXMLWorkbook);
                    var workbook = Factory.GetWorkbook(book);
                    IRange cells = workbook.Worksheets[0].Cells;
                    Assert.Equal(new object[] { "MH*", "Standard", "Point#-Elevation", "Manhole", "Yes" },
                                 new[] { cells[2, 0].Value, cells[2, 1].Value, cells[2, 3].Value, cells[2, 4].Value, cells[2, 8].Value });
                    cells[1, 0].Value = "CP*";          // TREE* gone, CP* new
                    cells[2, 4].Value = "MH";           // MH*: another format
                    for (int c = 1; c < 21; c++) cells[3, c].Value = cells[4, c].Value = cells[2, c].Value;
                    cells[3, 0].Value = "EP";           // a code listed twice
                    cells[4, 0].Value = "EP";
                    workbook.SaveAs(book, FileFormat.OpenXMLWorkbook);

                    var form = (DescriptionKeySetReportForm)FormatterServices.GetUninitializedObject(typeof(DescriptionKeySetReportForm));
                    // The constructor builds the controls, then stops at the product data and licence checks.
                    Assert.Throws<TargetInvocationException>(() => typeof(DescriptionKeySetReportForm).GetConstructors()[0].Invoke(form, new object[] { "Topo Keys", book, null, null, null, null }));

                    Commands.AnalyzeExistingDescriptionKeySetAndUpdateGrid(false, true, false, form, "Topo Keys", book);

                    UltraGrid Grid(string name) => (UltraGrid)typeof(DescriptionKeySetReportForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    string Title(string name) => ((UltraExpandableGroupBox)typeof(DescriptionKeySetReportForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text;
                    Assert.Equal("CP*", Grid("ultraGridNewCodes").Rows.Single().Cells[0].Text);
                    Assert.Equal(System.Drawing.Color.Blue, Grid("ultraGridNewCodes").Rows[0].Cells[0].Appearance.ForeColor);
                    var changed = Grid("ultraGridChangedCodes").Rows.Single();
                    Assert.Equal("MH*", changed.Cells[0].Text);
                    Assert.Equal(System.Drawing.Color.Green, changed.Cells[4].Appearance.ForeColor);
                    Assert.True(changed.Cells[1].Appearance.ForeColor.IsEmpty);
                    Assert.Equal("TREE*", Grid("ultraGridDeletedCodes").Rows.Single().Cells[0].Text);
                    Assert.Equal(new[] { "EP", "EP" }, Grid("ultraGridDuplicateCodes").Rows.Select(r => r.Cells[0].Text));
                    Assert.Equal("Duplicate Codes: 2", Title("ultraExpandableGroupBoxDuplicateCodes"));
                    Assert.Equal("Unchanged Codes: 0", Title("ultraExpandableGroupBoxUnChangedCodes"));
                }
                finally
                {
                    File.Delete(book);
                }
            }
        }

        [Fact]
        public void ASheetWithAColumnOfItsOwn_IsStillSortedIntoNewChangedAndUnchangedCodes()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK"))
            {
                string book = Temp(".xlsx");
                try
                {
                    SpreadsheetFunctions.ExportToSpreadSheet("Topo Keys", "", Commands.AddDescriptionKeySetToDataTable("Topo Keys"), new DataTable()).SaveAs(book, FileFormat.OpenXMLWorkbook);
                    var workbook = Factory.GetWorkbook(book);
                    IRange cells = workbook.Worksheets[0].Cells;
                    cells[0, 21].Value = "Notes";       // a column after the 21 of the format
                    cells[1, 21].Value = "checked";
                    cells[2, 4].Value = "MH";           // MH*: another format
                    for (int c = 1; c < 22; c++) cells[3, c].Value = cells[2, c].Value;
                    cells[3, 0].Value = "CP*";          // a new code
                    workbook.SaveAs(book, FileFormat.OpenXMLWorkbook);
                    var form = (DescriptionKeySetReportForm)FormatterServices.GetUninitializedObject(typeof(DescriptionKeySetReportForm));
                    Assert.Throws<TargetInvocationException>(() => typeof(DescriptionKeySetReportForm).GetConstructors()[0].Invoke(form, new object[] { "Topo Keys", book, null, null, null, null }));

                    Commands.AnalyzeExistingDescriptionKeySetAndUpdateGrid(false, true, false, form, "Topo Keys", book);

                    string Codes(string grid) => string.Join(",", ((UltraGrid)typeof(DescriptionKeySetReportForm).GetField(grid, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Rows.Select(r => r.Cells[0].Text));
                    Assert.Equal(new[] { "CP*", "MH*", "TREE*" }, new[] { Codes("ultraGridNewCodes"), Codes("ultraGridChangedCodes"), Codes("ultraGridUnchangedCodes") });
                }
                finally
                {
                    File.Delete(book);
                }
            }
        }

        [Fact]
        public void ADuplicatedCodeWithABlankFixedScaleFactor_IsListedWithTheDuplicates()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK"))
            {
                string book = Temp(".xlsx");
                try
                {
                    SpreadsheetFunctions.ExportToSpreadSheet("Topo Keys", "", Commands.AddDescriptionKeySetToDataTable("Topo Keys"), new DataTable()).SaveAs(book, FileFormat.OpenXMLWorkbook);
                    var workbook = Factory.GetWorkbook(book);
                    IRange cells = workbook.Worksheets[0].Cells;
                    for (int c = 1; c < 21; c++) cells[3, c].Value = cells[4, c].Value = cells[2, c].Value;
                    cells[3, 0].Value = cells[4, 0].Value = "EP";   // a code listed twice
                    cells[3, 7].Value = null;                        // one of them without a fixed scale factor
                    workbook.SaveAs(book, FileFormat.OpenXMLWorkbook);
                    var form = (DescriptionKeySetReportForm)FormatterServices.GetUninitializedObject(typeof(DescriptionKeySetReportForm));
                    Assert.Throws<TargetInvocationException>(() => typeof(DescriptionKeySetReportForm).GetConstructors()[0].Invoke(form, new object[] { "Topo Keys", book, null, null, null, null }));

                    Commands.AnalyzeExistingDescriptionKeySetAndUpdateGrid(false, true, false, form, "Topo Keys", book);

                    var duplicates = ((UltraGrid)typeof(DescriptionKeySetReportForm).GetField("ultraGridDuplicateCodes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Rows;
                    Assert.Equal(new[] { "EP", "EP" }, duplicates.Select(r => r.Cells[0].Text));
                    Assert.Equal("", duplicates[0].Cells[7].Text);
                }
                finally
                {
                    File.Delete(book);
                }
            }
        }

        [Fact]
        public void ImportedPrefixes_AddChangeAndRemove_CreatingLayersAndSites_AndFallingBackToStandardStyle()
        {
            using (var s = new AcadSession(Drawing))
            {
                DataTable Table(params string[][] rows)
                {
                    var t = new DataTable();
                    for (int i = 0; i < 6; i++) t.Columns.Add("C" + i);
                    foreach (var r in rows) t.Rows.Add(r);
                    return t;
                }

                FigurePrefixDatabaseFunctions.CreateNewFigurePrefixDatabase("Topo Figures", false,
                    Table(new[] { "CURB", "Yes", "No", "V-CURB", "Fancy", "Site 2" }),
                    Table(new[] { "EP", "no", "No", "V-NODE", "Standard", "Site 1" }),
                    Table(new[] { "FENCE", "", "", "", "", "" }));

                var prefixes = new AeccSurveyDatabaseView(s).Prefixes("Topo Figures");
                Assert.Equal(new[] { "EP", "CURB" }, prefixes.Select(p => p.Name));
                Assert.False(prefixes[0].IsBreakline);
                Assert.True(prefixes[1].IsBreakline);
                Assert.Equal("Standard", prefixes[1].Style);
                Assert.Contains("V-CURB", DrawingDetails.GetAllLayerNames());
                Assert.Contains("Site 2", DrawingDetails.GetAllSites());
            }
        }

        [Fact]
        public void ExportedPrefixDatabase_ReadsBackAsTheSameRows()
        {
            using (var s = new AcadSession(Drawing))
            {
                string book = Temp(".xlsx");
                try
                {
                    var table = (DataTable)typeof(Commands).GetMethod("AddFigurePrefixToDataTable", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { "Topo Figures" });
                    SpreadsheetFunctions.ExportFPDToSpreadSheet("", table).SaveAs(book, FileFormat.OpenXMLWorkbook);

                    var read = SpreadsheetFunctions.ImportSpreadsheet(book);

                    Assert.Equal(new[] { "EP|Yes|No|V-NODE|Standard|Site 1", "FENCE|No|Yes|0|Standard|" },
                                 read.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
                }
                finally
                {
                    File.Delete(book);
                }
            }
        }

        /// <summary>The survey database of the session's drawing, as the add-in reads it.</summary>
        private sealed class AeccSurveyDatabaseView
        {
            private readonly AeccSurveyDatabase _database;

            internal AeccSurveyDatabaseView(AcadSession s)
            {
                var app = new Autodesk.AECC.Interop.UiSurvey.AeccSurveyApplicationClass();
                app.Init(new Autodesk.AutoCAD.Interop.AcadApplication());
                _database = (AeccSurveyDatabase)app.ActiveDocument.Database;
            }

            internal System.Collections.Generic.List<AeccSurveyFigurePrefix> Prefixes(string name) =>
                _database.FigurePrefixDatabases.Single(d => d.Name == name).ToList();
        }
    }
}
