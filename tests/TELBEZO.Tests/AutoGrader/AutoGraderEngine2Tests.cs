using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Tests.Acad;
using Xunit;
using Handler = TELBEZO.Tests.Acad.ShownExceptions;

namespace TELBEZO.Tests.AutoGrader
{
    /// <summary>
    /// More of the grading engine behind AUTOGRADER, on the drawing of <see cref="AutoGraderTests"/> (a curb feature line
    /// rising from 100 to 102 along X over 0..100, EG flat at 90, FG empty), through that class's helpers.
    /// </summary>
    [Collection("Acad")]
    public class AutoGraderEngine2Tests
    {
        private static object Helper(string name, params object[] args)
        {
            var method = typeof(AutoGraderTests).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            try { return method.Invoke(null, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        private static AcadSession Open() => (AcadSession)Helper("Open", new Handler());

        private static ChildFeatureLine Child(string name, string anchor, MethodSelectionEnum method, ChildSideSelectionEnum side) =>
            (ChildFeatureLine)Helper("Child", name, anchor, method, side);

        private static GradingFamilyWrapper Family(GradingTypeEnum type, params ChildFeatureLine[] children) =>
            (GradingFamilyWrapper)Helper("Family", type, children);

        private static List<List<Point3d>> FeatureLines() => (List<List<Point3d>>)Helper("FeatureLines");

        /// <summary>
        /// A slope-to-elevation child on the right of the rising curb is built on the right, and its straight graded
        /// segments take the line spacing (a point every 50.01 / 6 along them).
        /// </summary>
        [Fact]
        public void SlopeToElevation_OnTheRight_IsBuiltThere_WithPointsAlongItsStraightSegments()
        {
            using (Open())
            {
                var ditch = Child("Ditch", "Parent", MethodSelectionEnum.SlopeToElevation, ChildSideSelectionEnum.Right);
                ditch.Slope = 50;
                ditch.Elevation = 99;
                ditch.DaylightFrequencySettings.InsertAlongCurve = false;
                Helper("RunParallel", Family(GradingTypeEnum.Parallel, ditch), 1);

                var line = FeatureLines().Last();
                Assert.Equal(13, line.Count);
                Assert.All(line, p => { Assert.Equal(-2 - p.X / 25, p.Y, 2); Assert.Equal(99, p.Z, 3); });
            }
        }

        private static Database Db => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

        private static MethodInfo Engine(string name) => (MethodInfo)Helper("Engine", name);

        /// <summary>Draws a polyline through the plan points at the elevation, or a feature line made from it, and gives its handle.</summary>
        private static Handle Draw(bool featureLine, double elevation, params Point2d[] points)
        {
            using (var t = Db.TransactionManager.StartTransaction())
            {
                var polyline = new Polyline { Elevation = elevation };
                for (int i = 0; i < points.Length; i++) polyline.AddVertexAt(i, points[i], 0, 0, 0);
                ((BlockTableRecord)t.GetObject(Db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(polyline);
                t.AddNewlyCreatedDBObject(polyline, true);
                var id = featureLine ? Autodesk.Civil.DatabaseServices.FeatureLine.Create("", polyline.ObjectId) : polyline.ObjectId;
                if (featureLine) polyline.Erase();
                t.Commit();
                return id.Handle;
            }
        }

        /// <summary>
        /// Perpendicular points toward target lines, with two targets at the same distance from the anchor (one behind
        /// it, the curb's mirror image or a parallel polyline): both are tried and the one ahead is met, for feature lines
        /// and for polylines.
        /// </summary>
        [Fact]
        public void PerpendicularTargets_AtTheSameDistance_AreBothTried()
        {
            using (Open())
            {
                // The curb mirrored about the anchor's line y = -10.
                var mirror = Draw(true, 0, new Point2d(0, -20), new Point2d(50, -20), new Point2d(100, -20));
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var line = (Autodesk.Civil.DatabaseServices.FeatureLine)t.GetObject(Db.GetObjectId(false, mirror, 0), OpenMode.ForWrite);
                    for (int i = 0; i < 3; i++) line.SetPointElevation(i, 100 + i);
                    t.Commit();
                }
                var toLine = Child("Target", "Parent", MethodSelectionEnum.TargetFeatureLines, ChildSideSelectionEnum.Left);
                toLine.TargetLines = new ObservableCollection<Handle> { new Handle(20), mirror };
                var toPolyline = Child("Slope", "Parent", MethodSelectionEnum.SlopeToPolyline, ChildSideSelectionEnum.Left);
                toPolyline.Slope = 2;
                toPolyline.TargetLines = new ObservableCollection<Handle> { Draw(false, 0, new Point2d(0, 10), new Point2d(100, 10)), Draw(false, 0, new Point2d(0, -10), new Point2d(100, -10)) };
                var family = Family(GradingTypeEnum.Perpendicular, toLine, toPolyline);

                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var args = new object[] { t, new Point3d(50, -10, 95), Vector3d.YAxis, family.ChildFeatureLines[0], ObjectId.Null };
                    Assert.Equal(new Point3d(50, 0, 101), (Point3d)Helper("Invoke", Engine("CreatePerpendicularTargetFeatureLinePoint"), null, args));
                    Assert.Equal(new Handle(20), ((ObjectId)args[4]).Handle);

                    var sloped = (Point3d)Helper("Invoke", Engine("CreatePerpendicularSlopeToPolylinePoint"), null, new object[] { t, new Point3d(50, 0, 100), Vector3d.YAxis, family.ChildFeatureLines[1] });
                    Assert.Equal(new Point3d(50, 10, 100.2), sloped);
                }
            }
        }

        /// <summary>
        /// A child line at a slope beside a steep curb (rising 100 over 0..100) takes an elevation point where another
        /// feature line crosses the curb (at x = 25, at the curb's height there), at the crossing's place along it, not at
        /// its plan distance measured along the graded line.
        /// </summary>
        [Fact]
        public void SplitPoint_OnASteepCurb_LandsAtTheCrossing()
        {
            using (Open())
            {
                using (var t = Db.TransactionManager.StartTransaction())
                {
                    var curb = (Autodesk.Civil.DatabaseServices.FeatureLine)t.GetObject(Db.GetObjectId(false, new Handle(20), 0), OpenMode.ForWrite);
                    for (int i = 0; i < curb.PointsCount; i++) curb.SetPointElevation(i, 100 + 50 * i);
                    t.Commit();
                }
                Draw(true, 125, new Point2d(25, -30), new Point2d(25, 30));
                var back = Child("Back", "Parent", MethodSelectionEnum.DistanceAtSlope, ChildSideSelectionEnum.Left);
                back.Distance = 10;
                back.Slope = 2;
                Helper("RunParallel", Family(GradingTypeEnum.Parallel, back), 1);

                var line = FeatureLines().Last();
                Assert.Contains(line, p => Math.Abs(p.X - 25) < 1e-6 && Math.Abs(p.Y - 10) < 1e-6);
                Assert.DoesNotContain(line, p => p.X > 1e-6 && p.X < 25 - 1e-6);
            }
        }

        /// <summary>
        /// The side of a closed square (run counterclockwise) its centroid lies on is the left, also while the user
        /// coordinate system is moved off the world one.
        /// </summary>
        [Fact]
        public void CentroidSide_IsFoundInWorldCoordinates_UnderAMovedUcs()
        {
            using (Open())
            {
                var square = Draw(true, 100, new Point2d(0, 0), new Point2d(100, 0), new Point2d(100, 100), new Point2d(0, 100), new Point2d(0, 0));
                var editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
                var authenticated = typeof(TELBEZO.C3D.Shared.Authenticator).GetField("_authenticated", BindingFlags.NonPublic | BindingFlags.Static);
                authenticated.SetValue(null, true);
                editor.CurrentUserCoordinateSystem = Matrix3d.Displacement(new Vector3d(0, -200, 0));
                try
                {
                    using (var t = Db.TransactionManager.StartTransaction())
                    {
                        var line = t.GetObject(Db.GetObjectId(false, square, 0), OpenMode.ForRead);
                        Assert.False((bool)Helper("Invoke", Engine("DetermineCentroidSide"), null, new object[] { line }));
                    }
                }
                finally
                {
                    editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
                    authenticated.SetValue(null, false);
                }
            }
        }
    }
}
