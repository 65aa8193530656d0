using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using Xunit;

namespace TELBEZO.Tests.Dashboard
{
    /// <summary>GetProjectData reading a stand-in Revit document made by hand (Data/Dashboard/Project.json).</summary>
    public class GetProjectDataTests
    {
        private const string Key = "AUTHORIZATION-KEY-PLACEHOLDER";

        private static Document OpenProject()
        {
            return Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Project.json"), null);
        }

        [Fact]
        public void GetProjectData_ReadsFamiliesTypesInstancesParametersLevelsAndViews()
        {
            Document document = OpenProject();
            Authorization.Authorize(Key, document);
            ProjectDataAccessor accessor = new ProjectDataAccessor(null, document);
            int completed = 0;
            accessor.GetProjectDataCompletedEvent += (s, e) => { completed++; Assert.False(e.GetProjectDataCanceled); };

            DashboardDS ds = accessor.GetProjectData(document, new GetProjectDataFilters(), "Snapshot", true, true, "Model Compare", null);

            Assert.Equal(1, completed);
            Assert.Equal("Project.json", ds.ProjectFile.Single().FileName);
            DashboardDS.ProjectFileSnapshotRow snapshot = ds.ProjectFileSnapshot.Single();
            Assert.Equal("Level 1", snapshot.ActiveViewName);
            Assert.Equal(new[] { "Level 1:0", "Level 2:12.5" }, ds.ProjectLevel.OrderBy(l => l.ElementID).Select(l => l.Name + ":" + l.ElevationInFeet).ToArray());
            // Two plan views (the active one marked) and a view template, counted apart and listed as unused.
            Assert.Equal(new[] { "Level 1:True:False", "Level 2:False:False", "Plan Template:False:True" }, ds.ProjectView.OrderBy(v => v.ElementID).Select(v => v.Name + ":" + v.IsActiveView + ":" + v.IsTemplate).ToArray());
            Assert.Equal(2, snapshot.StandardViewsCount);
            Assert.Equal(1, snapshot.ViewTemplatesNotUsedCount);
            Assert.Equal("Floor Plan - Plan Template", ds.ProjectUnusedItem.Single()["Description"]);

            // The door family, and the system families (walls, levels, views) kept under their category ids.
            Assert.Equal(new[] { "-2000279:True:(Views)", "-2000240:True:(Levels)", "-2000011:True:(Walls)", "100:False:Single Flush" },
                ds.ProjectFamily.OrderBy(f => f.ElementID).Select(f => f.ElementID + ":" + f.IsSystemFamily + ":" + f.Name).ToArray());
            Assert.Equal(new[] { "101:100:0915 x 2134mm", "102:100:0813 x 2134mm", "200:-2000011:Generic - 200mm" },
                ds.ProjectFamilyType.Where(t => t.ElementID > 0).OrderBy(t => t.ElementID).Select(t => t.ElementID + ":" + t.ProjectFamilyElementID + ":" + t.Name).ToArray());
            Assert.Equal(new[] { "1001:101:1", "1002:102:2", "2001:200:1" },
                ds.ProjectFamilyInstance.Where(i => i.ElementID > 1000).Select(i => i.ElementID + ":" + i.ProjectFamilyTypeElementID + ":" + i.LevelElementID).OrderBy(x => x).ToArray());
            Assert.True(ds.ProjectFamilyInstance.All(i => i.ProjectFileSnapshotID == snapshot.ID));

            // Values of the written parameters and of the virtual ones, each under one definition per family.
            Func<long, string, DashboardDS.ProjectFamilyInstanceParameterValueRow> instanceValue = (id, name) => ds.ProjectFamilyInstanceParameterValue
                .Single(v => v.ProjectFamilyInstanceElementID == id && ds.ProjectFamilyParameterDefinition.Single(d => d.ElementID == v.ProjectFamilyParameterDefinitionElementID && d.ProjectFamilyElementID == v.ProjectFamilyElementID).Name == name);
            Assert.Equal("1", instanceValue(1001, "Mark").ValueAsString);
            Assert.Equal(2, instanceValue(1002, "Level").ValueAsElementID);
            Assert.Equal("W1", instanceValue(2001, "Mark").ValueAsString);
            Assert.Equal("Single Flush.0915 x 2134mm", instanceValue(1001, "Family_Name_Type_Name").ValueAsString);
            Assert.Equal(new[] { "D1:3", "D2:2.67" }, new[] { 101, 102 }.Select(t => ds.ProjectFamilyTypeParameterValue.Single(v => v.ProjectFamilyTypeElementID == t && v.ProjectFamilyParameterDefinitionElementID == (int)BuiltInParameter.ALL_MODEL_TYPE_MARK).ValueAsString
                + ":" + ds.ProjectFamilyTypeParameterValue.Single(v => v.ProjectFamilyTypeElementID == t && v.ProjectFamilyParameterDefinitionElementID == 9002).ValueInSystemUnits).ToArray());
            Assert.Equal("Acme", ds.ProjectFamilyParameterValue.Single(v => v.ProjectFamilyElementID == 100 && v.ProjectFamilyParameterDefinitionElementID == 9001).ValueAsString);
            Assert.Equal(new[] { "Level", "Manufacturer", "Mark", "Type Mark", "Width" },
                ds.ProjectFamilyParameterDefinition.Where(d => d.ProjectFamilyElementID == 100 && d.IsVirtualParameterIDNull()).Select(d => d.Name).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void GetProjectData_ReadsWorksetsPhasesSchedulesRevisionsWarningsGroupsLinePatternsAndLinks()
        {
            Document document = Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Workshared.json"), null);
            Authorization.Authorize(Key, document);
            DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters(), string.Empty, false, false, string.Empty, null);

            Assert.Equal(new[] { "Shared Levels and Grids:True", "Architecture:False", "Views:False" }, ds.ProjectWorkset.OrderBy(w => w.ID).Select(w => w.Name + ":" + w["IsDefaultWorkset"]).ToArray());
            Assert.True(new[] { 2001, 2002 }.All(id => ds.ProjectFamilyInstance.Single(i => i.ElementID == id).ProjectWorksetID == 2));
            Assert.Equal(new[] { "Existing", "New Construction" }, ds.ProjectPhase.OrderBy(p => p.ElementID).Select(p => p.Name).ToArray());
            DashboardDS.ProjectScheduleDefinitionRow schedule = ds.ProjectScheduleDefinition.Single();
            Assert.Equal((int)BuiltInCategory.OST_Walls, schedule.CategoryElementID);
            Assert.Equal("Mark", ds.ProjectScheduleField.Single(f => f.ProjectScheduleDefinitionElementID == schedule.ElementID).FieldName);
            DashboardDS.ProjectFileSnapshotRow snapshot = ds.ProjectFileSnapshot.Single();
            Assert.Equal("1:1", snapshot.RevisionsCount + ":" + snapshot.RevisionsNotUsedCount);
            DashboardDS.ProjectWarningRow warning = ds.ProjectWarning.Single();
            Assert.Equal("Highlighted walls overlap.:2001:2", warning.Description + ":" + warning.ElementID + ":" + warning.ProjectWorksetID);

            Assert.Equal("Wall Pair:62", ds.ProjectGroupType.Single()["Name"] + ":" + ds.ProjectGroupInstance.Single().ElementID);
            Assert.Equal(new[] { 2001, 2002 }, ds.ProjectGroupInstanceFamilyInstance.Where(m => m.ProjectGroupInstanceElementID == 62).Select(m => (int)m.ProjectFamilyInstanceElementID).OrderBy(x => x).ToArray());
            Assert.Equal(new[] { 0.02, 0.01 }, ds.ProjectLinePatternSegment.OrderBy(g => (int)g["SegmentIndex"]).Select(g => (double)g["Length"]).ToArray());

            // A link and an import whose file references the document doesn't give: references made from their names, of an
            // unknown path type; the import, no Revit link, has no attachment type.
            Func<long, ProjectVirtualParameter, string> virtualValue = (id, parameter) => ds.ProjectFamilyInstanceParameterValue.Single(v => v.ProjectFamilyInstanceElementID == id && v.ProjectFamilyParameterDefinitionElementID == (long)parameter).ValueAsString;
            Assert.Equal(new[] { 32, 34 }, ds.ProjectImportAndLink.Select(l => (int)l.ElementID).OrderBy(x => x).ToArray());
            Assert.Equal("Structure link:Unknown", ds.ProjectImportAndLink.Single(l => l.ElementID == 32).ProjectExternalFileReferenceRowParent.Name + ":" + virtualValue(32, ProjectVirtualParameter.ImportAndLink_Path_Type));
            Assert.Equal("Overlay:None", virtualValue(32, ProjectVirtualParameter.ImportAndLink_Attachment_Type) + ":" + virtualValue(34, ProjectVirtualParameter.ImportAndLink_Attachment_Type));
        }

        [Fact]
        public void GetProjectData_SkipsAScheduleWithoutADefinitionAndReadsTheRest()
        {
            Document document = Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Workshared.json"), null);
            ((ViewSchedule)document.GetElement(new ElementId(41))).Definition = null;
            Authorization.Authorize(Key, document);
            DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters(), string.Empty, false, false, string.Empty, null);

            Assert.Equal(0, ds.ProjectScheduleDefinition.Count);
            Assert.Equal(2001, ds.ProjectWarning.Single().ElementID);
        }

