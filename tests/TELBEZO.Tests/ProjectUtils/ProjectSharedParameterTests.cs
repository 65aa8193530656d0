using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.ProjectUtils;
using TELBEZO.Util.LoggingTools;
using Xunit;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.Tests.ProjectUtils
{
    public class ProjectSharedParameterTests : IDisposable
    {
        private const string Key = "argument dependency";
        private static readonly Guid FireRatingNote = new Guid("6f1a2b3c-0000-4000-8000-000000000001");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "projutils_" + Guid.NewGuid().ToString("N"));
        private readonly string _sharedParameters;
        private readonly string _project;

        public ProjectSharedParameterTests()
        {
            Directory.CreateDirectory(_dir);
            string data = Path.Combine(AppContext.BaseDirectory, "Data", "ProjectUtils");
            _sharedParameters = Path.Combine(_dir, "SharedParameters.txt");
            _project = Path.Combine(_dir, "Project.json");
            File.Copy(Path.Combine(data, "SharedParameters.txt"), _sharedParameters);
            File.Copy(Path.Combine(data, "Project.json"), _project);
        }

        public void Dispose() => Directory.Delete(_dir, true);

        private static NewSharedProjectParameterSettings Settings(Guid guid, string name, bool isInstance) =>
            new NewSharedProjectParameterSettings(new ExternalDefinitionCreationOptions(name, SpecTypeId.String.Text) { GUID = guid },
                isInstance, false, GroupTypeId.IdentityData, new List<BuiltInCategory> { BuiltInCategory.OST_Doors });

        [Fact]
        public void SharedParameterFromTheFileIsBoundToTheCategoryAndSavedWithTheDocument()
        {
            RevitApplication app = new RevitApplication("2022") { SharedParametersFilename = "user.txt" };
            Document doc = Document.Open(_project, app);

            ICollection<ProjectParameter> created = new ProjectSharedParameterFunctions(Key, doc, _sharedParameters)
                .CreateProjectSharedParametersFromSharedParametersFile(new[] { Settings(FireRatingNote, "Fire Rating Note", true) }, out EventLoggingDS log);

            ProjectParameter parameter = Assert.Single(created);
            Assert.Equal("Fire Rating Note", parameter.Name);
            Assert.True(parameter.IsSharedStatusKnown);
            Assert.True(parameter.IsShared);
            Assert.Equal(FireRatingNote.ToString(), parameter.GUID);
            Assert.True(parameter.IsInstance);
            Assert.Equal("user.txt", app.SharedParametersFilename);

            doc.Save();
            Document reopened = Document.Open(_project, app);
            ProjectParameter saved = new ProjectSharedParameterFunctions(Key, reopened, _sharedParameters).GetProjectParameterData().Single();
            Assert.Equal(FireRatingNote.ToString(), saved.GUID);
            Assert.Equal("OST_Doors", string.Join(",", ((ElementBinding)reopened.ParameterBindings[saved.Definition]).Categories.Select(c => c.BuiltInCategory)));
            InternalDefinition definition = saved.Definition;
            Parameter onDoor = reopened.GetElement(new ElementId(10L)).get_Parameter(definition);
            Assert.Equal(FireRatingNote, onDoor.GUID);
            Assert.Null(reopened.GetElement(new ElementId(3L)).get_Parameter(definition));
        }

        [Fact]
        public void AnIntegerInstanceParameterMayVaryBetweenGroups_AndKeepsOnlyItsOwnCategories()
        {
            File.AppendAllText(_sharedParameters, "PARAM\t6f1a2b3c-0000-4000-8000-000000000003\tDoor Count\tINTEGER\t\t1\t1\t\t1\t0\r\n");
            Document doc = Document.Open(_project, new RevitApplication("2022"));
            var settings = new NewSharedProjectParameterSettings(new ExternalDefinitionCreationOptions("Door Count", SpecTypeId.Int.Integer) { GUID = new Guid("6f1a2b3c-0000-4000-8000-000000000003") },
                true, true, GroupTypeId.IdentityData, new List<BuiltInCategory> { BuiltInCategory.OST_Doors });

            ProjectParameter parameter = Assert.Single(new ProjectSharedParameterFunctions(Key, doc, _sharedParameters)
                .CreateProjectSharedParametersFromSharedParametersFile(new[] { settings }, out EventLoggingDS log));

            Assert.True(parameter.Definition.VariesAcrossGroups);
            Assert.Equal("OST_Doors", string.Join(",", parameter.CategorySet.Select(c => c.BuiltInCategory)));
        }

        [Fact]
        public void ADefinitionMissingFromTheFileIsLoggedAndNothingIsBound()
        {
            Document doc = Document.Open(_project, new RevitApplication("2022"));

            ICollection<ProjectParameter> created = new ProjectSharedParameterFunctions(Key, doc, _sharedParameters)
                .CreateProjectSharedParametersFromSharedParametersFile(new[] { Settings(Guid.NewGuid(), "Unknown", true) }, out EventLoggingDS log);

            Assert.Empty(created);
            Assert.True(doc.ParameterBindings.IsEmpty);
            Assert.NotEmpty(log.Tables[0].Rows);
        }

        [Fact]
        public void TheKeyAndTheRevitReleaseAreChecked()
        {
            Assert.ThrowsAny<Exception>(() => new ProjectSharedParameterFunctions("wrong", Document.Open(_project, new RevitApplication("2022")), _sharedParameters));
            Assert.ThrowsAny<Exception>(() => new ProjectSharedParameterFunctions(Key, Document.Open(_project, new RevitApplication("2023")), _sharedParameters));
        }
    }
}
