using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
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
        private static AcadSession Open(Handler handler)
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

        private static void RunParallel(GradingFamilyWrapper family, SurfaceManagementSettingsWrapper surface) =>
            Invoke(typeof(Commands).Assembly.GetType("TELBEZO.CIM.AutoGrader.AutoGrader").GetMethod("RunParallelCommand"), null, family, surface);

        private static Database Db => AcadApp.DocumentManager.MdiActiveDocument.Database;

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
                    RunParallel(family, fg);
                    RunParallel(family, fg);
                }
                finally
                {
                    authenticated.SetValue(null, false);
                }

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
