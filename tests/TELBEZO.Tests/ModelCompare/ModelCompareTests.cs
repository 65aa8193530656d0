using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using TELBEZO.RET.ModelCompare;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDALFile;
using TELBEZO.Revit.DashboardData;
using Xunit;

namespace TELBEZO.Tests.ModelCompare
{
    /// <summary>
    /// ModelCompare's starts (the command up to the product data's key check, the scheduled start with no work) and,
    /// behind the checks, its jobs on two stand-in documents: the snapshot of each (the dashboard DAL, saved and read back as
    /// MainForm's TakeSnapshot and NewPairForm do), their comparison by the engine, and its export to a workbook.
    /// </summary>
    [Collection("Revit")]
    public class ModelCompareTests : IDisposable
    {
        private const string DalKey = "AUTHORIZATION-KEY-PLACEHOLDER";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mc-" + Guid.NewGuid().ToString("N"));

        public ModelCompareTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // The dashboard project, and a copy whose wall carries another mark and whose second door is gone.
        private string Model(string name, bool changed)
        {
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Project.json"));
            if (changed) text = text.Replace("\"Value\": \"W1\"", "\"Value\": \"W2\"");
            string file = Path.Combine(folder, name + ".json");
            File.WriteAllText(file, text);
            return file;
        }

        private static DashboardDS Snapshot(string model, string name, GetProjectDataFilters filters = null)
        {
            Document document = Document.Open(model, null);
            Authorization.Authorize(DalKey, document);
            return new ProjectDataAccessor(null, document).GetProjectData(document, filters ?? new GetProjectDataFilters(), name, false, false, "Model Compare", null);
        }

        [Fact]
        public void CommandStopsAtTheProductDataKeyCheck()
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            session.OpenAndActivateDocument(Model("A", false));
            string message = string.Empty;

            // Before MainForm, the command names its snapshots folder after the product data, which refuses the product's
            // key; the error report that follows reads the product data again and is refused too.
            UnauthorizedAccessException refusal = Assert.Throws<UnauthorizedAccessException>(() => new Command().Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal("The authorization key is invalid.", refusal.Message);
        }

