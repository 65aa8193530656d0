using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.CorridorMapper;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.CorridorMapper
{
    /// <summary>
    /// The four commands started through the host example, which end at the licence refusal; then the
    /// mapping, surface and renaming work behind it on a stand-in corridor (two lanes targeting the
    /// edges of pavement on layer EOP, a daylight targeting a surface on layer DITCH).
    /// </summary>
    [Collection("Acad")]
    public class CorridorMapperTests
    {
        private const string Drawing = "../CorridorMapper/corridor.json";

        private static T Get<T>(AcadSession s, long handle) where T : DBObject =>
            (T)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        private static Dictionary<string, long[]> TargetsBySubassembly(AcadSession s) =>
            Get<Corridor>(s, 30).GetTargets().ToDictionary(t => t.SubassemblyName, t => t.TargetIds.Select(id => id.Handle.Value).ToArray());

        private static TargetData Target(string subassembly, string type, string layer, bool renameSubassembly = false, bool renameLayer = false) =>
            new TargetData { AssemblyGroupName = "Road Group", SubassemblyName = subassembly, TargetType = type, DisplayName = "Target", LayerName = layer, RenameSubassembly = renameSubassembly, RenameLayer = renameLayer };

        private static MappingData Mapping(params TargetData[] targets) =>
            new MappingData { FileName = "Main Street", Title = MapperStatics.none, Notes = MapperStatics.none, IsDefault = true, Targets = targets.ToList() };

        [Theory]
        [InlineData("CMAP_SETUP")]
        [InlineData("CMAP_AUTO")]
        [InlineData("CMAP_LFS")]
        [InlineData("CMAP_RENAME")]
        public void HostRunsEachCommand_WhichStopsAtTheLicenceRefusal(string command)
        {
            var (text, saved) = AcadHostRun.Run("110_CorridorMapper/bin/Debug/TELBEZO.CIM.CorridorMapper.dll", command, "CorridorMapper/corridor.json",
                "dialog: OK", "dialog: OK", "dialog: OK");

            Assert.Contains("Command: " + command, text);
            Assert.Contains("The serial number for product 110 is not valid.", text);
            Assert.DoesNotContain("Unhandled exception", text);
            Assert.Contains("\"TargetIds\": []", saved);
        }

        [Fact]
        public void ApplyMapping_TargetsTheMappedLayersObjectsOnEachSubassemblysSide_RenamesAndSavesTheMapping()
        {
            using (var s = new AcadSession(Drawing))
            {
                Commands.ApplyMapping(Mapping(
                    Target("Lane Left", MapperStatics.targetTypeWidthOffset, "EOP", renameSubassembly: true),
                    Target("Lane Right", MapperStatics.targetTypeWidthOffset, "EOP"),
                    Target("Daylight", MapperStatics.targetTypeSurface, "DITCH", renameLayer: true)), true);

                // The lanes take the edge on their own side; the daylight takes the surface, not the corridor's own.
                var targets = TargetsBySubassembly(s);
                Assert.Equal(new long[] { 40 }, targets["EOP"]);
                Assert.Equal(new long[] { 41 }, targets["Lane Right"]);
                Assert.Equal(new long[] { 50 }, targets["Daylight"]);
                Assert.Equal("Daylight", Get<TinSurface>(s, 50).Layer);

                MappingData saved = Commands.LoadMapping(Commands.GetCorridorId("Main Street"));
                Assert.Equal(new[] { "EOP|EOP", "Lane Right|EOP", "Daylight|Daylight" }, saved.Targets.Select(t => t.SubassemblyName + "|" + t.LayerName));
                Commands.CountTargetsByType(saved, out int surface, out int widthOffset, out int slopeElevation);
                Assert.Equal(new[] { 1, 2, 0 }, new[] { surface, widthOffset, slopeElevation });
            }
        }

        [Fact]
        public void CountTargets_OnTheSameSide_CountsEveryCandidateOfATargetTheRegionLacks()
        {
            using (new AcadSession(Drawing))
            {
                // Lane Left has a width target only, so its slope target has no side to keep.
                Commands.CountTargetsByType(Mapping(Target("Lane Left", MapperStatics.targetTypeSlopeElevation, "EOP")), out _, out _, out int slopeElevation);
                Assert.Equal(2, slopeElevation);
            }
        }

        [Fact]
        public void LoadMapping_DropsSubassembliesNotInTheCorridor_AndLayersNoLongerInTheDrawingBecomeNone()
        {
            using (var s = new AcadSession(Drawing))
            {
                Commands.ApplyMapping(Mapping(
                    Target("Lane Left", MapperStatics.targetTypeWidthOffset, "EOP"),
                    Target("Shoulder", MapperStatics.targetTypeWidthOffset, "EOP"),
                    Target("Daylight", MapperStatics.targetTypeSurface, "GONE")), false);

                MappingData saved = Commands.LoadMapping(Commands.GetCorridorId("Main Street"));

                Assert.Equal(new[] { "Lane Left|EOP", "Daylight|" + MapperStatics.none }, saved.Targets.Select(t => t.SubassemblyName + "|" + t.LayerName));
                Assert.Empty(TargetsBySubassembly(s)["Daylight"]);
            }
        }

        [Fact]
        public void PickedAssembly_GivesTheCorridorLayersOfItsSubassemblies_AndSurfacesAreBuiltFromTheLinework()
        {
            using (var s = new AcadSession(Drawing, "20"))
            {
                List<ObjectId> subassemblies = new Commands().SelectAssembliesAndSubassemblies();
                Assert.Equal(new long[] { 21, 22, 23 }, subassemblies.Select(id => id.Handle.Value));
                Commands.ApplyMapping(Mapping(
                    Target("Lane Left", MapperStatics.targetTypeWidthOffset, "EOP"),
                    Target("Daylight", MapperStatics.targetTypeSurface, "DITCH")), true);

                Assert.Equal(3, Commands.CountValidSubassemblies(subassemblies));
                Assert.Equal(new[] { "EOP", "DITCH" }, Commands.GetCorridorLayers(subassemblies));

                Assert.False(Commands.BuildSurfaces(new List<string> { "EG-EOP" }));
                Assert.True(Commands.BuildSurfaces(new List<string> { "EOP" }));
                var surface = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds()
                    .Select(id => (TinSurface)id.GetObject(OpenMode.ForRead)).Single(t => t.Name == "EOP");
                Assert.Equal("EOP", surface.Layer);
                Assert.Equal(4, surface.Points.Count);
            }
        }

        [Fact]
        public void SelectedFeatureLines_AreRenamedToTheChosenMapperLayer_PickFirstOneByOne()
        {
            using (var s = new AcadSession(Drawing, "61 60 40", "pickfirst: 61 40"))
            {
                // Only the layers the drawing's "Corridor Mapper" filter lets through are offered.
                Assert.Equal(new[] { "DITCH", "EOP" }, Commands.GetLayerNames().OrderBy(n => n));

                List<ObjectId> picked = Commands.GetSortedFeatureLines(true);
                Assert.Equal(new long[] { 61 }, picked.Select(id => id.Handle.Value));
                Commands.RenameFeatureLine("DITCH", picked[0]);

                List<ObjectId> selected = Commands.GetSortedFeatureLines(false);
                Assert.Equal(new long[] { 60, 61 }, selected.Select(id => id.Handle.Value));
                Commands.RenameFeatureLines(selected, "EOP");
                Assert.Equal("EOP", Get<FeatureLine>(s, 60).Name);
                Assert.Equal("EOP", Get<FeatureLine>(s, 61).Name);
            }
        }

        /// <summary>The setup and mapping windows and the rename wizard ask the licence libraries again; they are refused too.</summary>
        [Fact]
        public void WindowsLicenceChecks_AreRefused()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK", "dialog: OK", "dialog: OK"))
            {
                // The add-in reads its product data beside itself (another add-in built here brings its own).
                string dir = System.AppDomain.CurrentDomain.BaseDirectory;
                System.IO.File.Copy(System.IO.Path.Combine(dir, "../../../../110_CorridorMapper/ProductData.pdd"), System.IO.Path.Combine(dir, "ProductData.pdd"), true);
                TELBEZO.RET.AppLicensing.LicenseManager licenseManager = null;
                bool isLicensed = true;

                Common.IsCivil3dLicensed(ref licenseManager, ref isLicensed);

                Assert.False(isLicensed);
                Assert.Null(licenseManager);
                Assert.Contains(s.Dialogs, d => d.Contains("The serial number for product 110 is not valid."));
                Assert.Equal("CorridorMapper: a valid license could not be obtained.",
                    Assert.ThrowsAny<System.Exception>(() => new TELBEZO.CIM.CorridorMapper.Forms.MapperRenameWizard()).Message);
            }
        }
    }
}
