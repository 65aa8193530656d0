using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SpreadsheetGear;
using TELBEZO.RET.SpreadsheetLink;
using TELBEZO.Revit.DashboardData;
using Xunit;

namespace TELBEZO.Tests.SpreadsheetLink
{
    /// <summary>
    /// SpreadsheetLink's export and import behind its checks, on a stand-in project of two doors (Data/SpreadsheetLink):
    /// the doors' data read and kept as FormMain's LoadCategoryData does, their sheet written by the spreadsheet window
    /// (FormSpreadSheet.OpenSpreadsheetForParamsInThisDocument, as FormMain's SpecifyProjectParameterNames hands it on),
    /// the workbook saved and opened again, edited, and read back into the model by ImportFunctions.ImportFromExcel,
    /// with its change and error logs (ImportResultDS).
    /// </summary>
    [Collection("Revit")]
    public partial class ExportImportTests : IDisposable
    {
        private const string DalKey = "AUTHORIZATION-KEY-PLACEHOLDER";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ssl-" + Guid.NewGuid().ToString("N"));
        private readonly Document document;
        private readonly CategoryItem doors;
        private readonly UserSettings2DS settings = new UserSettings2DS();
        private int success, failure, created, deleted, system;

        public ExportImportTests()
        {
            Directory.CreateDirectory(folder);
            string copy = Path.Combine(folder, "Doors.json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SpreadsheetLink", "Doors.json"), copy);
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            document = session.OpenAndActivateDocument(copy).Document;
            TELBEZO.Revit.DashboardDAL.Authorization.Authorize(DalKey, document);
            Common.SetStaticVariablesFromRevit(new ExternalCommandData(session));
            Common.ImportResultDS.Clear();

            // FormMain's LoadCategoryData: the category's model data read, kept under its id, and its settings row made.
            doors = new CategoryItem(Category.GetCategory(document, BuiltInCategory.OST_Doors), false);
            DashboardDS data = CategoryFunctions.GetProjectData(doors, null, out bool _);
            ProjectDataFunctions.SetCategoryData(doors.Id, doors.IsTypes, data);
            CategoryTableFuntions.findOrAddCategory(doors, settings);
        }

