using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.EarthworkProcessor;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Tests.Acad;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using Xunit;
using Handler = TELBEZO.Tests.Acad.ShownExceptions;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using EP = TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;

namespace TELBEZO.Tests.EarthworkProcessor
{
    /// <summary>
    /// The two commands started through the host example, which end where Mono can't load their windows; the
    /// checks they start with; then the work behind the windows on a stand-in drawing (EG at 100 and FG at 102 over
    /// 0..100, a closed polyline region 20..40 on layer PAD).
    /// </summary>
    [Collection("Acad")]
    public class EarthworkProcessorTests
    {
        private const string Drawing = "../EarthworkProcessor/earthwork.json";

        /// <summary>
        /// Opens the drawing and gives the commands their add-in as Initialize does. AddInEnvironment's constructor (a release
        /// build) reads the product data, whose key check refuses the add-in's key, so the environment is left unmade and
        /// given its user settings folder; the user settings start from their defaults (Mono can't write them: they
        /// name a WPF column type).
        /// </summary>
        private static AcadSession Open(Handler handler, params string[] script)
        {
            var session = new AcadSession(Drawing, script);
            var env = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            void Field(string name, object value) => typeof(AddInEnvironment).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(env, value);
            Field("userDataFolder", Path.GetTempPath());
            Field("applicationDisplayName", "EarthworkProcessor");
            Field("toolId", new Guid("{22E03EEB-7CE5-44FB-8E86-D1655F027F9C}"));
            typeof(Commands).GetMethod("SetAddIn", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new CivilAddIn(env, new CivilEnvironment(AcadApp.Version), handler, null) });
            typeof(UserSettings).GetField("current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new UserSettings());
            Db.Insunits = 2; // The drawing is in feet (the stand-in's files don't keep INSUNITS).
            EP.HandleUnits();
            return session;
        }

