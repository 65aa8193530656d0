using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.StyleManager;
using TELBEZO.CIM.StyleManager.Helpers;
using TELBEZO.CIM.StyleManager.Models;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.ViewModels.Windows;
using TELBEZO.Tests.Acad;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using Xunit;
using Handler = TELBEZO.Tests.Acad.ShownExceptions;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.Tests.StyleManager
{
    /// <summary>
    /// STYLEMGR started through the host example, which ends where Mono can't load its window; the checks the window
    /// starts with; then the work behind the window on a stand-in drawing (an alignment and a surface style, a station
    /// label style with a child on layer 2-TEXT, a point label style, a curve table style).
    /// </summary>
    [Collection("Acad")]
    public class StyleManagerTests
    {
        private const string Drawing = "../StyleManager/styles.json";

        /// <summary>
        /// Opens the drawing and gives the command its add-in as Initialize does. AddInEnvironment's constructor (a release
        /// build) reads the product data, whose key check refuses the add-in's key, so the environment is left unmade with
        /// the add-in's name, tool id and a user settings folder of its own.
        /// </summary>
        private static AcadSession Open(Handler handler, params string[] script)
        {
            var session = new AcadSession(Drawing, script);
            var env = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            void Field(string name, object value) => typeof(AddInEnvironment).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(env, value);
            Field("userDataFolder", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            Field("applicationDisplayName", "Style Manager");
            Field("toolId", new Guid("9BE8EE23-AE89-4BD4-A7F9-CE2EEDE8D4AB"));
            typeof(Commands).GetProperty("AddIn", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new CivilAddIn(env, new CivilEnvironment(AcadApp.Version), handler, null));
            return session;
        }

        private static object Invoke(object target, string method, params object[] args)
        {
            try { return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        private static T Style<T>(long handle) where T : DBObject =>
            (T)AcadApp.DocumentManager.MdiActiveDocument.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        [Fact]
        public void HostRunsStyleManager_WhichStopsWhereMonoCantLoadItsWindow()
        {
            var (text, saved) = AcadHostRun.Run("020_TELBEZOCIMStyleManager/bin/Debug/TELBEZO.CIM.StyleManager.dll", "STYLEMGR",
                "LayerStyles/styles.json", "dialog: OK");

            Assert.Contains("Exception in TELBEZO.CIM.StyleManager.Commands.Initialize: The authorization key is invalid.", text);
            Assert.Contains("Command: STYLEMGR", text);
            Assert.Contains("Could not load file or assembly 'PresentationFramework", text);
            Assert.Contains("\"Name\": \"Road\"", saved);
        }

        /// <summary>The command's environment check passes on this host; the window's view model refuses without a licence.</summary>
        [Fact]
        public void EnvironmentCheckPasses_AndTheLicenceCheckRefuses()
        {
            var handler = new Handler();
            using (Open(handler))
            {
                Invoke(new Commands(), "Validate");
                var viewModel = new MainViewModel();
                Assert.Equal("No license was found.", Assert.Throws<TELBEZO.Licensing.Client2.LicenseNotFoundException>(() => viewModel.LoadData()).Message);
                Assert.Null(MainViewModel.AllStyleListDataTable);
                Assert.Empty(handler.Shown);
            }
        }

        private static List<StyleInfo> Rows(DataTable table) => table.Rows.Cast<DataRow>().Select(r => new StyleInfo
        {
            CategoryName = (string)r["CategoryName"], Name = (string)r["Name"], TypeDataId = (string)r["TypeDataId"], Layer = (string)r["Layer"],
            ReadabilityBias = (string)r["ReadabilityBias"], Textheighttitle = (string)r["Textheighttitle"], CategoryPath = (string)r["CategoryPath"]
        }).ToList();

        /// <summary>
        /// The styles of the drawing in the style table: object, table and label styles (a label style's children after
        /// it), numbers and digit-led layers as text; the table's columns in the user's order after the category; the
        /// drawing's layers and text styles for the drop-downs; the category tree, each category under its own parent.
        /// </summary>
        [Fact]
        public void Listing_ReadsEveryKindOfStyleIntoTheTableAndBuildsTheCategoryTree()
        {
            using (Open(new Handler()))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();

                DataTable table = MainViewModel.AllStyleListDataTable;
                Assert.Equal(new[] { "CategoryName" }.Concat(UserSettings.ColumnOrder), table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal("Name", table.Columns[UserSettings.ColumnName + 1].ColumnName);
                var rows = Rows(table);
                Assert.Equal(new[] { "Road", "Road Contours", "Road Curves", "Road Stations", "Road Ticks", "Elevation" }, rows.Select(r => r.Name));
                Assert.Equal(new[] { "DATA", "DATA", "TBL", "LAB", "LAB", "LAB" }, rows.Select(r => r.TypeDataId));
                Assert.Equal(new[] { "'2-TEXT", "'0", "C-ANNO" }, rows.Skip(3).Select(r => r.Layer));
                Assert.Equal(new[] { "'95", "'110" }, rows.Skip(3).Take(2).Select(r => r.ReadabilityBias));
                Assert.Equal("'0.5", rows[2].Textheighttitle);
                Assert.Equal(@"Category\AlignmentStyles->Alignment Label Styles", rows[4].CategoryPath);
                Assert.Equal(new[] { "0", "C-ANNO", "2-TEXT" }, LayerNames());
                Assert.Equal(new[] { "Standard", "Annotation" }, TextStyleNames());

                Assert.Equal(30, viewModel.StyleCategoryTypes.Count);
                var checks = viewModel.StyleCategoryTypes.Single(c => c.CategoryName == "Alignment Design Check Set Styles");
                var labels = checks.SubDirs.Single(c => c.CategoryName == "Alignment Label Styles");
                Assert.Equal(new[] { "Multiple Label", "Single Label", "Flow Label", "Length Label" }, labels.SubDirs.Select(c => c.CategoryName));
                Assert.Equal("Alignment Design Check Set Styles->Alignment Label Styles->Flow Label", labels.SubDirs[2].FullCategoryPath);
                Assert.DoesNotContain(viewModel.StyleCategoryTypes[0].SubDirs.Single(c => c.CategoryName == "Alignment Label Styles").SubDirs, c => c.CategoryName == "Flow Label");
            }
        }

        /// <summary>Sorting the tree again (after the options) keeps each category under its own parent.</summary>
        [Fact]
        public void SortingTheTree_KeepsEachCategoryUnderItsOwnParent()
        {
            using (Open(new Handler()))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();
                Invoke(viewModel, "SortData");

                Assert.Equal(30, viewModel.StyleCategoryTypes.Count);
                var checks = viewModel.StyleCategoryTypes.Single(c => c.CategoryName == "Alignment Design Check Set Styles");
                Assert.DoesNotContain(checks, checks.SubDirs);
                var labels = checks.SubDirs.Single(c => c.CategoryName == "Alignment Label Styles");
                Assert.Equal(new[] { "Multiple Label", "Single Label", "Flow Label", "Length Label" }, labels.SubDirs.Select(c => c.CategoryName));
                Assert.Empty(labels.SubDirs[2].SubDirs);
            }
        }

        /// <summary>The undo history starts from the style table: its columns and each of its rows, tagged with the category filter.</summary>
        [Fact]
        public void UndoHistory_StartsFromTheStyleTable()
        {
            using (Open(new Handler()))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();
                viewModel.CategoryNameList = "CategoryName = 'Alignment'";
                viewModel.CopyDataTableNull(MainViewModel.AllStyleListDataTable);
                viewModel.CopyFirstDataTableRedoUndo(MainViewModel.AllStyleListDataTable);

                DataTable history = MainViewModel.RedoUndoStyleListDataTable;
                Assert.Equal(Rows(MainViewModel.AllStyleListDataTable).Select(r => r.Name), Rows(history).Select(r => r.Name));
                Assert.All(history.Rows.Cast<DataRow>(), r => Assert.Equal("CategoryName = 'Alignment'", r["CategoryNameGrid"]));
            }
        }

        // Civil3DApiCalling's statics are read only once the drawing is open (Mono runs its initializer when a method
        // naming them is compiled, and it reads the active drawing).
        private static List<string> LayerNames() => Civil3DApiCalling.LayerNames;
        private static List<string> TextStyleNames() => Civil3DApiCalling.TextStyleNames;

        /// <summary>
        /// Apply writes the rows a replace changed back into the drawing (object, label and table styles; text-form
        /// numbers and layers as the drawing keeps them), after refusing a table with an empty name; its last step
        /// redraws the window's grid, which Mono can't load.
        /// </summary>
        [Fact]
        public void Replace_AppliedRowsRenameTheDrawingsStyles_AndAnEmptyNameIsRefused()
        {
            using (var session = Open(new Handler(), "dialog: OK"))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();
                DataTable table = MainViewModel.AllStyleListDataTable;

                table.Rows[0]["Name"] = "";
                viewModel.ApplyWindow();
                Assert.Contains(session.Dialogs, d => d.Contains("Style name cannot be empty"));
                Assert.Equal("Road", Style<AlignmentStyle>(100).Name);

                foreach (DataRow row in table.Rows) row["Name"] = ((string)row["Name"] == "" ? "Road" : (string)row["Name"]).Replace("Road", "Street");
                table.Rows[3]["Layer"] = "'C-ANNO";
                var stop = Assert.ThrowsAny<Exception>(() => viewModel.ApplyWindow());
                Assert.Contains("PresentationFramework", stop.Message);

                Assert.Equal("Street", Style<AlignmentStyle>(100).Name);
                Assert.Equal("Street Contours", Style<SurfaceStyle>(101).Name);
                var stations = Style<LabelStyle>(110);
                Assert.Equal("Street Stations", stations.Name);
                Assert.Equal("C-ANNO", stations.Properties.Label.Layer.Value);
                Assert.Equal(95, stations.Properties.PlanReadability.PlanReadableBias.Value);
                Assert.Equal("0", Style<LabelStyle>(111).Properties.Label.Layer.Value);
                var curves = Style<Autodesk.Civil.DatabaseServices.Styles.TableStyle>(120);
                Assert.Equal("Street Curves", curves.Name);
                Assert.Equal(0.5, curves.TitleTextHeight);
            }
        }

        /// <summary>A write that fails (a readability bias that is no number) stops Apply and reaches its caller.</summary>
        [Fact]
        public void Apply_PassesOnAWriteThatFails()
        {
            using (Open(new Handler()))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();
                MainViewModel.AllStyleListDataTable.Rows[3]["ReadabilityBias"] = "high";
                Assert.IsType<FormatException>(Record.Exception(() => viewModel.ApplyWindow()));
            }
        }

        /// <summary>
        /// Compare reads another drawing's styles into the compare table; the update step refuses an imported table that
        /// lacks its columns and leaves the styles alone.
        /// </summary>
        [Fact]
        public void Compare_ReadsTheOtherDrawingsStyles_AndTheUpdateRefusesATableWithoutItsColumns()
        {
            string other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "LayerStyles", "styles.json"), other);
            using (var session = Open(new Handler(), "dialog: OK"))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();
                var compare = new CompareViewModel { CompareWithSpreadsheet = false, DrawingPath = other };
                compare.LoadCompareTable();

                Assert.Equal(new[] { "Road", "Contours", "Station" }, Rows(MainViewModel.CompareStyleListDataTable).Select(r => r.Name));
                viewModel.CompareDataUpdate();
                Assert.Contains(session.Dialogs, d => d.Contains("The following columns are missing in the CSV file.") && d.Contains("- Linetype"));
                Assert.Equal("Road", Rows(MainViewModel.AllStyleListDataTable)[0].Name);
            }
            File.Delete(other);
        }

        /// <summary>
        /// Export writes the selected categories' rows, headed by the column names, into a new sheet named after them;
        /// a second export of the same selection takes the next free name.
        /// </summary>
        [Fact]
        public void Export_WritesTheSelectedStylesIntoANewSheetOfTheWorkbook()
        {
            string book = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var session = Open(new Handler(), "dialog: OK", "dialog: OK"))
            {
                var viewModel = new MainViewModel();
                viewModel.LoadStyleCategoryData();
                viewModel.ExcelExportFilePath = book;
                viewModel.CategoryNameList = "CategoryName = 'Alignment'";
                viewModel.ExportNameSheetName = "Alignment";
                viewModel.CheckAndSetExportNewSheetTitle();

                Invoke(viewModel, "MethodExportToExcelCommmand", new object[] { null });
                Invoke(viewModel, "MethodExportToExcelCommmand", new object[] { null });

                Assert.Equal(2, session.Dialogs.Count(d => d.Contains("The styles were exported to the workbook.")));
                var sheets = SpreadsheetGear.Factory.GetWorkbook(book).Worksheets;
                Assert.Equal(new[] { "Sheet1", "Alignment", "Alignment(1)" }, sheets.Cast<SpreadsheetGear.IWorksheet>().Select(w => w.Name));
                SpreadsheetGear.IWorksheet sheet = sheets["Alignment"];
                Assert.Equal(UserSettings.ColumnOrder, Enumerable.Range(0, 37).Select(c => sheet.Cells[0, c].Text));
                Assert.Equal(new[] { "Road", "Road Curves", "Road Stations", "Road Ticks", "" },
                    Enumerable.Range(1, 5).Select(r => sheet.Cells[r, UserSettings.ColumnName].Text));
            }
            File.Delete(book);
        }
    }
}
