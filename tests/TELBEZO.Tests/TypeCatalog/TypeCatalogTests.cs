using System;
using System.IO;
using System.Linq;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.TypeCatalogDAL;
using TELBEZO.Revit.TypeCatalogData;
using Xunit;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.Tests.TypeCatalog
{
    public class TypeCatalogTests : IDisposable
    {
        // The family utilities' key (their hidden string 3740).
        private const string Key = "3740";
        private const string Length = "autodesk.spec.aec:length-2.0.0";
        private const string Millimeters = "autodesk.unit.unit:millimeters-1.0.0";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "typecatalog_" + Guid.NewGuid().ToString("N"));
        private readonly string _constants = Path.Combine(Path.GetDirectoryName(typeof(DashboardDSFactory).Assembly.Location), DashboardDSFactory.ConstantsFileName);
        private readonly string _shipped;
        private readonly string _family;

        public TypeCatalogTests()
        {
            Directory.CreateDirectory(_dir);
            _shipped = Path.Combine(_dir, DashboardDSFactory.ConstantsFileName);
            _family = Path.Combine(_dir, "Door.rfa");
            File.WriteAllText(_family, "family");

            // The dashboard constants the factory reads: one spec with its unit and symbol, and a text spec.
            // They stand in place of the shipped constants file, which is put back afterwards.
            if (File.Exists(_constants)) { File.Copy(_constants, _shipped, true); }
            DashboardDS constants = new DashboardDS();
            DashboardDS.SpecTypeIdRow length = constants.SpecTypeId.NewSpecTypeIdRow();
            length.TypeId = Length; length.DisplayName = "Length"; length.TypeCatalogString = "LENGTH";
            constants.SpecTypeId.AddSpecTypeIdRow(length);
            DashboardDS.SpecTypeIdRow text = constants.SpecTypeId.NewSpecTypeIdRow();
            text.TypeId = "autodesk.spec:spec.string-2.0.0"; text.DisplayName = "Text"; text.TypeCatalogString = "OTHER";
            constants.SpecTypeId.AddSpecTypeIdRow(text);
            DashboardDS.UnitTypeIdRow mm = constants.UnitTypeId.NewUnitTypeIdRow();
            mm.TypeId = Millimeters; mm.TypeCatalogString = "MILLIMETERS";
            constants.UnitTypeId.AddUnitTypeIdRow(mm);
            constants.SymbolTypeId.AddSymbolTypeIdRow("autodesk.unit.symbol:mm-1.0.1", "mm", false);
            constants.SpecTypeIdUnitTypeId.AddSpecTypeIdUnitTypeIdRow(Length, Millimeters);
            constants.UnitTypeIdSymbolTypeId.AddUnitTypeIdSymbolTypeIdRow("autodesk.unit.symbol:mm-1.0.1", Millimeters);
            constants.WriteXml(_constants);
        }

        public void Dispose()
        {
            File.Delete(_constants);
            if (File.Exists(_shipped)) { File.Move(_shipped, _constants); }
            Directory.Delete(_dir, true);
        }

        private string WriteCatalog(params string[] lines)
        {
            string catalog = Path.Combine(_dir, "Door_rfp.csv");
            File.WriteAllLines(catalog, lines);
            return catalog;
        }

        private static TypeCatalogReadingOptions Options() =>
            new TypeCatalogReadingOptions { OverrideLoadingForRevitVersion = 2022, AutoIncrementDuplicateTypeNames = true };

        private static TypeCatalogDALFunctions Functions() => new TypeCatalogDALFunctions(Key, null, new RevitApplication("2022"));

        [Fact]
        public void ACatalogMadeByHandIsReadAndWrittenBack()
        {
            WriteCatalog(",Width|LENGTH|MILLIMETERS,Finish|OTHER|", "Single,900,Oak", "Double,1800,Pine");
            TypeCatalogDALFunctions functions = Functions();

            TypeCatalogDS data = functions.LoadTypeCatalogData(_family, Options());

            Assert.Empty(data.TypeCatalogError);
            Assert.Equal(new[] { "Single", "Double" }, data.FamilyType.Select(t => t.TypeName));
            TypeCatalogDS.ParameterDefinitionRow width = data.ParameterDefinition.Single(p => p.Name == "Width");
            Assert.Equal(Length, width.SpecTypeIdVersionless);
            Assert.Equal(Millimeters, width.UnitTypeIdVersionless);
            Assert.Equal("mm", width.SymbolTypeIdSymbol);
            Assert.Equal(1800d, data.ParameterValue.Single(v => v.FamilyTypeRow.TypeName == "Double" && v.ParameterDefinitionRow == width).AsDouble);

            string saved = Path.Combine(_dir, "saved.csv");
            functions.SaveTypeCatalogData(data, saved, 2022);
            Assert.Equal(new[] { ",Width|LENGTH|MILLIMETERS,Finish|OTHER|", "Single,900,Oak", "Double,1800,Pine" }, File.ReadAllLines(saved));
        }

        [Fact]
        public void UnknownSpecsAreFatalNoneIsAcceptedAndRepeatedTypesAreRenumbered()
        {
            WriteCatalog(",Width|WIDTHISH|,Note|NONE|", "Single,1,a", "Single,2,b");

            TypeCatalogDS data = Functions().LoadTypeCatalogData(_family, Options());

            TypeCatalogDS.TypeCatalogErrorRow fatal = data.TypeCatalogError.Single(e => e.ErrorLevel == (int)TypeCatalogErrorType.IsFatalError);
            Assert.Contains("'Width|WIDTHISH|'", fatal.Message);
            Assert.True(data.ParameterDefinition.Single(p => p.Name == "Width").ErrorsExist);
            Assert.False(data.ParameterDefinition.Single(p => p.Name == "Note").ErrorsExist);
            Assert.Equal(new[] { "Single", "Single-1" }, data.FamilyType.Select(t => t.TypeName));
            Assert.Contains(data.TypeCatalogError, e => e.ErrorLevel == (int)TypeCatalogErrorType.IsNonFatal && e.FamilyTypeRow.TypeName == "Single-1");
        }

        [Fact]
        public void EachFurtherRepeatGetsItsOwnNumberOrFlagsTheFirstAndSpecFreeColumnsConvert()
        {
            WriteCatalog(",Note|NONE|", "Single,a", "Single,b", "Single,c");
            TypeCatalogDALFunctions functions = Functions();

            TypeCatalogDS data = functions.LoadTypeCatalogData(_family, Options());
            Assert.Equal(new[] { "Single", "Single-1", "Single-2" }, data.FamilyType.Select(t => t.TypeName));
            Assert.Equal(2021, functions.ConvertToRevitVersion(data, 2021, null).FamilyFile[0].LoadedForRevitVersion);

            TypeCatalogDS flagged = functions.LoadTypeCatalogData(_family, new TypeCatalogReadingOptions { OverrideLoadingForRevitVersion = 2022 });
            Assert.True(flagged.FamilyType.Single().ErrorsExist);
        }

        [Fact]
        public void AMissingCatalogIsReportedAndOtherKeysAreRefused()
        {
            TypeCatalogDS data = Functions().LoadTypeCatalogData(_family, Options());
            Assert.Contains("Door_rfp.csv", data.TypeCatalogError.Single().Message);

            Assert.Throws<Exception>(() => new TypeCatalogDALFunctions("other", null, new RevitApplication("2022")));
        }
    }
}
