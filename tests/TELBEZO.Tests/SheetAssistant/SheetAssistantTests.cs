using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.SheetAssistant;
using TELBEZO.RET.SheetAssistant.Geometry;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.Tests.Revit;
using TELBEZO.Wpf.Shared;
using Xunit;

namespace TELBEZO.Tests.SheetAssistant
{
    /// <summary>
    /// Sheet Assistant on a stand-in project (Data/SheetAssistant/Sheets.json: sheet A101 with a title block, a floor
    /// plan, a legend, a placed door schedule and a note; an unplaced ceiling plan). Its command's start up to the licence
    /// refusal, then behind it the sheet services its windows run.
    /// </summary>
    [Collection("Revit")]
    public class SheetAssistantTests
    {
        private readonly UIApplication session;
        private readonly Document document;

        public SheetAssistantTests()
        {
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SheetAssistant", "Sheets.json"), copy);
            document = session.OpenAndActivateDocument(copy).Document;
            foreach (FieldInfo field in typeof(RevitService).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                field.SetValue(null, null);
        }

        /// <summary>
        /// Runs the command's start (App.ExecuteCommand) on the session. The add-in's environment (a release build) reads
        /// the product data, whose key check refuses the add-in's key, so the environment a non-release build makes is handed over as
        /// made (no product data) and the start runs from there.
        /// </summary>
        private static void StartCommand(UIApplication application)
        {
            string folder = Path.Combine(Path.GetTempPath(), "sheetassistant_" + Guid.NewGuid().ToString("N"));
            AddInEnvironment environment = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            void Set(string name, object value) => typeof(AddInEnvironment).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(environment, value);
            Set("applicationDisplayName", "Sheet Assistant");
            Set("<ApplicationNameSpace>k__BackingField", "TELBEZO.RET.SheetAssistant");
            Set("executingAssembly", typeof(App).Assembly);
            Set("addInAssemblyLocation", typeof(App).Assembly.Location);
            Set("addInAssemblyDirectory", Path.GetDirectoryName(typeof(App).Assembly.Location));
            Set("<ProductDataDirectory>k__BackingField", Path.GetDirectoryName(typeof(App).Assembly.Location));
            Set("isModelessApplication", true);
            Set("isLicensedTool", true);
            Set("toolId", new Guid("295A4941-5931-477A-B71B-1503A8911C70"));
            Set("userDataFolder", Path.Combine(folder, "User"));
            Set("applicationSettingsFolder", Path.Combine(folder, "Settings"));
            Directory.CreateDirectory(environment.UserSettingsFolder);
            typeof(App).GetField("_addInEnvironment", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, environment);
            typeof(App).GetField("_revitEnvironment", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            App.ExecuteCommand(new ExternalCommandData(application));
        }

        private SheetType Sheet(string number) => RevitService.SearchExistingSheet(number).Single(s => s.SheetID == number);

        [Fact]
        public void TheStartChecksTheEnvironmentAndTheMainViewModelStopsAtTheLicenceRefusal()
        {
            StartCommand(session);
            Assert.Same(document, App.AddIn.RevitEnvironment.GetActiveDocument(true));

            // The window's XAML makes the view model; the window then starts it, which checks the licence.
            MainViewModel viewModel = new MainViewModel();
            Exception refused = null;
            RevitTestSupport.WithWindowsClosed(() => refused = Record.Exception(() => viewModel.Refresh()));
            Assert.True(refused is TELBEZO.Licensing.Client2.LicenseNotFoundException, refused?.ToString());

            document.IsFamilyDocument = true;
            Assert.Equal("This tool cannot be used in an open family document, please open the project.", Assert.ThrowsAny<Exception>(() => StartCommand(session)).Message);
            document.IsFamilyDocument = false;
            UIApplication older = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2025"));
            older.OpenAndActivateDocument(document.PathName);
            Assert.Equal("This Revit Windows Application was created to work in Revit 2026.", Assert.ThrowsAny<Exception>(() => StartCommand(older)).Message);
        }

        [Fact]
        public void NewSheetsAreMadeFromTheRowsOfTheCreateDialogOnItsTitleBlock()
        {
            StartCommand(session);
            // The dialog's columns are the selected sheet's editable parameters, its title blocks the document's.
            Assert.Equal(new[] { "Sheet Number", "Sheet Name", "Drawn By" }, RevitService.GetElementParameterswithbuiltinparam(document.GetElement(new ElementId(30))).Select(p => p.Parameter));
            DataTable table = new DataTable();
            foreach (string column in new[] { "Sheet Number", "Sheet Name", "Drawn By", "Checked By" }) table.Columns.Add(column, typeof(string));
            table.Rows.Add("A201", "Sections", "JD", "XY");
            table.Rows.Add("A202", "Details", "", "");
            RevitService.sheetParamTable = table;
            RevitService.SelectedTitleBlockType = RevitService.AllExistingTitleBlock().Single();

            RevitService.CreatingSheet();

            // An empty cell leaves its parameter alone; a column no parameter is named by is skipped.
            List<ViewSheet> made = document.Elements.OfType<ViewSheet>().Where(s => s.Id.Value != 30).ToList();
            Assert.Equal(new[] { "A201 Sections JD", "A202 Details " }, made.Select(s => s.SheetNumber + " " + s.Name + " " + s.LookupParameter("Drawn By").AsString()));
            Assert.All(made, s => Assert.Equal(10, ((FamilyInstance)new FilteredElementCollector(document, s.Id).OfCategory(BuiltInCategory.OST_TitleBlocks).Single()).TypeId.Value));
        }

        [Fact]
        public void TheSheetListsAndThePreviewOutlinesInMillimetres()
        {
            StartCommand(session);
            Assert.Equal(new[] { "A101" }, RevitService.SearchExistingSheet("plan").Select(s => s.SheetID));
            Assert.Empty(RevitService.SearchExistingSheet("B1"));

            // The preview's outlines: the sheet's, then each viewport's, then each placed schedule's, corner by corner.
            string Loop(ViewportLoop loop) => string.Join(" ", loop.Select(p => p.X + "," + p.Y));
            Assert.Equal(new[] { "0,0 841,0 841,594 0,594", "183,213 427,213 427,396 183,396", "610,457 732,457 732,518 610,518" },
                RevitService.ViewPortLoopOfPlanViews(Sheet("A101")).Select(Loop));
            Assert.Equal(new[] { "61,457 244,457 244,549 61,549" }, RevitService.ViewPortLoopOfScheduleUsers(Sheet("A101")).Select(Loop));

            // Views a new sheet may take: those on no sheet, and legends, which go on many.
            Assert.Equal(new[] { "CeilingPlan/Level 1 Ceiling", "Legend/Legend 1" },
                RevitService.AllExistingUnPlacedViewTypes().Select(v => v.DisplayName).Where(n => !n.StartsWith("Schedule")));
        }

        [Fact]
        public void EveryViewMayGoOnANewSheetWhileNoSheetHoldsOne()
        {
            StartCommand(session);
            using (var transaction = new Transaction(document, "Take the views off A101"))
            {
                transaction.Start();
                document.Delete(new List<ElementId> { new ElementId(32), new ElementId(33) });
                transaction.Commit();
            }

            // With the plan and the legend off the only sheet, no sheet holds a view, so every view is unplaced.
            Assert.Equal(new[] { "CeilingPlan/Level 1 Ceiling", "FloorPlan/Level 1", "Legend/Legend 1" },
                RevitService.AllExistingUnPlacedViewTypes().Select(v => v.DisplayName).Where(n => !n.StartsWith("Schedule")));
        }
    }
}