        private static object Call(string name, params object[] args)
        {
            var method = typeof(EP).GetMethods(BindingFlags.NonPublic | BindingFlags.Static)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length &&
                             m.GetParameters().Zip(args, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(ok => ok));
            try { return method.Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static Database Db => EP.CurrentAcDocument.Database;

        private static ObjectId Id(long handle) => Db.GetObjectId(false, new Handle(handle), 0);

        /// <summary>The pad region as the processor reads it, with its results as processing leaves them.</summary>
        private static Region Pad(string cut, string fill, bool label = false)
        {
            using (var t = Db.TransactionManager.StartTransaction())
            {
                var region = Region.Create(t, Id(20));
                region.DisplayName = "Pad";
                region.Cut = cut;
                region.Fill = fill;
                region.Net = double.TryParse(cut, out double c) && double.TryParse(fill, out double f) ? (f - c).ToString() : "---";
                region.StrippingVolume = "0";
                region.IncludeLabel = label;
                return region;
            }
        }

        private static EarthworkSetWrapper Set(string id, params Region[] regions) => new EarthworkSetWrapper(new EarthworkSet
        {
            Id = id,
            Name = "Site " + id,
            ProposedSurface = new LookupItem { Handle = new Handle(11), DisplayValue = "FG" },
            ExistingSurface = new LookupItem { Handle = new Handle(10), DisplayValue = "EG" },
            Regions = regions.ToList()
        });

        private static string Column(int id) => global::TELBEZO.CIM.EarthworkProcessor.StringResources.Get(id);

        [Theory]
        [InlineData("EARTHPROC")]
        [InlineData("REGIONOFFSET")]
        public void HostRunsEachCommand_WhichStopsWhereMonoCantLoadItsWindow(string command)
        {
            var (text, saved) = AcadHostRun.Run("117_TELBEZOCIMEarthworkProcessor/bin/Debug/TELBEZO.CIM.EarthworkProcessor.dll", command,
                "EarthworkProcessor/earthwork.json", "dialog: OK");

            Assert.Contains("Exception in TELBEZO.CIM.EarthworkProcessor.Commands.Initialize: The authorization key is invalid.", text);
            Assert.Contains("Command: " + command, text);
            Assert.Contains("Could not load file or assembly 'PresentationFramework", text);
            Assert.Contains("\"Name\": \"FG\"", saved);
        }

        /// <summary>The commands' sign-in check and the view models' licence check refuse.</summary>
        [Fact]
        public void SignInAndLicenceChecks_Refuse()
        {
            var handler = new Handler();
            using (Open(handler))
            {
                var preExecution = typeof(Commands).GetMethod("PreExecution", BindingFlags.NonPublic | BindingFlags.Instance);
                var refused = Assert.Throws<TargetInvocationException>(() => preExecution.Invoke(new Commands(), null));
                Assert.Equal("Powered by TELBEZO.", refused.InnerException.Message);

                // The windows' view models ask the licence library through Wpf.Shared's base, which Mono can't load
                // (it holds a WPF field); 008's base asks it through Common and refuses the same way.
                Assert.Equal("License not found", Assert.Throws<Exception>(() => new LicenseControlledViewModelBase()).Message);
                Assert.Contains(handler.Shown, s => s.StartsWith("acquiring a license: The authorization key is not valid."));
            }
        }

        /// <summary>
        /// Volumes take the drawing's unit: the factor from its volume unit and length unit, the sign style from its
        /// volume sign; a field set to the drawing's setting follows it.
        /// </summary>
        [Fact]
        public void Units_FactorAndSignFollowTheDrawing_AndFieldsShowTheirSign()
        {
            using (Open(new Handler()))
            {
                Assert.Equal(1 / 27.0, EP.UnitFactor, 12);
                Assert.Equal(Sign.SignNegative, EP.SignStatus);

                var ambient = CivilApplication.ActiveDocument.Settings.DrawingSettings.AmbientSettings;
                Db.Insunits = 6; // meters
                ambient.Volume.Unit.Value = VolumeUnitType.CubicYard;
                ambient.Volume.Sign.Value = SignType.BracketNegative;
                EP.HandleUnits();
                Assert.Equal(1.308, EP.UnitFactor);
                Assert.Equal(Sign.BracketNegative, EP.SignStatus);

                ambient.Volume.Unit.Value = VolumeUnitType.CubicMeter;
                ambient.Volume.Sign.Value = SignType.SignNever;
                EP.HandleUnits();
                Assert.Equal(1.0, EP.UnitFactor);
                Assert.Equal(Sign.SuffixCutFill, EP.SignStatus);

                string Signed(Sign sign, string value) => (string)Call("FormatSign", new NumericFieldFormattings { Sign = sign.ToString() }, value);
                Assert.Equal("12 Fill", Signed(Sign.UseDrawingSetting, "-12"));
                Assert.Equal("12 Cut", Signed(Sign.SuffixCutFill, "12"));
                Assert.Equal("(12)", Signed(Sign.BracketNegative, "-12"));
                Assert.Equal("12", Signed(Sign.BracketNegative, "12"));
                Assert.Equal(" 12", Signed(Sign.SignAlways, "12"));
                Assert.Equal("-12", (string)Call("FormatSign", new NumericFieldFormattings(), "-12"));
            }
        }

        /// <summary>A set's cut, fill and net are its regions' sums; pending while a region or the set waits for a run.</summary>
        [Fact]
        public void SetTotals_SumTheRegions_OrWaitForARun()
        {
            using (Open(new Handler()))
            {
                var set = Set("A", Pad("10.5", "4"), Pad("4.5", "20"));
                Assert.Equal(new[] { "15", "24", "9" }, new[] { set.Cut, set.Fill, set.Net });
                Assert.Equal("9", set.Model.Net);
                Assert.Equal(15, set.TotalCut);

                Assert.Equal("---", Set("B", Pad("10", "4"), Pad("---", "---")).Cut);
                Assert.Equal("", Set("C").Cut);

                set.ForceUpdateESCutFillNet = true;
                Assert.Equal("---", set.Fill);
            }
        }

        /// <summary>
        /// The surfaces a run records for a set are found again by the set's id, not another's; input surfaces that
        /// meet in plan overlap, and a surface without points has no data.
        /// </summary>
        [Fact]
        public void LinkedSurfaces_AreFoundBySet_AndInputsAreChecked()
        {
            using (Open(new Handler()))
            {
                ObjectId volumeId = TinVolumeSurface.Create("Site A EARTHWORK", Id(10), Id(11), Id(6));
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var volume = (TinVolumeSurface)t.GetObject(volumeId, OpenMode.ForWrite);
                    volume.Rebuild();
                    Call("AddTINProperties", volumeId, Call("GetVolumeSurfaceProperties", volume, "A", CommandNames.EARTHWORK_VOL_VOLUME_SURFACE));
                    t.Commit();
                }

                var linked = (Dictionary<string, ObjectId>)Call("GetLinkedSurfaces", "A");
                Assert.Equal(new[] { CommandNames.EARTHWORK_VOL_VOLUME_SURFACE }, linked.Keys);
                Assert.Equal(volumeId, linked[CommandNames.EARTHWORK_VOL_VOLUME_SURFACE]);
                Assert.Empty((Dictionary<string, ObjectId>)Call("GetLinkedSurfaces", "B"));

                ObjectId empty = TinSurface.Create("Empty", Id(6));
                Assert.True((bool)Call("IsSurfaceHasData", Db, Id(10)));
                Assert.False((bool)Call("IsSurfaceHasData", Db, empty));
                Assert.True((bool)Call("IsSurfacesOverlapping", Id(10), Id(11), Db));
            }
        }

