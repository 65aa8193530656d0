using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ClosedXML.Excel;
using TELBEZO.RET.ScheduleXL;
using Xunit;

namespace TELBEZO.Tests.ScheduleXL
{
    /// <summary>
    /// ScheduleXL on a stand-in drafting project: its command up to where it stops (Common's hidden brand id), then what
    /// runs without Common behind it: a workbook range read into table cells (texts, merges, conditional fill), and the
    /// rules of view names and units. Drawing into a view reaches Common (the text note types' line spacing, the user
    /// settings, the storage id), so it stops at the same place.
    /// </summary>
    [Collection("Revit")]
    public class ScheduleXLTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ScheduleXL-" + Guid.NewGuid().ToString("N"));
        private readonly UIApplication session;
        private readonly Document document;

        public ScheduleXLTests()
        {
            Directory.CreateDirectory(folder);
            string copy = Path.Combine(folder, "Drafting.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ScheduleXL", "Drafting.json"), copy);
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            document = session.OpenAndActivateDocument(copy).Document;
        }

        public void Dispose() => Directory.Delete(folder, true);

        private static object Call(object target, string name, params object[] args) =>
            (target as Type ?? target.GetType()).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
                .Invoke(target is Type ? null : target, args);

        /// <summary>
        /// A workbook of a title merged over both columns, a header row and two rooms; an area above 20 is filled red by a
        /// conditional format.
        /// </summary>
        private string Workbook()
        {
            string path = Path.Combine(folder, "Rooms.xlsx");
            using (var book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Rooms");
                sheet.Cell(1, 1).Value = "Rooms";
                sheet.Range("A1:B1").Merge();
                sheet.Cell(2, 1).Value = "Room"; sheet.Cell(2, 2).Value = "Area";
                sheet.Cell(3, 1).Value = "101"; sheet.Cell(3, 2).Value = 12.5;
                sheet.Cell(4, 1).Value = "102"; sheet.Cell(4, 2).Value = 30;
                sheet.Range("B3:B4").AddConditionalFormat().WhenGreaterThan(20).Fill.SetBackgroundColor(XLColor.Red);
                book.SaveAs(path);
            }
            return path;
        }

        /// <summary>The range's cells as CreateSchedulesFromSpreadsheet reads them: a TableRow of TableCells for each row.</summary>
        private static Spreadsheet Read(string workbook)
        {
            SpreadsheetGear.IRange range = SpreadsheetGear.Factory.GetWorkbook(workbook).Worksheets[0].UsedRange;
            var spreadsheet = new Spreadsheet();
            for (int i = 0; i < range.RowCount; i++)
            {
                var row = new TableRow(spreadsheet, -1, RowType.Data);
                for (int j = 0; j < range.ColumnCount; j++) new TableCell(row, range[i, j], new List<RevitLineStyle>(), true, false);
            }
            return spreadsheet;
        }

        [Fact]
        public void CommandStopsAtTheHiddenBrandIdBeforeTheLicenceCheck()
        {
            IExternalCommand command = new Command();
            string message = string.Empty;

            // Common's brand id is a hidden string; its stand-in text ("2042") is no Guid, so Common cannot start, and the
            // command's error report (Common too) throws the same.
            var error = Assert.Throws<TypeInitializationException>(() => command.Execute(new ExternalCommandData(session), ref message, new ElementSet()));
            Assert.Equal("TELBEZO.RET.ScheduleXL.Common", error.TypeName);
        }

        [Fact]
        public void RangeIsReadIntoCellsWithTheirConditionalFill()
        {
            Spreadsheet spreadsheet = Read(Workbook());

            Assert.Equal(4, spreadsheet.GetRowCount());
            Assert.Equal(2, spreadsheet.GetColumnCount());
            Assert.Equal(new[] { "Room", "Area", "101", "12.5", "102", "30" }, spreadsheet.GetRows().Skip(1).SelectMany(r => r.GetCells()).Select(c => c.GetText()));
            // 30 is above 20: the rule's red fill; 12.5 keeps the cell's own (none).
            Color fill = spreadsheet.GetRow(3).GetCell(1).GetInteriorStyle().InteriorColor;
            Assert.Equal(new byte[] { 255, 0, 0 }, new[] { fill.Red, fill.Green, fill.Blue });
            Color own = spreadsheet.GetRow(2).GetCell(1).GetInteriorStyle().InteriorColor;
            Assert.NotEqual(new byte[] { 255, 0, 0 }, new[] { own.Red, own.Green, own.Blue });
        }

        [Fact]
        public void AConditionalFontHoldsOnlyWhileItsConditionDoes()
        {
            string path = Workbook();
            using (var book = new XLWorkbook(path))
            {
                book.Worksheet(1).Range("B3:B4").AddConditionalFormat().WhenGreaterThan(20).Font.SetBold();
                book.Save();
            }
            SpreadsheetGear.IRange range = SpreadsheetGear.Factory.GetWorkbook(path).Worksheets[0].UsedRange;
            var spreadsheet = new Spreadsheet();
            TableCell Import() => new TableCell(new TableRow(spreadsheet, -1, RowType.Data), range[3, 1], new List<RevitLineStyle>(), true, false);

            // 30 is above 20: the cell is read bold; the workbook's own font is left as it was.
            Assert.True(Import().GetInteriorStyle().Bold);
            Assert.False(range[3, 1].Font.Bold);
            // Once the value no longer meets the rule, a new import reads the cell's own font again.
            range[3, 1].Value = 10.0;
            Assert.False(Import().GetInteriorStyle().Bold);
        }

        [Fact]
        public void MergedWorkbookCellsBecomeOneTableCell()
        {
            Spreadsheet spreadsheet = Read(Workbook());

            Call(typeof(TELBEZO.RET.ScheduleXL.ScheduleXL), "ApplyBoundariesToTableCells", new GraphicsOptions(), spreadsheet);

            TableCell title = spreadsheet.GetRow(0).GetCell(0), beside = spreadsheet.GetRow(0).GetCell(1);
            Assert.Same(title, beside.MergeParent);
            Assert.True(title.IsMergedWith(beside));
            Assert.Equal("Rooms", beside.Text);
            Assert.False(spreadsheet.GetRow(1).GetCell(0).IsMerged);
            // The merged title spans both columns' width.
            Assert.Equal(title.Width + beside.Width, beside.EntireWidth, 9);
        }

        [Fact]
        public void TitleAndHeaderRowsMustLeaveDataRowsInTheRange()
        {
            SpreadsheetGear.IRange range = SpreadsheetGear.Factory.GetWorkbook(Workbook()).Worksheets[0].UsedRange;
            var options = new GraphicsOptions { UseSpreadsheetRowsForTitleText = true, TitleRowNumbers = "1", UseSpreadsheetRowsForColumnHeaderText = true, HeaderRowNumbers = "2" };

            Assert.True(TELBEZO.RET.ScheduleXL.ScheduleXL.ValidateWorkbook(range, options, false));
            // A row beyond the range's four, or title and header rows taking every row, are refused.
            options.HeaderRowNumbers = "5";
            Assert.False(TELBEZO.RET.ScheduleXL.ScheduleXL.ValidateWorkbook(range, options, false));
            options.HeaderRowNumbers = "2, 3, 4";
            Assert.False(TELBEZO.RET.ScheduleXL.ScheduleXL.ValidateWorkbook(range, options, false));
        }

        [Fact]
        public void ALinkedRangesViewsAreKeptInTheOrderOfTheirNumbers()
        {
            var view = new ScheduleXLView("Rooms", new GraphicsOptions());

            view.AddViewSorted("Rooms - 10", "u10", 10);
            view.AddViewSorted("Rooms - 2", "u2", 2);
            view.AddViewSorted("Rooms - 1", "u1", 1);

            // Numbered alike, the views sort by their numbers (2 before 10), not as text.
            Assert.Equal(new[] { "Rooms - 1", "Rooms - 2", "Rooms - 10" }, view.Views.Select(v => v.Name));
        }

        [Fact]
        public void ANewViewNameIsRefusedWhenADraftingViewAlreadyCarriesIt()
        {
            // View 1 is "Pre-Rooms - 1-Suf": prefix, name, section number and suffix as GetSectionTitle writes them.
            Assert.False(TELBEZO.RET.ScheduleXL.ScheduleXL.IsOkayToCreateView(document, "Rooms", string.Empty, ViewType.DraftingView, ViewType.DraftingView, "Pre-", "-Suf"));
            Assert.True(TELBEZO.RET.ScheduleXL.ScheduleXL.IsOkayToCreateView(document, "Doors", string.Empty, ViewType.DraftingView, ViewType.DraftingView, "Pre-", "-Suf"));
            // Renaming a view to its own name, or to a name only another kind of view carries, is allowed.
            Assert.True(TELBEZO.RET.ScheduleXL.ScheduleXL.ValidateViewNameChange(document, "Rooms", "rooms", ViewType.DraftingView, ViewType.DraftingView, "Pre-", "-Suf"));
            Assert.True(TELBEZO.RET.ScheduleXL.ScheduleXL.IsOkayToCreateView(document, "Rooms", string.Empty, ViewType.Schedule, ViewType.Schedule, "Pre-", "-Suf"));
        }

        [Fact]
        public void MaximumTableHeightIsTurnedIntoFeetByItsUnit()
        {
            // The unit names are hidden strings: their stand-in texts are the ids (2386 inches, 3426 millimetres).
            Assert.Equal(2.0, TELBEZO.RET.ScheduleXL.ScheduleXL.ConvertToFeet("24", "2386"), 9);
            Assert.Equal(1.0, TELBEZO.RET.ScheduleXL.ScheduleXL.ConvertToFeet(304.8, "3426"), 9);
            // An unknown unit leaves the value as feet.
            Assert.Equal(7.0, TELBEZO.RET.ScheduleXL.ScheduleXL.ConvertToFeet(7.0, "furlong"), 9);
        }
    }
}
