using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing.Client;
using TELBEZO.RET.ProjectProcessor;
using TELBEZO.Revit.DashboardData.Objects;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.ProjectProcessor
{
    /// <summary>
    /// Project Processor below its window (WPF, which Mono can't load, nor the window's view model on the add-ins' base):
    /// the licence check the view model starts with, the batch settings file, the search rules on a temporary folder
    /// and the filters on a stand-in project (Data/ProjectProcessor/Project.json).
    /// </summary>
    [Collection("Revit")]
    public class ProjectProcessorTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "projectprocessor_" + Guid.NewGuid().ToString("N"));

        public ProjectProcessorTests() => Directory.CreateDirectory(folder);

        public void Dispose() => Directory.Delete(folder, true);

        private string Write(string name, string text = "{}")
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        private static string[] Names(IEnumerable<string> paths) => paths.Select(Path.GetFileName).OrderBy(n => n).ToArray();

        [Fact]
        public void TheLicenceTheWindowsViewModelAsksForIsRefused()
        {
            LicenseManager manager = null;
            bool licensed = true;

            TELBEZO.RET.ProjectProcessor.Common.CheckLicense(ref manager, ref licensed);

            Assert.False(licensed);
            Assert.Null(manager);
            Assert.Contains(TaskDialog.Shown, d => d.StartsWith("TELBEZO RET ProjectProcessor: Error validating the product licensing."));
        }

        [Fact]
        public void BatchSettingsAreSavedAndReadBack()
        {
            Guid guid = Guid.NewGuid();
            ProjectProcessorBatchSettings settings = new ProjectProcessorBatchSettings { RunFinalScripts = false };
            settings.SearchRules.Add(new FileSearchRule(folder, true, false, "A*") { IsChecked = false });
            settings.InitialScripts.Add(new NamedViewModelObject(Path.Combine(folder, "first.csx")));
            ProjectProcessorSettings project = settings.ProjectSettings;
            project.RunPurge = false;
            project.TasksInOrder = new System.Collections.ObjectModel.ObservableCollection<string> { "Links", "Clean", "Swap", "Purge", "Rename", "Parameters" };
            project.CleanViewFilters.Add(new ViewFilter { Name = "<Sheet Number>*", Dependency = "Nested", Prefix = "X-" });
            project.CleanFillPatternFilters.Add(new UnusedElementFilter { FilterType = FilterType.FillPattern, Type = "Model", Name = "B*" });
            project.SwapTextStyleFilters.Add(new StyleFilter { Type = StyleFilterType.Text, FindString = "Arial*" });
            project.SharedParameters.Add(new SharedParameter { Name = "Fire Rating", GUID = guid, IsInstance = true });
            project.SharedParameters[0].Categories.Add(new SPCategory { Name = "Walls", BuiltInCategory = BuiltInCategory.OST_Walls });
            string file = Path.Combine(folder, "batch.ini");

            settings.Save(file);
            ProjectProcessorBatchSettings read = ProjectProcessorBatchSettings.Load(file);

            Assert.False(read.RunFinalScripts);
            Assert.True(read.RunInitialScripts);
            FileSearchRule rule = Assert.Single(read.SearchRules);
            Assert.Equal(new object[] { folder, "A*", true, false, false }, new object[] { rule.Location, rule.FileNameOrSearchPattern, rule.IncludeSubfolders, rule.IncludeBackupFiles, rule.IsChecked });
            Assert.False(read.ProjectSettings.RunPurge);
            Assert.Equal(new[] { "Links", "Clean", "Swap", "Purge", "Rename", "Parameters" }, read.ProjectSettings.TasksInOrder);
            ViewFilter view = Assert.Single(read.ProjectSettings.CleanViewFilters);
            Assert.Equal(new[] { "<Sheet Number>*", "Nested", "X-" }, new[] { view.Name, view.Dependency, view.Prefix });
            UnusedElementFilter unused = Assert.Single(read.ProjectSettings.CleanFillPatternFilters);
            Assert.Equal("Unused Fill Pattern filter: B*]", unused.ToString());
            Assert.Equal("Model", unused.Type);
            Assert.Equal("Text Filter for 'Arial*'", Assert.Single(read.ProjectSettings.SwapTextStyleFilters).ToString());
            SharedParameter parameter = Assert.Single(read.ProjectSettings.SharedParameters);
            Assert.Equal(new object[] { "Fire Rating", guid, true, "Walls" }, new object[] { parameter.Name, parameter.GUID, parameter.IsInstance, parameter.CategoriesDisplay });
            Assert.Equal(new[] { "Script container file does not exist:\r\n" + Path.Combine(folder, "first.csx") }, read.GetInvalidFilePaths());
        }

        [Fact]
        public void SearchRulesFindTheirFilesInAFolder()
        {
            string model = Write("A.rvt");
            Write("A.0001.rvt");
            Write("B.rvt");
            Write("notes.txt");
            Write(Path.Combine("Sub", "C.rvt"));

            Assert.Equal(new[] { "A.rvt", "B.rvt", "notes.txt" }, Names(new FileSearchRule(folder, false, false).GetFiles()));
            Assert.Equal(new[] { "A.0001.rvt", "A.rvt" }, Names(new FileSearchRule(folder, true, true, "A*").GetFiles()));
            Assert.Equal(new[] { "A.rvt", "B.rvt", "C.rvt", "notes.txt" }, Names(new FileSearchRule(folder, true, false).GetFiles()));
            // A file added on its own is found by its name, whatever its extension; its backups are not.
            Assert.Equal(new[] { model }, new FileSearchRule(model).GetFiles());
            Assert.Empty(new FileSearchRule(Path.Combine(folder, "Missing.rvt")).GetFiles());
        }

        [Fact]
        public void TheBatchListsModelsFirstOnceEachWithTheirLinksAheadAndLogsARuleThatFindsNothing()
        {
            string link = Write(Path.Combine("Links", "L.rvt"));
            string model = Write("M.rvt", "{ \"ExternalFileReferences\": [ { \"ElementId\": 5, \"Path\": \"Links/L.rvt\", \"ExternalFileReferenceType\": \"RevitLink\" }, "
                + "{ \"ElementId\": 6, \"Path\": \"Links/Gone.rvt\", \"ExternalFileReferenceType\": \"RevitLink\" }, { \"ElementId\": 7, \"Path\": \"plan.dwg\", \"ExternalFileReferenceType\": \"CADLink\" } ] }");
            string family = Write("Door.rfa");
            Directory.CreateDirectory(Path.Combine(folder, "Empty"));
            ProjectProcessorBatchSettings settings = new ProjectProcessorBatchSettings();
            settings.SearchRules.Add(new FileSearchRule(family));
            settings.SearchRules.Add(new FileSearchRule(model));
            settings.SearchRules.Add(new FileSearchRule(folder, false, false, "M"));
            settings.SearchRules.Add(new FileSearchRule(Path.Combine(folder, "Empty"), false, false));
            settings.SearchRules.Add(new FileSearchRule(link) { IsChecked = false });
            EventLoggingDSFunctions log = new EventLoggingDSFunctions("test");

            List<string> files = settings.GetFiles(true, log);

            Assert.Equal(new[] { link, model, family }, files);
            Assert.Equal("The search rule for the location Pattern:*.* at " + Path.Combine(folder, "Empty"), Assert.Single(log.EventLoggingDS.Event).Message);
        }

        [Fact]
        public void FiltersFindTheirElementsInAProject()
        {
            Document document = Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ProjectProcessor", "Project.json"), new Autodesk.Revit.ApplicationServices.Application("2026"));
            string[] Found(RevitElementFilter filter) => filter.GetElements(document).Select(e => e.Name).OrderBy(n => n).ToArray();

            Assert.Equal(new[] { "Walls A" }, Found(new FilterFilter { Name = "Walls*" }));
            Assert.Equal(new[] { "site.png" }, Found(new ImageFilter { Name = ".png", Usage = "In Model" }));
            Assert.Equal(new[] { "old.dwg" }, Found(new ImportFilter { Name = "*.dwg", Usage = "Unused" }));
            Assert.Equal(new[] { "Structure.rvt" }, Found(new LinkFilter { Name = ".rvt", Type = "Revit Link", Usage = "In Model" }));
            Assert.Equal(new[] { "survey.dwg" }, Found(new LinkFilter { Name = "*", Usage = "Not In Model" }));
            Assert.Equal(new[] { "Cover" }, Found(new SheetFilter { Name = "*", Number = "A1*", DrawnBy = "*", UsedOrEmpty = "Empty" }));
            Assert.Equal(new[] { "Plans" }, Found(new SheetFilter { Name = "*", Number = "*", DrawnBy = "ab" }));
            Assert.Equal(new[] { "Level 1" }, Found(new ViewFilter { Name = "Level*", Dependency = "Dependent" }));
            Assert.Equal(new[] { "Level 1 - Dependent 1" }, Found(new ViewFilter { Name = "*", Dependency = "Nested" }));
            Assert.Equal(new[] { "Unused Template" }, Found(new ViewFilter { Name = "*", IsTemplate = true, Usage = "Not Assigned" }));
            Assert.Equal(new[] { "Old Lines" }, Found(new UnusedElementFilter { FilterType = FilterType.LineStyle, Name = "*" }));
            Assert.Equal(new[] { "Dot" }, Found(new UnusedElementFilter { FilterType = FilterType.LinePattern, Name = "*" }));
            Assert.Equal(new[] { "Brick" }, Found(new UnusedElementFilter { FilterType = FilterType.FillPattern, Name = "*", Type = "Model" }));
            Assert.Equal(new[] { "No Title" }, Found(new UnusedElementFilter { FilterType = FilterType.ViewportType, Name = "*" }));
            Assert.Equal(new[] { "5mm" }, Found(new UnusedElementFilter { FilterType = FilterType.TextType, Name = "*" }));
            Assert.Equal(new[] { "Linear" }, Found(new UnusedElementFilter { FilterType = FilterType.DimensionStyle, Name = "*" }));
            Assert.Equal(new[] { "Glass" }, Found(new UnusedElementFilter { FilterType = FilterType.Material, Name = "*" }));
            // The project parameters are read by the project utilities, which refuse the key this build hands them (a hidden string).
            Assert.ThrowsAny<Exception>(() => new ParameterFilter { Name = "*" }.GetElements(document));
        }

        [Fact]
        public void FindAndReplaceTextsAreCheckedForTheCharactersNamesCantHold()
        {
            Assert.True(new ViewFilter { FindString = "<Sheet Number>", ReplaceString = "<View Name> new" }.CanProcess());
            Assert.False(new SheetFilter { FindString = "A", ReplaceString = "<View Name>" }.CanProcess());
            Assert.True(new FilterFilter { FindString = "A", ReplaceString = "" }.CanProcess());
            Assert.False(new FilterFilter { FindString = DashboardConstants.ReplacingNullString, ReplaceString = "" }.CanProcess());
            Assert.True(new FilterFilter { FindString = "A", ReplaceString = "B*" }.CanProcess());
            Assert.False(new LinkFilter { FindString = "A", ReplaceString = "B*" }.CanProcess());
        }
    }
}