        /// <summary>A layer filter's wildcards pick the outlines on the layers they match: the pad's layer PAD by "PA*" and "P?D".</summary>
        [Fact]
        public void LayerFilter_Wildcards_PickTheOutlinesOnMatchingLayers()
        {
            using (Open(new Handler()))
            using (var t = Db.TransactionManager.StartTransaction())
            {
                ObjectId[] Picked(string layers) => EP.FetchEntities(Db, t, new FilterSettings { Layer = { Include = layers } });
                Assert.Contains(Id(20), Picked("PA*"));
                Assert.Contains(Id(20), Picked("P?D"));
                Assert.DoesNotContain(Id(20), Picked("X*"));
            }
        }

        /// <summary>A region whose outline is gone from the drawing is dropped from its set when the set is read, and the set is marked for a rerun.</summary>
        [Fact]
        public void SetRead_RegionGoneFromTheDrawing_IsDropped_AndTheSetRerun()
        {
            using (Open(new Handler()))
            {
                var gone = Pad("5", "5");
                gone.Handle = new Handle(999);
                var set = Set("A", Pad("10", "4"), gone).Model;

                EP.SetSurfaces(set, out bool modified, false, true, false);

                Assert.Equal(new[] { new Handle(20) }, set.Regions.Select(r => r.Handle));
                Assert.True(modified);
            }
        }

        private static void Authenticated(bool value) =>
            typeof(Authenticator).GetField("_authenticated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        private static List<MText> Labels()
        {
            using (var t = Db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)t.GetObject(Db.CurrentSpaceId, OpenMode.ForRead);
                return space.Cast<ObjectId>().Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<MText>().ToList();
            }
        }

        /// <summary>
        /// A region's label shows its checked fields, name first, at the outline's centre on the labels' layer; a later
        /// run updates it in place, and turning labels off erases it.
        /// </summary>
        [Fact]
        public void Labels_AreMadeAtTheRegion_UpdatedInPlace_AndErasedWhenTurnedOff()
        {
            using (Open(new Handler()))
            {
                var labelColumns = UserSettings.Current.EarthworkProcessorSettings.LabelSettings.DataColumns;
                foreach (var c in labelColumns) c.IsDisplayed = c.Name == Column(1546) || c.Name == Column(1792);
                var set = Set("A", Pad("10", "4", label: true));

                // The shared library places labels only for a product that passed its sign-in check (which this one's
                // start refuses, above); the test begins behind it.
                Authenticated(true);
                try
                {
                    EP.CalculateLabels(set, false);
                }
                finally
                {
                    Authenticated(false);
                }

                var label = Assert.Single(Labels());
                Assert.Equal(Column(1546) + Constants.LabelFieldSeparator + "Pad" + Environment.NewLine +
                             Column(1792) + Constants.LabelFieldSeparator + "2152" + Column(2256) + Environment.NewLine, label.Contents);
                Assert.Equal(new Point3d(30, 30, 0), label.Location);
                Assert.Equal("NAVD-LABELS", label.Layer);

                labelColumns.Single(c => c.Name == Column(1546)).IsDisplayed = false;
                EP.CalculateLabels(set, false);
                Assert.Equal(label.Handle, Assert.Single(Labels()).Handle);
                Assert.DoesNotContain("Pad", Labels()[0].Contents);

                var unlabelled = Set("A", Pad("10", "4"));
                EP.CalculateLabels(unlabelled, false);
                Assert.Empty(Labels());
            }
        }

        private static (ExcelOrTableExportSettings Settings, List<DataColumn> Columns) Export()
        {
            var settings = UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings;
            foreach (var c in settings.DataColumns) c.IsDisplayed = c.Name == Column(1534) || c.Name == Column(1546) || c.Name == Column(1814);
            return (settings, settings.DataColumns.Where(c => c.Included).OrderBy(c => c.Order).ToList());
        }

