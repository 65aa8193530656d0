using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using TELBEZO.RET.ViewCreator;
using TELBEZO.Revit.ExtensibleStorageTools;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.ViewCreator
{
    /// <summary>
    /// ViewCreator on a stand-in project: its command up to the licence refusal, then the jobs behind it (levels, plan
    /// views, sheets) and the phase abbreviations it keeps in the document.
    /// </summary>
    [Collection("Revit")]
    public class ViewCreatorTests
    {
        private readonly UIApplication session;
        private readonly Document document;

        public ViewCreatorTests()
        {
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            document = session.OpenAndActivateDocument(Copy("Project.json")).Document;
            Common.DisposeCommonDataSets();
            Common.CommandData = new ExternalCommandData(session);
        }

        private static string Copy(string file)
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ViewCreator", file), copy);
            return copy;
        }

        private T Get<T>(int id) where T : Element => (T)document.GetElement(new ElementId(id));

        [Fact]
        public void CommandStopsAtTheLicenceRefusal()
        {
            // The product data naming ViewCreator, as the suite folder holds it (the tests' folder holds another suite's).
            var tool = new ToolData { Id = new Guid(Constants.PRODUCT_GUID), Name = "TELBEZO RET ViewCreator", Description = "ViewCreator" };
            typeof(Common).GetField("_ProductDeploymentData", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new ProductDeploymentData { Name = "TELBEZO RET Suite", Tools = new List<ToolData> { tool } });
            App app = new App();
            Assert.Equal(Result.Succeeded, app.OnStartup(new UIControlledApplication(session)));
            IExternalCommand command = (IExternalCommand)typeof(Common).Assembly.CreateInstance("TELBEZO.RET.ViewCreator.Command");
            string message = string.Empty;
            Result result = Result.Succeeded;

            List<string> windows = RevitTestSupport.WithWindowsClosed(() => result = command.Execute(new ExternalCommandData(session), ref message, new ElementSet()));
            app.OnShutdown(new UIControlledApplication(session));

            // The suite settings library refuses the product's key, so the licence is invalid and the main form refuses to open.
            Assert.Equal(Result.Failed, result);
            Assert.Equal("Invalid license.  You should never see this exception.", message);
            Assert.Contains(windows, w => w.Contains("Invalid Function invoked."));
        }

        [Fact]
        public void ALevelIsCreatedUnderItsNameAndATakenNameIsRefused()
        {
            Level level = LevelFunctions.CreateNewLevel("Roof", 24, "Create Level", document);

            Assert.Equal("Roof", level.Name);
            Assert.Equal(24, level.Elevation);
            Assert.Throws<Exception>(() => LevelFunctions.CreateNewLevel("Level 2", 36, "Create Level", document));
        }

        [Fact]
        public void TheLevelsTabSortsLevelsOfOneElevationAndWritesTheLevelNumber()
        {
            LevelFunctions.CreateNewLevel("Mezzanine", 12, "Create Level", document);
            var number = new Parameter { Name = "Level Number" };
            Get<Level>(11).Parameters.Add(number);
            ViewCreatorDSFunctions.FillAllTables(document);
            using (var levels = new LevelsControl())
            {
                levels.UpdateProgressBar(new System.Windows.Forms.ToolStripProgressBar());
                levels.Initialize(Common.ViewCreatorDS, document);
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(LevelsControl)
                    .GetField("Grid_ProjectLevels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(levels);
                Infragistics.Win.UltraWinGrid.UltraGridRow Row(string name) => grid.Rows.Single(r => r.Cells[1].Text == name);

                // Two levels at the same elevation sort as equal, below the lower level.
                System.Collections.IComparer comparer = new LevelCustomComparer();
                Assert.Equal(0, comparer.Compare(Row("Level 2").Cells[2], Row("Mezzanine").Cells[2]));
                Assert.True(comparer.Compare(Row("Level 1").Cells[2], Row("Level 2").Cells[2]) < 0);

                // The number cell goes to the level's empty "Level Number" parameter.
                typeof(LevelsControl).GetMethod("ProcessLevels", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(levels, new object[] { document });
            }

            Assert.Equal("12", number.AsString());
        }

        [Fact]
        public void APlanViewIsCreatedOnItsLevelAndATakenNameIsRefused()
        {
            ViewPlan plan = ViewFunctions.CreateNewPlanView("Level 2 - New", Get<Level>(11), Get<Phase>(102), null, ViewType.FloorPlan, document);

            Assert.Equal("Level 2 - New", plan.Name);
            Assert.Equal(11, plan.GenLevel.Id.IntegerValue);
            Assert.Throws<DuplicateNameException>(() =>
                ViewFunctions.CreateNewPlanView("Level 1", Get<Level>(10), Get<Phase>(102), null, ViewType.FloorPlan, document));
        }

        [Fact]
        public void ADependentViewIsCreatedOnItsScopeBoxAndATakenNameIsRefused()
        {
            View dependent = ViewFunctions.CreateDependentView(Get<View>(20), "Level 1 - Zone A", Get<Element>(50));

            Assert.Equal("Level 1 - Zone A", dependent.Name);
            Assert.True(ViewFunctions.IsViewDependant(dependent));
            Assert.Equal(20, dependent.GetPrimaryViewId().IntegerValue);
            Assert.Equal(50, dependent.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP).AsElementId().IntegerValue);
            Assert.Throws<Exception>(() => ViewFunctions.CreateDependentView(Get<View>(20), "Level 1 - Zone A", Get<Element>(50)));
        }

        [Fact]
        public void TheDependentViewsTabMakesEachTickedScopeBoxADependentOfTheRowsView()
        {
            Get<View>(20).Parameters.Add(new Parameter { BuiltIn = BuiltInParameter.VIEW_PHASE, StorageType = StorageType.ElementId, Value = 102L });
            Element zoneB;
            using (var transaction = new Transaction(document, "scope box"))
            {
                transaction.Start();
                zoneB = document.Add(new Element { Name = "Zone B", BuiltInCategory = BuiltInCategory.OST_VolumeOfInterest });
                transaction.Commit();
            }
            using (var dependents = new DependentViewsControl())
            {
                dependents.UpdateProgressBar(new System.Windows.Forms.ToolStripProgressBar());
                dependents.Initialize(Common.ViewCreatorDS, document);
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(DependentViewsControl)
                    .GetField("IncludeExcludeFlagsGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dependents);
                Infragistics.Win.UltraWinGrid.UltraGridRow row = grid.Rows.Single(r => r.Cells[0].Text == "Level 1");
                row.Cells[3].Value = true;
                row.Cells[4].Value = true;
                RevitTestSupport.WithWindowsClosed(() => typeof(DependentViewsControl)
                    .GetMethod("CreateDependentViews", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dependents, new object[] { document }));

                // Both scope boxes get a dependent of the row's view, and the row still names that view.
                Assert.Equal(new[] { 50, zoneB.Id.IntegerValue }, document.Elements.OfType<View>().Where(v => v.GetPrimaryViewId().IntegerValue == 20)
                    .Select(v => v.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP).AsElementId().IntegerValue).OrderBy(id => id));
                Assert.Equal(20, row.Cells[1].Value);
            }
        }

        [Fact]
        public void TheElevationsTabCopiesAViewIntoTheTickedPhaseOnlyAndKeepsItsRow()
        {
            ViewSection north;
            using (var transaction = new Transaction(document, "elevation"))
            {
                transaction.Start();
                north = document.Add(new ViewSection { Name = "North", ViewType = ViewType.Elevation });
                north.Parameters.Add(new Parameter { BuiltIn = BuiltInParameter.VIEW_PHASE, StorageType = StorageType.ElementId, Value = 101L });
                transaction.Commit();
            }
            // The product data naming ViewCreator, which its user settings' folder is named after.
            typeof(Common).GetField("_ProductDeploymentData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new ProductDeploymentData
                { Name = "TELBEZO RET Suite", Tools = new List<ToolData> { new ToolData { Id = new Guid(Constants.PRODUCT_GUID), Name = "TELBEZO RET ViewCreator" } } });
            // The grid as the tab loads it: view name, hidden view id, then a column per phase.
            var table = new DataTable();
            table.Columns.Add("Elevations");
            table.Columns.Add("View Id", typeof(int));
            table.Columns.Add("Existing", typeof(bool));
            table.Columns.Add("New Construction", typeof(bool));
            table.Rows.Add("Level 1", 20, false, false);
            table.Rows.Add("North", north.Id.IntegerValue, false, true);
            using (var elevations = new ElevationViewsControl())
            {
                elevations.UpdateProgressBar(new System.Windows.Forms.ToolStripProgressBar());
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(ElevationViewsControl)
                    .GetField("uGrid", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(elevations);
                grid.DataSource = table;
                Infragistics.Win.UltraWinGrid.UltraGridRow row = grid.Rows[1];
                RevitTestSupport.WithWindowsClosed(() => typeof(ElevationViewsControl)
                    .GetMethod("CreateSelectedViewsTo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(elevations, new object[] { Common.ViewCreatorDS, document }));
                elevations.RefreshViewNameToPhaseMapping(Common.ViewCreatorDS, document);

                // Only the ticked phase gets a copy; the row still shows the source view, with that phase marked made.
                View copy = Assert.Single(document.Elements.OfType<View>(), v => v.Name.StartsWith("North") && v.Id != north.Id);
                Assert.Equal(102, copy.get_Parameter(BuiltInParameter.VIEW_PHASE).AsElementId().IntegerValue);
                Assert.False(row.Hidden);
                Assert.Equal(north.Id.IntegerValue, row.Cells[1].Value);
                Assert.Equal(Infragistics.Win.UltraWinGrid.Activation.NoEdit, row.Cells[3].Activation);
            }
        }

        [Fact]
        public void TheSchedulesTabFiltersScheduleNamesByTheFirstOperator()
        {
            using (var transaction = new Transaction(document, "template"))
            {
                transaction.Start();
                document.Add(new ViewPlan { Name = "Plan Template", IsTemplate = true, ViewType = ViewType.FloorPlan });
                transaction.Commit();
            }
            var data = new ViewCreatorDS();
            data.ScheduleView.AddScheduleViewRow(60, "Door Schedule", false, false);
            data.ScheduleView.AddScheduleViewRow(61, "Room Schedule", false, false);
            using (var schedules = new ScheduleViewsControl())
            {
                schedules.UpdateProgressBar(new System.Windows.Forms.ToolStripProgressBar());
                schedules.Initialize(data, document);
                ((System.Windows.Forms.ToolStripTextBox)typeof(ScheduleViewsControl)
                    .GetField("txtFilterText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(schedules)).Text = "Door";
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(ScheduleViewsControl)
                    .GetField("grdViews", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(schedules);

                Assert.Equal(new[] { "Door Schedule" }, grid.Rows.Where(r => !r.Hidden).Select(r => r.Cells[1].Text));
            }
        }

        [Fact]
        public void FillingTheDataSetAgainListsEachViewAndWorksetOnce()
        {
            document.Worksets.Add(new WorksetPreview { Id = new WorksetId(1), Name = "Shell" });
            ViewCreatorDSFunctions.FillAllTables(document);
            int views = Common.ViewCreatorDS.DuplicateView.Count;
            ViewCreatorDSFunctions.FillAllTables(document);

            Assert.NotEqual(0, views);
            Assert.Equal(views, Common.ViewCreatorDS.DuplicateView.Count);
            Assert.Single(Common.ViewCreatorDS._3DView);
        }

        [Fact]
        public void AWorksetsThreeDViewShowsOnlyItsWorkset()
        {
            document.Worksets.Add(new WorksetPreview { Id = new WorksetId(1), Name = "Shell" });
            document.Worksets.Add(new WorksetPreview { Id = new WorksetId(2), Name = "Interiors" });
            Workset interiors = WorksetFunctions.GetWorsetById(2, document);

            View3D view = ViewFunctions.CreateNew3DView("3D - Interiors", document);
            ViewFunctions.SetWorksetVisibility(view, interiors);

            Assert.Equal("3D - Interiors", view.Name);
            Assert.Equal(WorksetVisibility.Visible, view.GetWorksetVisibility(new WorksetId(2)));
            Assert.Equal(WorksetVisibility.Hidden, view.GetWorksetVisibility(new WorksetId(1)));
        }

        [Fact]
        public void ASheetIsCreatedWithItsNumberAndATakenNumberIsRefused()
        {
            FamilySymbol titleBlock = TitleBlockFunctions.GetTitleBlockByName("A1", document);

            ViewSheet sheet = ViewFunctions.CreateNewViewSheet("Plans", "A101", titleBlock);

            Assert.Equal("A101", sheet.SheetNumber);
            int sheets = document.Elements.OfType<ViewSheet>().Count();
            Assert.Throws<Exception>(() => ViewFunctions.CreateNewViewSheet("Cover 2", "A000", titleBlock));
            // The refused sheet is rolled back with its transaction.
            Assert.Equal(sheets, document.Elements.OfType<ViewSheet>().Count());
        }

        [Fact]
        public void ATitleBlockAskedForWithASuffixIsFoundUnderItsPlainName()
        {
            Assert.Equal(31, TitleBlockFunctions.GetTitleBlockByName("A1 (old)", document).Id.IntegerValue);
        }

        [Fact]
        public void TheSheetsTabListsEachSheetUnderItsNumberAndRenumbersIt()
        {
            using (var sheets = new SheetViewsControl())
            {
                sheets.UpdateProgressBar(new System.Windows.Forms.ToolStripProgressBar());
                sheets.Initialize(Common.ViewCreatorDS, document);
                var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(SheetViewsControl)
                    .GetField("grdMain", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sheets);
                Infragistics.Win.UltraWinGrid.UltraGridRow cover = grid.Rows.Single(r => r.Cells[2].Value.Equals(40));
                Assert.Equal("A000", cover.Cells[0].Text);
                Assert.Equal("Cover", cover.Cells[1].Text);

                cover.Cells[0].Value = "A001";
                typeof(SheetViewsControl).GetMethod("CreateSheets", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sheets, new object[] { document });
            }

            Assert.Equal("A001", Get<ViewSheet>(40).SheetNumber);
        }

        [Fact]
        public void ATemplateAbbreviationBindsTheAbbreviationParameterInTheOpenTransaction()
        {
            ViewPlan template = ViewFunctions.CreateNewPlanView("Plan Template", Get<Level>(11), Get<Phase>(102), null, ViewType.FloorPlan, document);
            template.IsTemplate = true;
            var abbreviations = new ViewCreatorDS.ViewTemplateAbbreviationDataTable();
            abbreviations.AddViewTemplateAbbreviationRow(false, template.Id.IntegerValue, template.Name, "FP");

            SharedParameterFunctions.SetViewTemplateAbbreviations(document, abbreviations, out List<string> notFound);

            // The binding is added inside the abbreviations' transaction, not in a second one, and is kept.
            Assert.Contains(document.Elements.OfType<SharedParameterElement>(), p => p.GuidValue == new Guid("f37cf76f-b5c6-449f-95d2-ec9d141f99b1"));
        }

        [Fact]
        public void PhaseHeadingsAreRelabelledFromThePlainPhaseName()
        {
            ViewCreatorDSFunctions.FillAllTables(document);
            ViewCreatorDS.PhaseAbbreviationRow phase = Common.ViewCreatorDS.PhaseAbbreviation.Single(r => r.PhaseId == 102);
            phase.Abbreviation = "NC";
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Id");
            table.Columns.Add("New Construction", typeof(bool));
            using (var grid = new Infragistics.Win.UltraWinGrid.UltraGrid { DataSource = table })
            {
                Infragistics.Win.UltraWinGrid.UltraGridColumn column = grid.DisplayLayout.Bands[0].Columns[2];
                UltraGridFunctions.UpdateGridHeading(grid, 2, Common.ViewCreatorDS.PhaseAbbreviation);
                phase.Abbreviation = "NEW";
                UltraGridFunctions.UpdateGridHeading(grid, 2, Common.ViewCreatorDS.PhaseAbbreviation);

                Assert.Equal("New Construction", column.GetTextFromHeader());
                Assert.Equal("New Construction" + Environment.NewLine + Environment.NewLine + "(NEW)", column.Header.Caption);
            }
        }

        [Fact]
        public void TheTemplatesTabKeepsTemplatesItDoesNotShowWhenDone()
        {
            View3D template;
            View3D view;
            ViewPlan planTemplate;
            using (var transaction = new Transaction(document, "templates"))
            {
                transaction.Start();
                template = document.Add(new View3D { Name = "3D Template", IsTemplate = true });
                view = document.Add(new View3D { Name = "3D - Shell", ViewTemplateId = template.Id });
                planTemplate = document.Add(new ViewPlan { Name = "Plan Template", IsTemplate = true, ViewType = ViewType.FloorPlan });
                Get<ViewPlan>(20).ViewTemplateId = planTemplate.Id;
                transaction.Commit();
            }

            using (var templates = new ViewTemplateUserControl())
            {
                templates.UpdateProgressBar(new System.Windows.Forms.ToolStripProgressBar());
                templates.Initialize(new ViewCreatorDS(), document);
                RevitTestSupport.WithWindowsClosed(() => typeof(ViewTemplateUserControl)
                    .GetMethod("BtnDoneOnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(templates, new object[] { null, EventArgs.Empty }));
            }

            // Neither template has a node in the right tree, so nothing asked for them to be removed.
            Assert.Equal(template.Id, view.ViewTemplateId);
            Assert.Equal(planTemplate.Id, Get<ViewPlan>(20).ViewTemplateId);
        }

        [Fact]
        public void PhaseAbbreviationsAreKeptInTheDocumentWithPhasesThatHaveNone()
        {
            ViewCreatorDSFunctions.FillAllTables(document);
            ViewCreatorDS.PhaseAbbreviationRow existing = Common.ViewCreatorDS.PhaseAbbreviation.Single(r => r.PhaseId == 101);
            existing.No_Abbreviation = true;
            Common.ViewCreatorDS.PhaseAbbreviation.Single(r => r.PhaseId == 102).Abbreviation = "NC";

            PhaseFunctions.SaveAbbreviations(Common.ViewCreatorDS, document);
            document.Save();
            Document reopened = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026")).OpenAndActivateDocument(document.PathName).Document;
            Common.DisposeCommonDataSets();
            ViewCreatorDSFunctions.FillAllTables(reopened);

            // A phase marked as having no abbreviation comes back marked so, not with the stored marker as its text.
            ViewCreatorDS.PhaseAbbreviationRow none = Common.ViewCreatorDS.PhaseAbbreviation.Single(r => r.PhaseId == 101);
            Assert.True(none.No_Abbreviation);
            Assert.True(none.IsAbbreviationNull());
            Assert.Equal("NC", Common.ViewCreatorDS.PhaseAbbreviation.Single(r => r.PhaseId == 102).Abbreviation);
        }

        [Fact]
        public void AbbreviationsOfTheOlderStorageAreReadFromEachOfTwoOpenProjects()
        {
            Document other = session.OpenAndActivateDocument(Copy("Project.json")).Document;
            // Each project's abbreviations kept in the older storage, under a schema of the same name made in its own session.
            var schemas = new List<Autodesk.Revit.DB.ExtensibleStorage.Schema>();
            foreach ((Document project, string abbreviation) in new[] { (document, "NC"), (other, "EX") })
            {
                var builder = new Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder(Guid.NewGuid());
                builder.SetSchemaName("PhaseAbbreviations");
                builder.AddMapField("PhaseDictionary", typeof(int), typeof(string));
                Autodesk.Revit.DB.ExtensibleStorage.Schema schema = builder.Finish();
                schemas.Add(schema);
                var entity = new Autodesk.Revit.DB.ExtensibleStorage.Entity(schema);
                entity.Set<IDictionary<int, string>>(schema.GetField("PhaseDictionary"), new Dictionary<int, string> { { 102, abbreviation } });
                using (var transaction = new Transaction(project, "older"))
                {
                    transaction.Start();
                    project.ProjectInformation.SetEntity(entity);
                    transaction.Commit();
                }
            }
            try
            {
                ViewCreatorDSFunctions.FillAllTables(other);

                Assert.Equal("EX", Common.ViewCreatorDS.PhaseAbbreviation.Single(r => r.PhaseId == 102).Abbreviation);
            }
            finally
            {
                schemas.ForEach(schema => Autodesk.Revit.DB.ExtensibleStorage.Schema.EraseSchemaAndAllEntities(schema, true));
            }
        }

        [Fact]
        public void AbbreviationsAreNotSavedWhenAnotherUserOwnsTheProjectInformation()
        {
            document.Worksets.Add(new WorksetPreview { Id = new WorksetId(1), Name = "Project", Owner = "someone else" });
            Get<ProjectInfo>(1).WorksetId = new WorksetId(1);
            var storage = new DocumentStorageFunctions("ViewCreator", document, Guid.NewGuid(), Guid.NewGuid(), "Settings",
                TELBEZO.Revit.ExtensibleStorageTools.AccessLevel.Public, TELBEZO.Revit.ExtensibleStorageTools.AccessLevel.Public);
            var data = new DataSet();
            data.Tables.Add("Setting").Columns.Add("Name");

            Assert.Throws<WorksharingException>(() => storage.SaveDataSetToDocument(document, data, XmlWriteMode.IgnoreSchema, null, true));
            Assert.False(storage.IsDataStoredInDocument(document));
            // Saving the abbreviations passes over the refusal without a word.
            ViewCreatorDSFunctions.FillAllTables(document);
            TaskDialog.Shown.Clear();
            PhaseFunctions.SaveAbbreviations(Common.ViewCreatorDS, document);
            Assert.Empty(TaskDialog.Shown);
        }
    }
}
