using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Tests.Acad;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using Xunit;
using Handler = TELBEZO.Tests.Acad.ShownExceptions;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.Tests.AutoGrader
{
    /// <summary>
    /// AUTOGRADER started through the host example, which ends where Mono can't load its window; the checks it starts
    /// with; then grading by the engine behind them, on a stand-in drawing: a curb feature line rising from 100 to 102
    /// along X over 0..100, EG flat at 90, FG empty.
    /// </summary>
    [Collection("Acad")]
    public class AutoGraderTests
    {
        private const string Drawing = "../AutoGrader/grading.json";

        /// <summary>
        /// Opens the drawing and gives the command its add-in and storage bag as Initialize would: the tree's tool id is
        /// empty, which AddInEnvironment refuses, so the environment is left unmade with a tool id of its own.
        /// </summary>
        internal static AcadSession Open(Handler handler)
        {
            var session = new AcadSession(Drawing);
            var env = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            void Field(string name, object value) => typeof(AddInEnvironment).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(env, value);
            Field("userDataFolder", Path.GetTempPath());
            Field("applicationDisplayName", "Auto Grader");
            Field("toolId", new Guid("{0E2F6C6B-7F0C-4F3E-9C1A-2B1D4E5F6A7B}"));
            typeof(Commands).GetProperty("CivilAddIn", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new CivilAddIn(env, new CivilEnvironment(AcadApp.Version), handler, null));
            typeof(Commands).Assembly.GetType("TELBEZO.CIM.AutoGrader.AutoGrader").GetField("AGAutoCadStorageBag", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, TELBEZO.AutoCAD.Storage.Common.GetStorageBag("AutoGrader"));
            return session;
        }

        private static object Invoke(MethodInfo method, object target, params object[] args)
        {
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>Runs the family's parallel grading into FG, as many times as asked, behind the sign-in check.</summary>
        private static void RunParallel(GradingFamilyWrapper family, int runs = 1)
        {
            var fg = new SurfaceManagementSettingsWrapper(new SurfaceManagementSettings
            {
                SurfaceName = "FG", SurfaceHandle = new Handle(11), SelectedBoundaryMethod = SurfaceBoundaryCreationEnum.DontCreate, LayerName = "0"
            });

            // Tests begin behind the sign-in check: the shared library's geometry helpers serve only a product
            // that passed it.
            var authenticated = typeof(Authenticator).GetField("_authenticated", BindingFlags.NonPublic | BindingFlags.Static);
            authenticated.SetValue(null, true);
            try
            {
                for (int i = 0; i < runs; i++)
                    Invoke(typeof(Commands).Assembly.GetType("TELBEZO.CIM.AutoGrader.AutoGrader").GetMethod("RunParallelCommand"), null, family, fg);
            }
            finally
            {
                authenticated.SetValue(null, false);
            }
        }

        private static Database Db => AcadApp.DocumentManager.MdiActiveDocument.Database;

        private static MethodInfo Engine(string name) =>
            typeof(Commands).Assembly.GetType("TELBEZO.CIM.AutoGrader.AutoGrader").GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

        private static GradingFamilyWrapper Family(GradingTypeEnum type, params ChildFeatureLine[] children) =>
            new GradingFamilyWrapper(new GradingFamily
            {
                FamilyName = "Curb",
                FamilyGuid = Guid.NewGuid(),
                GradingType = type,
                SelectedStationingOption = StationingSelectionEnum.Full,
                SelectedSurface = new Handle(11),
                ParentFeatureLines = new ObservableCollection<Handle> { new Handle(20) },
                ChildFeatureLines = new ObservableCollection<ChildFeatureLine>(children)
            });

        /// <summary>Gives a surface of the drawing new corner points (it is triangulated from them).</summary>
        private static void Reshape(long surface, params Point3d[] corners)
        {
            using (var t = Db.TransactionManager.StartTransaction())
            {
                ((TinSurface)t.GetObject(Db.GetObjectId(false, new Handle(surface), 0), OpenMode.ForWrite)).Points = corners.ToList();
                t.Commit();
            }
        }

        /// <summary>
        /// A slope-to-surface daylight from a level toe line over a surface that covers only part of it: the points over
        /// the surface are graded, those beyond it are left out.
        /// </summary>
        [Fact]
        public void SlopeToSurfaceDaylight_LeavesOutPointsBeyondTheSurface()
        {
            using (Open(new Handler()))
            {
                Reshape(10, new Point3d(-50, -50, 90), new Point3d(60, -50, 90), new Point3d(60, 50, 90), new Point3d(-50, 50, 90));
                var toe = Child("Toe", "Parent", MethodSelectionEnum.DistanceToElevation, ChildSideSelectionEnum.Left);
                toe.Distance = 5;
                toe.Elevation = 95;
                var daylight = Child("Daylight", "Toe", MethodSelectionEnum.SlopeToSurface, ChildSideSelectionEnum.Left);
                daylight.Slope = -50;
                daylight.SelectedSurface = new Handle(10);
                RunParallel(Family(GradingTypeEnum.Parallel, toe, daylight));

                var lines = FeatureLines();
                Assert.Equal(3, lines.Count);
                Assert.Equal(0, lines[2][0].X, 9);
                Assert.All(lines[2], p => { Assert.InRange(p.X, 0, 60); Assert.Equal(90, p.Z, 9); });
            }
        }

        /// <summary>
        /// Perpendicular grading from a station on the curb: a target feature line is found from an anchor that is not
        /// at elevation zero, and a distance-to-surface point takes the height of a sloped surface under itself, for new
        /// and for existing child lines.
        /// </summary>
        [Fact]
        public void PerpendicularPoints_FindTheirTargetAndSurfaceFromARaisedAnchor()
        {
            using (Open(new Handler()))
            {
                // z = 90 + x/10 + y/10
                Reshape(10, new Point3d(-50, -50, 80), new Point3d(150, -50, 100), new Point3d(150, 50, 110), new Point3d(-50, 50, 90));
                var target = Child("Target", "Parent", MethodSelectionEnum.TargetFeatureLines, ChildSideSelectionEnum.Left);
                target.TargetLines = new ObservableCollection<Handle> { new Handle(20) };
                var toSurface = Child("Ground", "Parent", MethodSelectionEnum.DistanceToSurface, ChildSideSelectionEnum.Left);
                toSurface.Distance = 20;
                toSurface.SelectedSurface = new Handle(10);
                var family = Family(GradingTypeEnum.Perpendicular, target, toSurface);

                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var args = new object[] { t, new Point3d(50, -10, 95), Vector3d.YAxis, family.ChildFeatureLines[0], ObjectId.Null };
                    Assert.Equal(new Point3d(50, 0, 101), (Point3d)Invoke(Engine("CreatePerpendicularTargetFeatureLinePoint"), null, args));

                    var created = (Point3d)Invoke(Engine("CreatePerpendicularDistanceToSurfacePoint"), null, t, new Point3d(50, 0, 101), Vector3d.YAxis, family.ChildFeatureLines[1]);
                    Assert.Equal(50, created.X, 9);
                    Assert.Equal(20, created.Y, 9);
                    Assert.Equal(97, created.Z, 9);

                    var curb = (FeatureLine)t.GetObject(Db.GetObjectId(false, new Handle(20), 0), OpenMode.ForRead);
                    var existing = (Point3d)Invoke(Engine("FindExistingDistanceToSurfacePoint"), null, t, new Point3d(0, 0, 100), curb, family.ChildFeatureLines[1], curb.GetDistAtPoint(new Point3d(50, 0, 101)));
                    Assert.Equal(50, existing.X, 9);
                    Assert.Equal(95, existing.Z, 9);
                }
            }
        }

        /// <summary>The lines that meet the curb, for drainage stations: the curb's own working copy is not one of them.</summary>
        [Fact]
        public void LinesMeetingTheCurb_LeaveOutItsOwnWorkingCopy()
        {
            using (Open(new Handler()))
            {
                var found = (System.Collections.IList)Invoke(Engine("FindAllIntersectingLines"), null,
                    new List<ObjectId> { Db.GetObjectId(false, new Handle(20), 0) }, 0.02);
                Assert.Empty(found);
            }
        }

        /// <summary>
        /// The elevation a child takes from the high point of the crossing lines around its station: a single crossing
        /// line past the station counts, a crossing line exactly at the station is passed over, and when both crossing
        /// lines and the curb share the highest point one of them is taken, not elevation zero.
        /// </summary>
        [Fact]
        public void HighPointElevation_UsesTheCrossingLinesAroundTheStation()
        {
            using (Open(new Handler()))
            {
                var child = Child("Top", "Parent", MethodSelectionEnum.DistanceToElevation, ChildSideSelectionEnum.Left);
                child.SelectedCalculateElevationFrom = CalculateElevationFromEnum.HighPoint;
                var wrapper = Family(GradingTypeEnum.Perpendicular, child).ChildFeatureLines[0];
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var curb = (FeatureLine)t.GetObject(Db.GetObjectId(false, new Handle(20), 0), OpenMode.ForRead);
                    IntersectingLineData Crossing(double station, double z) =>
                        new IntersectingLineData("", new List<Point3d> { new Point3d(station, 5, z) }, curb.ObjectId, station);
                    Point3d HighPoint(params IntersectingLineData[] crossings) => (Point3d)Invoke(Engine("CalculateInsertionPointZValue"), null,
                        wrapper, curb, new Point3d(30, 0, 100.6), new Point3d(30, 10, 0), crossings.ToList());

                    Assert.Equal(110, HighPoint(Crossing(60, 110)).Z);
                    Assert.Equal(101, HighPoint(Crossing(10, 101), Crossing(50, 101)).Z);

                    // A crossing line exactly at the station is passed over.
                    double station = curb.GetDistAtPoint(new Point3d(30, 0, 100.6));
                    Assert.Equal(110, HighPoint(Crossing(station, 105), Crossing(60, 110)).Z);
                    Assert.Equal(103, HighPoint(Crossing(10, 103), Crossing(station, 90), Crossing(50, 103)).Z);
                }
            }
        }

        /// <summary>
        /// A child line's typed values: a cleared cell, or one without digits, is an error and keeps the value, a comma
        /// decimal is read as one in a culture that writes it so, a renamed line stays the anchor of the line after it,
        /// and once a child's error is put right the family can run again.
        /// </summary>
        [Fact]
        public void ChildLineEdits_KeepValuesAnchorsAndTheFamilysRunState()
        {
            using (Open(new Handler()))
            {
                var back = Child("Back", "Parent", MethodSelectionEnum.DistanceAtSlope, ChildSideSelectionEnum.Left);
                var toe = Child("Toe", "Back", MethodSelectionEnum.DistanceToElevation, ChildSideSelectionEnum.Left);
                var family = Family(GradingTypeEnum.Parallel, back, toe);
                var first = family.ChildFeatureLines[0];

                first.DistanceCellValue = "";
                Assert.Equal(10, first.Distance);
                Assert.True(first.HasErrors);
                first.DistanceCellValue = ".";
                Assert.Equal(10, first.Distance);
                Assert.True(first.HasErrors);
                var second = family.ChildFeatureLines[1];
                second.ElevationCellValue = "95";
                second.ElevationCellValue = ",";
                Assert.Equal(95, second.Elevation);
                Assert.NotNull(second.GetErrors("ElevationCellValue"));
                second.ElevationCellValue = "95";
                second.DegreesOfRotationCellValue = "30";
                second.DegreesOfRotationCellValue = ".";
                Assert.Equal(30, second.DegreesOfRotation);
                Assert.NotNull(second.GetErrors("DegreesOfRotationCellValue"));
                second.DegreesOfRotationCellValue = "30";

                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    first.DistanceCellValue = "12,5";
                    family.MaxRangeString = "2,5";
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                Assert.Equal(12.5, first.Distance);
                Assert.Equal(2.5, family.MaxRange);

                first.GradingChildName = "Back of curb";
                Assert.Equal("Back of curb", family.ChildFeatureLines[1].Anchor);

                first.DistanceCellValue = "0";
                family.ChildFeatureLines = family.ChildFeatureLines;
                Assert.False(family.CanRun);
                first.DistanceCellValue = "10";
                family.ChildFeatureLines = family.ChildFeatureLines;
                Assert.True(family.CanRun);
            }
        }

        /// <summary>
        /// A copied family keeps the surface name it was read with, which saving the copy writes out again; its child lines
        /// are its own: the copy's target lines and template objects edited (as the edit windows do on the copy) leave the
        /// family's as they were.
        /// </summary>
        [Theory]
        [InlineData(GradingTypeEnum.Parallel)]
        [InlineData(GradingTypeEnum.TemplateInsertion)]
        public void CopiedFamily_KeepsItsSurfaceName_AndHasItsOwnChildLines(GradingTypeEnum type)
        {
            using (Open(new Handler()))
            {
                var family = Family(type, Child("Back", "Parent", MethodSelectionEnum.DistanceAtSlope, ChildSideSelectionEnum.Left));
                family.DefaultChildLineTemplate = family.ChildFeatureLines[0];
                family.Model.SelectedSurfaceName = "EG";
                var copy = ((MainViewModel)FormatterServices.GetUninitializedObject(typeof(MainViewModel))).CopyGradingFamilyWrapper(family);

                Assert.Equal("EG", copy.Model.SelectedSurfaceName);
                copy.ChildFeatureLines[0].TargetLines.Add(new Handle(30));
                copy.ChildFeatureLines[0].TemplateObjects.Add(new Handle(30));
                Assert.Empty(family.ChildFeatureLines[0].TargetLines);
                Assert.Same(family.ChildFeatureLines[0].TemplateObjects, family.Model.ChildFeatureLines[0].TemplateObjects);
                Assert.Empty(family.Model.ChildFeatureLines[0].TemplateObjects);
            }
        }

        /// <summary>
        /// The station options of a family: its parent lines are refreshed in a drawing whose station delimiter is
        /// behind, and a cleared interval cell is an error that keeps the interval.
        /// </summary>
        [Fact]
        public void StationOptions_RefreshWithoutADelimiter_AndKeepAClearedInterval()
        {
            using (Open(new Handler()))
            {
                Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Settings.GetSettings<Autodesk.Civil.Settings.SettingsGrading>()
                    .Station.StationDelimiterPosition.Value = StationDelimiterPositionType.None;
                var family = Family(GradingTypeEnum.Perpendicular, Child("Top", "Parent", MethodSelectionEnum.DistanceAtSlope, ChildSideSelectionEnum.Left));
                var stations = (ObservableCollection<ParentLineStationObject>)Invoke(typeof(StationOptionSettingsWrapper).GetMethod("RefreshParentFeatureLines",
                    BindingFlags.NonPublic | BindingFlags.Static), null, family, family.ParentFeatureLines);
                Assert.Equal(new Handle(20), Assert.Single(stations).ParentLineHandle);

                var options = family.StationOptionSettings;
                options.IntervalsCellValue = "";
                Assert.Equal(100, options.Intervals);
                Assert.True(options.HasErrors);
            }
        }

        /// <summary>
        /// A family graded over a station range works on a copy of the open curb (here level): the child follows the
        /// curb alone, not a closing segment back to its start.
        /// </summary>
        [Fact]
        public void RangeGrading_CopiesTheOpenCurbWithoutClosingIt()
        {
            using (Open(new Handler()))
            {
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var curb = (FeatureLine)t.GetObject(Db.GetObjectId(false, new Handle(20), 0), OpenMode.ForWrite);
                    for (int i = 0; i < curb.PointsCount; i++) curb.SetPointElevation(i, 100);
                    t.Commit();
                }
                var back = Child("Back", "Parent", MethodSelectionEnum.DistanceAtSlope, ChildSideSelectionEnum.Left);
                back.Distance = 10;
                back.Slope = 2;
                var family = Family(GradingTypeEnum.Parallel, back);
                family.SelectedStationingOption = StationingSelectionEnum.Range;
                family.MinRange = 0;
                family.MaxRange = 100;
                RunParallel(family);

                var lines = FeatureLines();
                Assert.Equal(new[] { new Point3d(0, 10, 100.2), new Point3d(50, 10, 100.2), new Point3d(100, 10, 100.2) }, lines.Last());
            }
        }

        [Fact]
        public void HostRunsAutograder_WhichStopsWhereMonoCantLoadItsWindow()
        {
            var (text, saved) = AcadHostRun.Run("005_TELBEZOCIMAutoGrader/bin/Debug/TELBEZO.CIM.AutoGrader.dll", "AUTOGRADER",
                "AutoGrader/grading.json", "dialog: OK");

            Assert.Contains("Exception in TELBEZO.CIM.AutoGrader.Commands.Initialize: Identifier cannot be empty.", text);
            Assert.Contains("Command: AUTOGRADER", text);
            Assert.Contains("Could not load file or assembly 'PresentationFramework", text);
            Assert.Contains("\"Name\": \"Curb\"", saved);
        }

        /// <summary>The command's host check passes and its sign-in check refuses; the main view model's licence check refuses.</summary>
        [Fact]
        public void SignInAndLicenceChecks_Refuse()
        {
            var handler = new Handler();
            using (Open(handler))
            {
                var validate = typeof(Commands).GetMethod("ValidateEnvironment", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal("Powered by TELBEZO.", Assert.Throws<Exception>(() => Invoke(validate, new Commands())).Message);

                var mainViewModel = new MainViewModel();
                var acquire = typeof(MainViewModel).GetMethod("InitializeAndAcquireLicense", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal("No license was found.", Assert.Throws<TELBEZO.Licensing.Client2.LicenseNotFoundException>(() => Invoke(acquire, mainViewModel)).Message);
                Assert.Empty(handler.Shown);
            }
        }

        private static ChildFeatureLine Child(string name, string anchor, MethodSelectionEnum method, ChildSideSelectionEnum side) =>
            new ChildFeatureLine
            {
                GradingChildName = name, Anchor = anchor, SelectedMethod = method, SelectedSide = side,
                Style = "Standard", Layer = "0", Site = "<none>", DaylightFrequencySettings = new DaylightFrequencySettings()
            };

        private static List<List<Point3d>> FeatureLines()
        {
            using (var t = Db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)t.GetObject(Db.CurrentSpaceId, OpenMode.ForRead);
                return space.Cast<ObjectId>().Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<FeatureLine>()
                    .Select(f => f.GetPoints(FeatureLinePointType.AllPoints).Cast<Point3d>().ToList()).ToList();
            }
        }

        /// <summary>
        /// A parallel family: each child is offset from its anchor to its side, at a slope over a distance, to an elevation,
        /// to a relative elevation, or down a slope until it meets a surface; the lines go into the family's surface as one
        /// breakline group. A second run replaces the first run's lines and group.
        /// </summary>
        [Fact]
        public void ParallelFamily_GradesChildLinesFromTheCurb_AndBuildsItsSurface()
        {
            using (Open(new Handler()))
            {
                var back = Child("Back", "Parent", MethodSelectionEnum.DistanceAtSlope, ChildSideSelectionEnum.Left);
                back.Distance = 10;
                back.Slope = 2;
                var toe = Child("Toe", "Back", MethodSelectionEnum.DistanceToElevation, ChildSideSelectionEnum.Left);
                toe.Distance = 5;
                toe.Elevation = 95;
                var top = Child("Top", "Parent", MethodSelectionEnum.DistanceToRelativeElevation, ChildSideSelectionEnum.Right);
                top.Distance = 4;
                top.Elevation = 1.5;
                var daylight = Child("Daylight", "Toe", MethodSelectionEnum.SlopeToSurface, ChildSideSelectionEnum.Left);
                daylight.Slope = -50;
                daylight.SelectedSurface = new Handle(10);
                var family = new GradingFamilyWrapper(new GradingFamily
                {
                    FamilyName = "Curb",
                    FamilyGuid = Guid.NewGuid(),
                    GradingType = GradingTypeEnum.Parallel,
                    SelectedStationingOption = StationingSelectionEnum.Full,
                    SelectedSurface = new Handle(11),
                    ParentFeatureLines = new ObservableCollection<Handle> { new Handle(20) },
                    ChildFeatureLines = new ObservableCollection<ChildFeatureLine> { back, toe, top, daylight }
                });
                RunParallel(family, 2);

                var lines = FeatureLines();
                Assert.Equal(5, lines.Count);
                Assert.Equal(new[] { new Point3d(0, 10, 100.2), new Point3d(50, 10, 101.2), new Point3d(100, 10, 102.2) }, lines[1]);
                Assert.Equal(new[] { new Point3d(0, 15, 95), new Point3d(50, 15, 95), new Point3d(100, 15, 95) }, lines[2]);
                Assert.Equal(new[] { new Point3d(0, -4, 101.5), new Point3d(50, -4, 102.5), new Point3d(100, -4, 103.5) }, lines[3]);
                Assert.Equal(13, lines[4].Count);
                Assert.All(lines[4], p => { Assert.Equal(25, p.Y, 9); Assert.Equal(90, p.Z, 9); });
                Assert.Equal(100, lines[4].Last().X, 9);

                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var surface = (TinSurface)t.GetObject(Db.GetObjectId(false, new Handle(11), 0), OpenMode.ForRead);
                    var group = Assert.IsType<SurfaceOperationAddBreakline>(Assert.Single(surface.Operations.Items));
                    Assert.Equal("AG Family - Curb", group.Description);
                    Assert.Equal(lines.Sum(l => l.Count), surface.Points.Count);
                }
            }
        }
    }
}