        /// <summary>
        /// The main window's preferences as its load sets them up: the user's settings file (in a settings folder named by
        /// the product data) is read, so a choice saved there comes back. (With no file, the first start copies the legacy
        /// application settings, whose names are hidden strings here: that path is followed through the code.)
        /// </summary>
        [Fact]
        public void UserPreferencesAreReadFromTheUsersSettingsFile()
        {
            FieldInfo data = typeof(Common).GetField("m_productDeploymentData", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo loaded = typeof(UserSettings).GetField("_default", BindingFlags.Static | BindingFlags.NonPublic);
            string name = "mc-" + Guid.NewGuid().ToString("N");
            string settingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO" + name);
            data.SetValue(null, new ProductDeploymentData { Tools = new List<ToolData> { new ToolData { Id = Common.PRODUCT_ID, Name = name } } });
            try
            {
                new UserSettings { AutoZoom = false }.Save();
                loaded.SetValue(null, null);

                UserSettings preferences = Common.DefaultUserPreferences();

                Assert.False(preferences.AutoZoom);
                Assert.True(preferences.AutoSelect);
                Assert.Same(preferences, UserSettings.Default);
            }
            finally
            {
                data.SetValue(null, null);
                loaded.SetValue(null, null);
                if (Directory.Exists(settingsFolder)) Directory.Delete(settingsFolder, true);
            }
        }

        [Fact]
        public void SnapshotIsSavedWithItsFiltersAndReadBack()
        {
            GetProjectDataFilters filters = new GetProjectDataFilters { FilterProjectFamiliesByLevelNames = new List<string> { "Level 1" } };
            DashboardDS snapshot = Snapshot(Model("A", false), "A", filters);
            string saved = string.Empty;
            new DashboardDALFileFunctions(Common.GetProductId()).Save(snapshot, Path.Combine(folder, "A"), ExportFileFormat.Xml, true, true, true, true, null,
                System.Data.XmlWriteMode.IgnoreSchema, filters.ToXML(), ref saved);

            string settings = string.Empty;
            DashboardDS read = Common.SnapshotFileManager.Load(saved, ref settings);

            Assert.EndsWith("A.xml.gz", saved);
            Assert.Equal(snapshot.ProjectFamilyInstance.Count, read.ProjectFamilyInstance.Count);
            Assert.Equal(Path.Combine(folder, "A.json"), read.ProjectFileSnapshot.Single().FullFileName);
            // The filters the snapshot was taken with travel in its snapshot row.
            Assert.Equal(new[] { "Level 1" }, GetProjectDataFilters.FromXML(settings).FilterProjectFamiliesByLevelNames);
        }

        [Fact]
        public void ComparisonFindsTheChangedParameter()
        {
            DashboardDS oldSnapshot = Snapshot(Model("A", false), "A");
            DashboardDS newSnapshot = Snapshot(Model("B", true), "B");
            TELBEZO.RET.ModelCompare.ModelCompare engine = new TELBEZO.RET.ModelCompare.ModelCompare();

            Assert.True(engine.CompareModels(newSnapshot, oldSnapshot, out DashboardDS differences));
            List<BuiltInCategory> categories = new List<BuiltInCategory> { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Doors };
            List<ComparisonNode> nodes = engine.GetElementComparisonNodes(differences, categories, categories);

            // The wall's mark changed from W1 to W2: the difference holds the old value as gone ("++").
            Assert.Contains(Flatten(nodes), n => n.LeftValue == "W1" && n.ComparisonResult == "++");
        }

        [Fact]
        public void ComparisonReadsAParameterWithNoValueString()
        {
            DashboardDS oldSnapshot = Snapshot(Model("A", false), "A");
            DashboardDS newSnapshot = Snapshot(Model("B", true), "B");
            // The old wall's mark was stored with no value string.
            oldSnapshot.ProjectFamilyInstanceParameterValue.Single(v => Equals(v["ValueAsString"], "W1"))["ValueAsString"] = DBNull.Value;
            oldSnapshot.AcceptChanges();
            TELBEZO.RET.ModelCompare.ModelCompare engine = new TELBEZO.RET.ModelCompare.ModelCompare();

            Assert.True(engine.CompareModels(newSnapshot, oldSnapshot, out DashboardDS differences));
            List<BuiltInCategory> categories = new List<BuiltInCategory> { BuiltInCategory.OST_Walls, BuiltInCategory.OST_Doors };
            List<ComparisonNode> nodes = engine.GetElementComparisonNodes(differences, categories, categories);

            // The wall's node is built, its mark reported gone with an empty value.
            Assert.Contains(Flatten(nodes), n => n.Title == "Mark" && n.LeftValue == string.Empty && n.ComparisonResult == "++");
        }

        [Fact]
        public void AnInstancesMaterialsHoldOnlyItsMaterialIds()
        {
            // The first door also holds a material (element 300) besides its level (element 1); then its mark changes.
            string model = Model("A", false), text = File.ReadAllText(model).Replace("\"Elements\": [", "\"Elements\": [ { \"$type\": \"Autodesk.Revit.DB.Material, RevitAPI\", \"Id\": 300, \"Name\": \"Oak\", \"Category\": \"OST_Materials\" },");
            string material = "\"Value\": \"1\" }, { \"Name\": \"Finish\", \"ParameterElementId\": 9006, \"StorageType\": \"ElementId\", \"ParameterType\": \"Material\", \"Value\": 300 }";
            File.WriteAllText(model, text.Replace("\"Value\": \"1\" }", material));
            DashboardDS oldSnapshot = Snapshot(model, "A");
            File.WriteAllText(model, text.Replace("\"Value\": \"1\" }", material.Replace("\"1\"", "\"5\"")));
            DashboardDS newSnapshot = Snapshot(model, "B");
            // The finish's spec, as the DAL records it from the parameter's type.
            foreach (DashboardDS snapshot in new[] { oldSnapshot, newSnapshot }) snapshot.ProjectFamilyParameterDefinition.Single(d => d.ElementID == 9006).SpecTypeIdTypeId = "autodesk.spec.reference:material";
            TELBEZO.RET.ModelCompare.ModelCompare engine = new TELBEZO.RET.ModelCompare.ModelCompare();

            Assert.True(engine.CompareModels(newSnapshot, oldSnapshot, out DashboardDS differences));
            List<BuiltInCategory> categories = new List<BuiltInCategory> { BuiltInCategory.OST_Doors };
            Assert.Equal(new[] { 300 }, Flatten(engine.GetElementComparisonNodes(differences, categories, categories)).Single(n => n.Identifier == "1001").MaterialElementIds);
        }

        /// <summary>A comparison result as a package's export saves it and its import reads it back.</summary>
        [Fact]
        public void SavedComparisonResultIsReadBack()
        {
            ComparisonResult result = new ComparisonResult();
            ComparisonNode wall = new ComparisonNode("Walls", "2001", "W1", "++", "W2");
            wall.Nodes.Add(new ComparisonNode("Mark", "9005", "W1", "++", "W2"));
            result.ElementComparisonNodes.Add(wall);
            string file = Path.Combine(folder, "ComparisonResult.xml");
            result.Save(file);

            ComparisonResult read = ComparisonResult.Load(file);

            Assert.Equal("Walls", read.ElementComparisonNodes.Single().Title);
            Assert.Equal("W1", read.ElementComparisonNodes.Single().Nodes.Single().LeftValue);
        }

        [Fact]
        public void SnapshotsTakenWithDifferentLevelFiltersAreReportedIncompatible()
        {
            DashboardDS first = Snapshot(Model("A", false), "A");
            DashboardDS second = Snapshot(Model("B", false), "B");
            first.ProjectFileSnapshot.Single().Settings = new GetProjectDataFilters { FilterProjectFamiliesByLevelNames = new List<string> { "Level 1" } }.ToXML();

            new TELBEZO.RET.ModelCompare.ModelCompare().GetFilters(first, second, out List<FilterIncompatibility> incompatibilities);

            // One side filters its instances by level and the other does not: reported, and not critical.
            Assert.Single(incompatibilities);
            Assert.False(incompatibilities[0].IsCriticalError);
        }

        private static IEnumerable<ComparisonNode> Flatten(IEnumerable<ComparisonNode> nodes) => nodes.SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
    }
}
