using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Revit.FamilyUtilsData;
using Xunit;

namespace TELBEZO.Tests.FamilyUtils
{
    /// <summary>
    /// The family utilities on a stand-in family document (Data/FamilyUtils/Box.rfa: Width and Height lengths, a text
    /// parameter Maker, a shared text parameter Code; types Small and Large). The library's key is a hidden string, so
    /// the tests begin behind the check: its internal flag is set by reflection, no key is made.
    /// </summary>
    [Collection("Revit")]
    public class FamilyUtilsTests
    {
        private static readonly string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "FamilyUtils");

        private static readonly FieldInfo AuthorizedFlag = typeof(Authorization).GetField("isAuthorized", BindingFlags.NonPublic | BindingFlags.Static);

        private static ParameterFunctions Parameters()
        {
            AuthorizedFlag.SetValue(null, true);
            return new ParameterFunctions();
        }

        private static Document Box()
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".rfa");
            File.Copy(Path.Combine(DataFolder, "Box.rfa"), copy);
            return Document.Open(copy, new Autodesk.Revit.ApplicationServices.Application("2026"));
        }

        private static void InTransaction(Document document, Action work)
        {
            using (Transaction transaction = new Transaction(document, "family utils"))
            {
                transaction.Start();
                work();
                transaction.Commit();
            }
        }

        [Fact]
        public void AddSharedParameter_AddsTheDefinitionOfTheSharedParameterFile_InTheGivenGroup()
        {
            Document box = Box();
            FamilyParameter added = null;
            InTransaction(box, () => added = Parameters().AddSharedParameter(box, Path.Combine(DataFolder, "SharedParameters.txt"), "Depth",
                GroupTypeId.Geometry, true, null, null));

            // Depth is not the file's last definition (Finish follows, in a later group); the parameter added is returned.
            Assert.Same(added, box.FamilyManager.get_Parameter("Depth"));
            Assert.Equal(new Guid("2b0f8f6e-5a4b-4c39-8d0e-7e7f1c2a9b31"), added.GUID);
            Assert.True(added.IsInstance);
            Assert.Equal(GroupTypeId.Geometry.TypeId, added.Group);
            Assert.Equal(SpecTypeId.Length.TypeId, added.DataType);
            // The application's shared parameter file is set back afterwards.
            Assert.Equal(string.Empty, box.Application.SharedParametersFilename);
        }

        [Fact]
        public void AddSharedParameter_SetsTheApplicationsFileBack_AfterReadingATempCopyOfTheActiveFile()
        {
            Document box = Box();
            string file = Path.Combine(DataFolder, "SharedParameters.txt");
            // The active file names the requested one in other case, so it is kept, but its first open gives nothing
            // (the stand-in's file system tells case) and the file is read from a temp copy.
            string active = file.ToUpperInvariant();
            box.Application.SharedParametersFilename = active;
            FamilyParameter added = null;
            InTransaction(box, () => added = Parameters().AddSharedParameter(box, file, "Depth", GroupTypeId.Geometry, false, null, null));

            Assert.Same(added, box.FamilyManager.get_Parameter("Depth"));
            Assert.Equal(active, box.Application.SharedParametersFilename);
        }

        [Fact]
        public void AddSharedParameter_WithAnInitialValueAndNoFormula_WritesTheValueIntoEveryType()
        {
            Document box = Box();
            FamilyParameter added = null;
            InTransaction(box, () => added = Parameters().AddSharedParameter(box, Path.Combine(DataFolder, "SharedParameters.txt"), "Depth",
                GroupTypeId.Geometry, false, null, "0.75"));

            Assert.NotEmpty(box.FamilyTypes);
            Assert.All(box.FamilyTypes, t => Assert.Equal(0.75, t.AsDouble(added)));
        }

        [Fact]
        public void AddSharedParameter_RefusesANameTheFileDoesNotHold_AndOneTheFamilyHas()
        {
            Document box = Box();
            string file = Path.Combine(DataFolder, "SharedParameters.txt");
            ParameterFunctions parameters = Parameters();
            using (Transaction transaction = new Transaction(box, "refused"))
            {
                transaction.Start();
                Exception missing = Assert.ThrowsAny<Exception>(() => parameters.AddSharedParameter(box, file, "Colour", GroupTypeId.Geometry, false, null, null));
                Assert.Contains("Colour", missing.Message);
                Assert.Equal(4, box.FamilyParameters.Count);
                parameters.AddSharedParameter(box, file, "Depth", GroupTypeId.Geometry, false, null, null);
                Assert.ThrowsAny<Exception>(() => parameters.AddSharedParameter(box, file, "Depth", GroupTypeId.Geometry, false, null, null));
                Assert.Equal(5, box.FamilyParameters.Count);
                transaction.RollBack();
            }
        }

        [Fact]
        public void SetFormulaOrValueOnAllTypes_WritesTheValueIntoEveryType_AndKeepsTheCurrentType()
        {
            Document box = Box();
            FamilyParameter width = box.FamilyManager.get_Parameter("Width");
            FamilyParameter maker = box.FamilyManager.get_Parameter("Maker");
            List<string> typesUnableToBeSet = new List<string>();
            ParameterFunctions parameters = Parameters();
            InTransaction(box, () =>
            {
                parameters.SetFormulaOrValueOnAllTypes(box, width, null, "2.5", typesUnableToBeSet);
                parameters.SetFormulaOrValueOnAllTypes(box, maker, null, "ACME", typesUnableToBeSet);
            });

            Assert.Empty(typesUnableToBeSet);
            Assert.All(box.FamilyTypes, t => Assert.Equal(2.5, t.AsDouble(width)));
            Assert.All(box.FamilyTypes, t => Assert.Equal("ACME", t.AsString(maker)));
            Assert.Equal("Small", box.FamilyManager.CurrentType.Name);
            Assert.Equal("ACME", parameters.GetFamilyParameterValueAsString(box, maker));
            Assert.Throws<ArgumentNullException>(() => parameters.SetFormulaOrValueOnAllTypes(box, width, null, null, typesUnableToBeSet));
        }

        [Fact]
        public void SetFormulaOrValueOnAllTypes_CountsASetFormulaAsAChange()
        {
            Document box = Box();
            bool anyChangesMade = false;
            InTransaction(box, () => Parameters().SetFormulaOrValueOnAllTypes(box, box.FamilyManager.get_Parameter("Height"), "Width * 2", null,
                ref anyChangesMade, new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions("tests"), true));

            Assert.True(anyChangesMade);
        }

        [Fact]
        public void ChangeParameters_RenamesAndMakesInstance_ButDoesNotRenameASharedParameter()
        {
            Document box = Box();
            ChangeParamsDS changes = new ChangeParamsDS();
            changes.ChangeParam.AddChangeParamRow("Maker", "Manufacturer", false, (int)ChangeInstanceType.MakeInstance, -1, -1, false, null, null, null, null, null, null);
            changes.ChangeParam.AddChangeParamRow("Code", "Article", true, (int)ChangeInstanceType.ChangeNothing, -1, -1, false, null, null, null, null, null, null);
            List<string> changed = new List<string>();
            List<string> notChanged = new List<string>();
            InTransaction(box, () => Parameters().ChangeParameters(changes, box, changed, notChanged, box.Application));

            FamilyParameter manufacturer = box.FamilyManager.get_Parameter("Manufacturer");
            Assert.NotNull(manufacturer);
            Assert.True(manufacturer.IsInstance);
            Assert.Null(box.FamilyManager.get_Parameter("Maker"));
            Assert.NotNull(box.FamilyManager.get_Parameter("Code"));
            Assert.Contains(notChanged, s => s.StartsWith("Code") && s.Contains("shared parameter"));
        }

        [Fact]
        public void StringFunctions_MatchWildCards_AtEitherEnd()
        {
            Type stringFunctionsType = typeof(ParameterFunctions).Assembly.GetType("TELBEZO.Revit.FamilyUtils.StringFunctions");
            AuthorizedFlag.SetValue(null, true);
            object strings = Activator.CreateInstance(stringFunctionsType);
            MethodInfo matches = stringFunctionsType.GetMethod("MatchesWildCard");
            bool Match(string item, string pattern, bool caseSensitive) => (bool)matches.Invoke(strings, new object[] { item, new List<string> { pattern }, caseSensitive });

            Assert.True(Match("Basic Wall", "*wall", false));
            Assert.False(Match("Basic Wall", "*wall", true));
            Assert.True(Match("Wall Sweep", "Wall*", true));
            Assert.True(Match("Curtain Wall Panel", "*Wall*", true));
            // An asterisk inside a pattern is no wildcard.
            Assert.False(Match("Wall", "W*ll", true));
            Assert.False((bool)matches.Invoke(strings, new object[] { "Wall", new List<string>(), false }));
        }

        [Fact]
        public void FunctionClasses_AreRefused_WithoutTheKey()
        {
            AuthorizedFlag.SetValue(null, false);
            Assert.ThrowsAny<Exception>(() => new ParameterFunctions());
            Assert.ThrowsAny<Exception>(() => new ParameterFunctions("not the key", Box()));
            Assert.ThrowsAny<Exception>(() => new TypeCatalogFunctions());
            Assert.False(Authorization.IsAuthorized);
        }

        [Fact]
        public void CreateTypeCatalogFile_WritesAHeaderOfParameters_AndALinePerType_LeavingOutExcludedNames()
        {
            Document box = Box();
            AuthorizedFlag.SetValue(null, true);
            TypeCatalogFunctions typeCatalogs = new TypeCatalogFunctions();
            TELBEZO.Util.LoggingTools.EventLoggingDSFunctions log = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions("tests");
            string catalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            string trimmedCatalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");

            typeCatalogs.CreateTypeCatalogFile(box, catalog, new CreateTypeCatalogOptions(), null, log, false, 2024, out bool created);
            typeCatalogs.CreateTypeCatalogFile(box, trimmedCatalog, new CreateTypeCatalogOptions { ExcludeParametersWithNamesIncluding = "Maker|Code" },
                null, log, false, 2024, out bool trimmedCreated);

            Assert.True(created && trimmedCreated);
            string[] lines = File.ReadAllLines(catalog);
            Assert.Equal(3, lines.Length);
            Assert.All(new[] { "Code", "Height", "Maker", "Width" }, name => Assert.Contains("," + name + "|", lines[0]));
            Assert.StartsWith("Large,", lines[1]);
            Assert.EndsWith("3", lines[1]);
            Assert.StartsWith("Small,", lines[2]);
            Assert.EndsWith("1", lines[2]);
            string trimmedHeader = File.ReadAllLines(trimmedCatalog)[0];
            Assert.DoesNotContain("Maker", trimmedHeader);
            Assert.DoesNotContain("Code", trimmedHeader);
            Assert.Contains(",Width|", trimmedHeader);
        }
    }
}