        public void Dispose()
        {
            Common.GetSpreadsheetForm().Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>The doors' sheet written with the named parameters (the list FormMain fills below its licence check).</summary>
        private IWorksheet Export(params string[] names)
        {
            DashboardDS data = ProjectDataFunctions.GetProjectData(doors);
            var parameters = FamilyParameterDefinitionTableFunctions.AvailableParametersViaDashboardDS(data, doors)
                .Select(r => new ParameterItem(r, doors)).Where(p => names.Contains(p.Name)).ToList();
            return Common.GetSpreadsheetForm().OpenSpreadsheetForParamsInThisDocument(doors, document, parameters, settings);
        }

        /// <summary>The exported workbook as the user gets it back: saved, opened again.</summary>
        private IWorksheet SavedAndOpened(IWorksheet sheet)
        {
            string path = Path.Combine(folder, "Doors.xlsx");
            sheet.Workbook.SaveAs(path, FileFormat.OpenXMLWorkbook);
            return Factory.GetWorkbook(path).Worksheets[sheet.Name];
        }

        private void Import(IWorksheet sheet) => ImportFunctions.ImportFromExcel(sheet, document, null, ref success, ref failure, ref created, ref deleted, ref system);

        private static IRange Cell(IWorksheet sheet, string elementId, string parameter)
        {
            int row = Enumerable.Range(0, sheet.UsedRange.RowCount).First(r => sheet.Cells[r, 0].Text == elementId);
            int column = Enumerable.Range(0, sheet.UsedRange.ColumnCount).First(c => sheet.Cells[0, c].Text == parameter);
            return sheet.Cells[row, column];
        }

        private Parameter Door(int id, string name) => document.GetElement(new ElementId(id)).LookupParameter(name);

        [Fact]
        public void ExportWritesTheCategorySheetWithARowForEachDoor()
        {
            IWorksheet sheet = Export("Mark", "Leaves", "Type Mark");

            Assert.Equal("Doors", sheet.Name);
            // Row 0 the captions and parameter names, row 1 the category id (A2) and each column's source.
            Assert.Equal(new[] { "Category ID", "Category Name", "Type Mark", "Mark", "Leaves" }, Enumerable.Range(0, 5).Select(c => sheet.Cells[0, c].Text));
            Assert.Equal(new[] { "-2000023", "Doors", "Type", "Instance", "Instance" }, Enumerable.Range(0, 5).Select(c => sheet.Cells[1, c].Text));
            // From row 3: the door's id, "family id|type id", and its values.
            Assert.Equal(new[] { "1001", "100|101", "D1", "1", "1" }, Enumerable.Range(0, 5).Select(c => sheet.Cells[3, c].Text));
            Assert.Equal(new[] { "1002", "100|101", "D1", "2", "2" }, Enumerable.Range(0, 5).Select(c => sheet.Cells[4, c].Text));
        }

        [Fact]
        public void ATypeValueWithAQuoteMarkIsExportedAsItsText()
        {
            using (var transaction = new Transaction(document, "type mark"))
            {
                transaction.Start();
                document.GetElement(new ElementId(101)).LookupParameter("Type Mark").Set("6\" frame");
                transaction.Commit();
            }
            // FormMain's LoadCategoryData again: the doors' cached data dropped and read anew.
            Common.PrepareCategory(doors.Id, doors.IsTypes);
            ProjectDataFunctions.SetCategoryData(doors.Id, doors.IsTypes, CategoryFunctions.GetProjectData(doors, null, out bool _));
            try
            {
                IWorksheet sheet = Export("Type Mark", "Mark");

                // Written as a text formula, its quote mark doubled; the sheet goes on to the next column and door.
                Assert.Equal("6\" frame", Cell(sheet, "1001", "Type Mark").Text);
                Assert.Equal("2", Cell(sheet, "1002", "Mark").Text);
            }
            finally
            {
                // The cache outlives the test: the next one reads its own project's doors.
                Common.PrepareCategory(doors.Id, doors.IsTypes);
            }
        }

        [Fact]
        public void ImportWritesAnEditedValueIntoTheModelAndLogsTheChange()
        {
            IWorksheet sheet = SavedAndOpened(Export("Mark", "Leaves"));
            Cell(sheet, "1001", "Mark").Value = "A1";

            Import(sheet);

            Assert.Equal("A1", Door(1001, "Mark").AsString());
            Assert.Equal("2", Door(1002, "Mark").AsString());
            ImportResultDS.ChangeRow change = Common.ImportResultDS.Change.Single();
            Assert.Equal(new object[] { 1001, "Mark", "1", "A1", "C4", "Doors" }, new[] { "ElementId", "ParameterName", "OldValue", "NewValue", "CellAddress", "Parameter" }.Select(c => change[c]));
            Assert.Empty(Common.ImportResultDS.Error);
            // One door updated, the other unchanged.
            Assert.Equal((1, 1), (success, failure));
        }

        [Fact]
        public void AValueOfTheWrongKindAndAReadOnlyParameterAreLoggedAsErrorsAndLeftAsTheyWere()
        {
            IWorksheet sheet = SavedAndOpened(Export("Leaves", "Fire Rating"));
            Cell(sheet, "1002", "Leaves").Value = "two";
            Cell(sheet, "1002", "Fire Rating").Value = "EI60";

            Import(sheet);

            Assert.Equal(2, Door(1002, "Leaves").AsInteger());
            Assert.Equal("EI30", Door(1002, "Fire Rating").AsString());
            Assert.Equal(new[] { "C5 Leaves Value for Parameter Leaves must be a intiger for this Category.", "D5 Fire Rating Unable To Write Data To Revit DB." },
                Common.ImportResultDS.Error.Select(e => e["CellAddress"] + " " + e["ParameterName"] + " " + e["Description"]));
            Assert.Empty(Common.ImportResultDS.Change);
        }

        [Fact]
        public void ExportingAgainRewritesTheCategorysOwnSheet()
        {
            IWorksheet first = Export("Mark", "Leaves");

            // Found again by the category id it carries in A2: written anew, with no column left from before, and no
            // second sheet added.
            IWorksheet second = Export("Type Mark");

            Assert.Equal(first.Name, second.Name);
            Assert.Equal(new[] { "Category ID", "Category Name", "Type Mark" }, Enumerable.Range(0, second.UsedRange.ColumnCount).Select(c => second.Cells[0, c].Text));
            Assert.Single(second.Workbook.Worksheets.Cast<IWorksheet>(), s => s.Name.StartsWith("Doors"));
        }

        [Fact]
        public void DeleteInAnInstanceColumnDeletesTheDoorAndSkipsTheRestOfItsRow()
        {
            IWorksheet sheet = SavedAndOpened(Export("Mark", "Leaves"));
            Cell(sheet, "1002", "Mark").Value = "<delete>";
            Cell(sheet, "1002", "Leaves").Value = "3";

            Import(sheet);

            Assert.Null(document.GetElement(new ElementId(1002)));
            Assert.Equal(1, deleted);
            Assert.Equal("C5", Common.ImportResultDS.Change.Single()["CellAddress"]);
            Assert.Empty(Common.ImportResultDS.Error);
        }

        [Fact]
        public void ARowWithoutAnElementIdIsLoggedAndSkipped()
        {
            IWorksheet sheet = SavedAndOpened(Export("Mark"));
            Cell(sheet, "1001", "Mark").Value = "A1";
            Cell(sheet, "1001", "Category ID").Value = null;

            Import(sheet);

            Assert.Equal("1", Door(1001, "Mark").AsString());
            Assert.Equal("A4 No Element ID Specified.", Common.ImportResultDS.Error.Single() is var e ? e["CellAddress"] + " " + e["Description"] : null);
        }

        [Fact]
        public void ASheetWithoutACategoryIdIsRefusedWithOneError()
        {
            IWorksheet sheet = SavedAndOpened(Export("Mark"));
            Cell(sheet, "1001", "Mark").Value = "A1";
            sheet.Cells[1, 0].Value = null;

            Import(sheet);

            Assert.Equal("1", Door(1001, "Mark").AsString());
            Assert.StartsWith("The Active Sheet (Doors) is not Mapped to a Revit Schedule.", (string)Common.ImportResultDS.Error.Single()["Description"]);
            Assert.Empty(Common.ImportResultDS.Change);
        }

        [Fact]
        public void OnlyTheDoorsMatchingTheCategorysParameterFilterAreExported()
        {
            UserSettings2DS.CategoryRow category = CategoryTableFuntions.findOrAddCategory(doors, settings);
            int markType = ProjectDataFunctions.GetProjectData(doors).ProjectFamilyParameterDefinition.First(d => d.Name == "Mark").ParameterTypeID;
            ParameterFilterTableFunctions.UpdateParameterFilterRow(category, "Mark", true, markType, ComparisonOperator.Equal, "2", null, true, 1);

            IWorksheet sheet = Export("Mark");

            Assert.Equal(new[] { "1002" }, Enumerable.Range(3, sheet.UsedRange.RowCount - 3).Select(r => sheet.Cells[r, 0].Text));
        }

        [Fact]
        public void TrueAndFalseAreReadAsYesNoValues()
        {
            IWorksheet sheet = SavedAndOpened(Export("Self Closing"));
            Cell(sheet, "1001", "Self Closing").Value = "false";

            Import(sheet);

            // "FALSE" (or "FAUX") is written as 0, "TRUE" as 1; anything else must be a whole number.
            Assert.Equal(0, Door(1001, "Self Closing").AsInteger());
            Assert.Equal("0", Common.ImportResultDS.Change.Single()["NewValue"]);
        }

        [Fact]
        public void SortingTheDoorsByTypeMarkTwiceKeepsTheWindowsSortByTypeMark()
        {
            Export("Type Mark", "Mark");
            settings.Category.AddCategoryRow((int)BuiltInCategory.OST_Windows, false, "Windows", false, false, false);
            settings.ParameterSorting.AddParameterSortingRow("Type Mark", false, (int)BuiltInCategory.OST_Windows, false, 1, true);
            // FormMain's sort controls (as laid out, behind its checks): the doors picked, sorted by their Type Mark.
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            var form = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
            typeof(System.Windows.Forms.Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            typeof(FormMain).GetMethod("InitializeComponent", own).Invoke(form, null);
            var categories = (System.Windows.Forms.ListView)typeof(FormMain).GetField("PMPNJAODEEKALDFCJJEBKHCFOGMFDNNBOHJD", own).GetValue(form);
            _ = categories.Handle;
            categories.Items.Add(new System.Windows.Forms.ListViewItem("Doors") { Tag = doors }).Selected = true;
            // Each of the five sort boxes starts on its "<No Background>" entry.
            var boxes = new[] { "ALCLPMLMACNCMILHGJMCJJFMLBBOPOIPFDGF", "JMAGPCKIFELOICDLOBJOHLFMGBCLKBJPLOPN", "ELBDFKCNHDAOECENEACFELDNLJFFEAPLIPMO", "PMJMPJBJLBKLLJJBKACDAMBDGJJHJFFABIFH", "MHBBELACIGNHCBNMEFNOICKHLJFNFDKLCJGE" }
                .Select(n => (System.Windows.Forms.ComboBox)typeof(FormMain).GetField(n, own).GetValue(form)).ToList();
            boxes.ForEach(ComboBoxFunctions.AddDefaultValueToBackgroundValues);
            var sort1 = boxes[0];
            var typeMark = FamilyParameterDefinitionTableFunctions.AvailableParametersViaDashboardDS(ProjectDataFunctions.GetProjectData(doors), doors).First(r => r.Name == "Type Mark");
            sort1.SelectedIndex = sort1.Items.Add(new ComboBoxItem("Type Mark (Family)", new ParameterItem(typeMark, doors)));
            MethodInfo apply = typeof(FormMain).GetMethod("ApplyParameterSorting", own);

            using (form)
            {
                apply.Invoke(form, new object[] { settings });
                apply.Invoke(form, new object[] { settings });
            }

            // One Type Mark row for each category.
            Assert.Equal(new[] { "Type Mark -2000014", "Type Mark -2000023" }, settings.ParameterSorting.Select(r => r.ParameterName + " " + r.CategoryElementID).OrderBy(t => t));
        }

        [Fact]
        public void ExportedSheetIsProtectedWithOnlyEditableValuesUnlocked()
        {
            IWorksheet sheet = Export("Mark", "Fire Rating");

            Assert.True(sheet.ProtectContents);
            // The keys and a read-only parameter's values are locked; an editable parameter's values are open to edits.
            Assert.True(Cell(sheet, "1001", "Category ID").Locked);
            Assert.True(Cell(sheet, "1001", "Category Name").Locked);
            Assert.True(Cell(sheet, "1001", "Fire Rating").Locked);
            Assert.False(Cell(sheet, "1001", "Mark").Locked);
        }
    }
}
