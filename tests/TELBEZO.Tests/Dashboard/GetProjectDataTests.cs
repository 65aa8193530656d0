using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardData;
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
            Guid snapshot = ds.ProjectFileSnapshot.Single().ID;
            Assert.Equal(new[] { "Level 1:0", "Level 2:12.5" }, ds.ProjectLevel.OrderBy(l => l.ElementID).Select(l => l.Name + ":" + l.ElevationInFeet).ToArray());
            // The view template is no standard view; the active view is marked.
            Assert.Equal(new[] { "Level 1:True:1", "Level 2:False:2" }, ds.ProjectView.OrderBy(v => v.ElementID).Select(v => v.Name + ":" + v.IsActiveView + ":" + v.GeneratedByLevelElementID).ToArray());
            Assert.Equal(2, ds.ProjectFileSnapshot.Single().StandardViewsCount);
            // The door family and the walls' system family (kept under the category id).
            Assert.Equal(new[] { (int)BuiltInCategory.OST_Walls + ":True:Walls", "100:False:Single Flush" }, ds.ProjectFamily.OrderBy(f => f.ElementID).Select(f => f.ElementID + ":" + f.IsSystemFamily + ":" + f.Name).ToArray());
            Assert.Equal(new[] { "101:100:0915 x 2134mm", "102:100:0813 x 2134mm", "200:" + (int)BuiltInCategory.OST_Walls + ":Generic - 200mm" }, ds.ProjectFamilyType.OrderBy(t => t.ElementID).Select(t => t.ElementID + ":" + t.ProjectFamilyElementID + ":" + t.Name).ToArray());
            Assert.Equal(new[] { "1001:101:1", "1002:102:2", "2001:200:1" }, ds.ProjectFamilyInstance.Select(i => i.ElementID + ":" + i.ProjectFamilyTypeElementID + ":" + i.LevelElementID).OrderBy(x => x).ToArray());
            Assert.True(ds.ProjectFamilyInstance.All(i => i.ProjectFileSnapshotID == snapshot));

            Func<int, string, string> instanceValue = (id, name) => ds.ProjectFamilyInstanceParameterValue
                .Single(v => v.ProjectFamilyInstanceElementID == id && ds.ProjectFamilyParameterDefinition.Single(d => d.ElementID == v.ProjectFamilyParameterDefinitionElementID && d.ProjectFamilyElementID == v.ProjectFamilyElementID).Name == name).ValueAsString;
            Assert.Equal("1", instanceValue(1001, "Mark"));
            Assert.Equal("Level 2", instanceValue(1002, "Level"));
            Assert.Equal("W1", instanceValue(2001, "Mark"));
            Assert.Equal(3.0, ds.ProjectFamilyTypeParameterValue.Single(v => v.ProjectFamilyTypeElementID == 101 && v.ValueAsString == "3").ValueInSystemUnits);
            Assert.Equal("Acme", ds.ProjectFamilyParameterValue.Single(v => v.ProjectFamilyElementID == 100).ValueAsString);
            // One definition per family and parameter, shared by types and instances.
            Assert.Equal(new[] { "Level", "Manufacturer", "Mark", "Type Mark", "Width" }, ds.ProjectFamilyParameterDefinition.Where(d => d.ProjectFamilyElementID == 100).Select(d => d.Name).OrderBy(x => x).ToArray());
        }

        [Fact]
        public void GetProjectData_FiltersLoadedFromFileLeaveOutViewsAndOtherCategories()
        {
            Document document = OpenProject();
            Authorization.Authorize(Key, document);
            GetProjectDataFilters saved = new GetProjectDataFilters { IncludeProjectViews = false };
            saved.FilterProjectFamiliesByBuiltInCategories.Add(BuiltInCategory.OST_Doors);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                saved.Save(file);
                DashboardDS ds = new ProjectDataAccessor(null, document).GetProjectData(document, GetProjectDataFilters.Load(file), string.Empty, false, false, string.Empty, null);

                Assert.Equal(0, ds.ProjectView.Count);
                Assert.False(GetProjectDataFilters.FromXML(ds.ProjectFileSnapshot.Single().Settings).IncludeProjectViews);
                Assert.Equal(2, ds.ProjectLevel.Count);
                Assert.Equal(new[] { 100 }, ds.ProjectFamily.Select(f => f.ElementID).ToArray());
                Assert.Equal(new[] { 1001, 1002 }, ds.ProjectFamilyInstance.Select(i => i.ElementID).OrderBy(x => x).ToArray());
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
            Assert.Equal(3, ds.ProjectFamilyType.Count);
            Assert.Equal(0, ds.ProjectFamilyInstance.Count);
            Assert.Equal(0, ds.ProjectFamilyInstanceParameterValue.Count);

            bool canceled = false;
            accessor.GetProjectDataProgressEvent += (s, e) => e.Cancel = e.ProgressPercent >= 25;
            accessor.GetProjectDataCompletedEvent += (s, e) => canceled = e.GetProjectDataCanceled;
            Assert.Null(accessor.GetProjectData(document, filters, string.Empty, false, false, string.Empty, null));
            Assert.True(canceled);
        }

        [Fact]
        public void GetProjectData_RefusedWhenTheKeyIsWrong()
        {
            Document document = OpenProject();
            Assert.Throws<UnauthorizedAccessException>(() => Authorization.Authorize("WRONG-KEY", document));
            Assert.False(Authorization.IsAuthorized);
            Assert.ThrowsAny<Exception>(() => new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters(), string.Empty, false, false, string.Empty, null));
        }
    }
}