        /// <summary>
        /// The table has the title across its first row, headers with units, a row for each set and each region, a
        /// blank row after each set, and the totals row; net volumes carry the field's sign style.
        /// </summary>
        [Fact]
        public void Table_HoldsTitleHeadersSetsRegionsAndTotals()
        {
            var handler = new Handler();
            using (Open(handler))
            {
                Export();
                Call("InsertEarthworkTable", new Point3d(200, 0, 0), new List<EarthworkSetWrapper> { Set("A", Pad("100", "4")), Set("B", Pad("1", "50")) });

                Assert.Empty(handler.Shown);
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)t.GetObject(Db.CurrentSpaceId, OpenMode.ForRead);
                    var table = space.Cast<ObjectId>().Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<Table>().Single();
                    string Cell(int r, int c) => table.Cells[r, c].Value?.ToString();

                    Assert.Equal(9 * 3, table.Cells.Cast<CellReference>().Count());
                    Assert.Equal("Earthwork Summary", Cell(0, 0));
                    // Units are looked up by header text among the fields' property names, which the column names aren't.
                    Assert.Equal(new[] { Column(1534), Column(1546), Column(1814) }, Enumerable.Range(0, 3).Select(c => Cell(1, c)));
                    Assert.Equal(new[] { "Site A", null, "2152 Fill" }, Enumerable.Range(0, 3).Select(c => Cell(2, c)));
                    Assert.Equal(new[] { null, "Pad", "2152 Fill" }, Enumerable.Range(0, 3).Select(c => Cell(3, c)));
                    Assert.Equal(new[] { "Site B", null, "2152 Cut" }, Enumerable.Range(0, 3).Select(c => Cell(5, c)));
                    Assert.Null(Cell(7, 0));
                    Assert.Equal("Total", Cell(8, 0));
                    Assert.Equal("Total Volume: -2152 CY", Cell(8, 2));
                    Assert.Equal(new Point3d(200, 0, 0), table.Position);
                }
            }
        }

        /// <summary>The workbook holds the same rows as the table; its size is counted before it is filled.</summary>
        [Fact]
        public void Workbook_HoldsTitleHeadersSetsAndRegions_AndIsSaved()
        {
            using (Open(new Handler()))
            {
                var (settings, columns) = Export();
                var sets = new List<EarthworkSetWrapper> { Set("A", Pad("100", "4"), Pad("2", "50")) };
                var args = new object[] { sets, settings, columns, 0, 0 };
                typeof(EP).GetMethod("GetRowsAndColumnsInExcelExport", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
                Assert.Equal(new object[] { 7, 3 }, args.Skip(3));

                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                try
                {
                    var book = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Add();
                    Call("PopulateWorksheetWithEarthworkData", sets, book.Worksheets[0], settings, columns, 7, 3);
                    book.SaveAs(file, SpreadsheetGear.FileFormat.OpenXMLWorkbook);

                    var sheet = SpreadsheetGear.Factory.GetWorkbook(file).Worksheets[0];
                    string Cell(int r, int c) => sheet.Cells[r, c].Value?.ToString();
                    Assert.Equal("Earthwork Summary", Cell(0, 0));
                    Assert.Equal(Column(1814) + Strings._cu__yd, Cell(1, 2));
                    Assert.Equal(new[] { "Site A", null, "-2152" }, Enumerable.Range(0, 3).Select(c => Cell(2, c)));
                    Assert.Equal(new[] { null, "Pad", "2152" }, Enumerable.Range(0, 3).Select(c => Cell(4, c)));
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Regions are offset to the chosen side by the offset command; with delete-existing the outline is replaced,
        /// and the system variable it sets for the run is restored.
        /// </summary>
        [Fact]
        public void RegionOffset_OffsetsToTheChosenSide_AndReplacesTheOutlineWhenAsked()
        {
            using (Open(new Handler()))
            {
                AcadApp.SetSystemVariable(3918.ToString(), (short)0);
                var offsets = EP.OffsetRegions(new List<Region> { Pad("", "") }, new RegionCreationSettings { Offset = 5, Direction = "Outward", DeleteExisting = true });

                Assert.Single(offsets);
                Assert.True(Id(20).IsErased);
                Assert.Equal((short)0, AcadApp.GetSystemVariable("3918"));
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var space = (BlockTableRecord)t.GetObject(Db.CurrentSpaceId, OpenMode.ForRead);
                    var outline = space.Cast<ObjectId>().Where(id => !id.IsErased).Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<Polyline>().Single();
                    Assert.Equal(new Extents3d(new Point3d(15, 15, 0.5), new Point3d(45, 45, 0.5)), outline.GeometricExtents);
                }
            }
        }
    }
}