        [Fact]
        public void GetProjectData_FiltersLoadedFromFileLeaveOutViewsOtherCategoriesAndOtherLevels()
        {
            Document document = OpenProject();
            Authorization.Authorize(Key, document);
            GetProjectDataFilters saved = new GetProjectDataFilters { IncludeProjectViews = false };
            saved.FilterProjectFamiliesByBuiltInCategories.Add(BuiltInCategory.OST_Doors);
            saved.FilterProjectFamiliesByLevelNames.Add("Level 2");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                saved.Save(file);
                DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, GetProjectDataFilters.Load(file), string.Empty, false, false, string.Empty, null);

                Assert.Equal(0, ds.ProjectView.Count);
                Assert.False(GetProjectDataFilters.FromXML(ds.ProjectFileSnapshot.Single().Settings).IncludeProjectViews);
                Assert.Equal(2, ds.ProjectLevel.Count);
                Assert.Equal(new[] { 100 }, ds.ProjectFamily.Select(f => f.ElementID).ToArray());
                Assert.Equal(new[] { 1002 }, ds.ProjectFamilyInstance.Select(i => i.ElementID).ToArray());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GetProjectData_WithoutInstancesKeepsTypesAndACanceledRunGivesNothing()
        {
            Document document = OpenProject();
            Authorization.Authorize(Key, document);
            ProjectDataAccessor accessor = new ProjectDataAccessor(null, document);
            GetProjectDataFilters filters = new GetProjectDataFilters { IncludeProjectFamilyInstances = false };
            DashboardDS ds = accessor.GetProjectData(document, filters, string.Empty, false, false, string.Empty, null);
            Assert.Equal(new[] { 101, 102, 200 }, ds.ProjectFamilyType.Where(t => t.ElementID > 0).Select(t => t.ElementID).OrderBy(x => x).ToArray());
            Assert.Equal(0, ds.ProjectFamilyInstance.Count);
            Assert.Equal(0, ds.ProjectFamilyInstanceParameterValue.Count);

            bool canceled = false;
            accessor.GetProjectDataProgressEvent += (s, e) => e.Cancel = e.ProgressPercent >= 25;
            accessor.GetProjectDataCompletedEvent += (s, e) => canceled = e.GetProjectDataCanceled;
            Assert.Null(accessor.GetProjectData(document, filters, string.Empty, false, false, string.Empty, null));
            Assert.True(canceled);
        }

        [Fact]
        public void GetProjectData_WithoutTypesStillReadsTheFamilies()
        {
            Document document = OpenProject();
            Authorization.Authorize(Key, document);
            DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters { IncludeProjectFamilyTypes = false }, string.Empty, false, false, string.Empty, null);

            Assert.Contains(100, ds.ProjectFamily.Select(f => (int)f.ElementID));
            Assert.Equal(0, ds.ProjectFamilyType.Count(t => t.ElementID > 0));
        }

        [Fact]
        public void GetProjectData_RefusedWhenTheKeyIsWrong()
        {
            Document document = OpenProject();
            Assert.Throws<UnauthorizedAccessException>(() => Authorization.Authorize("WRONG-KEY", document));
            Assert.False(Authorization.IsAuthorized);
            Assert.ThrowsAny<Exception>(() => new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters(), string.Empty, false, false, string.Empty, null));
        }

        [Fact]
        public void TheFactoryReadsTheShippedConstantsAndGetProjectDataStartsFromThem()
        {
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DashboardDSFactory.ConstantsFileName)));
            DashboardDS constants = new DashboardDSFactory(string.Empty).CreateAndPrePopulateDashboardDS();

            Assert.Equal("OST_Doors", constants.Category.FindByID((int)BuiltInCategory.OST_Doors).EnumName);
            Assert.True(Enum.GetValues(typeof(StorageType)).Cast<StorageType>().All(t => constants.StorageType.FindByID((int)t) != null));
            DashboardDS.SpecTypeIdRow length = constants.SpecTypeId.FindByTypeId("autodesk.spec.aec:length");
            Assert.Equal("LENGTH", length.TypeCatalogString);
            DashboardDS.UnitTypeIdRow millimeters = constants.UnitTypeId.FindByTypeId("autodesk.unit.unit:millimeters");
            Assert.Equal("MILLIMETERS", millimeters.TypeCatalogString);
            Assert.Equal("mm", millimeters.GetSymbolTypeIdRows().Single().Symbol);

            Document document = OpenProject();
            Authorization.Authorize(Key, document);
            DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters(), string.Empty, false, false, string.Empty, null);
            Assert.Equal(constants.Category.Count, ds.Category.Count);
            Assert.Equal(constants.SpecTypeId.Count, ds.SpecTypeId.Count);
        }
    }
}
