using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// The view jobs behind the licence check (PROFILEVIEWSHAPES, MOVEONPROFILEVIEWS, UPDATEPROFILEVIEWPARTS,
    /// SITEVIEWSHAPES) on a stand-in drawing: a 1000-unit alignment "Alignment 1", two profile views of it (PV A:
    /// stations 0..500 at (0,-2000); PV B: 500..1000 at (0,-3500); elevations 0..100, exaggerated 10 times), a 30 x 20
    /// print area block drawn about its middle left insertion point, a 20 x 100 masking block, a line and a station and
    /// elevation label in PV A at station 450, and a pipe network "Storm" with a pipe 5 off the alignment (stations
    /// 100..200, elevations 20..25) and one 300 off it.
    /// </summary>
    [Collection("Acad")]
    public class ViewJobTests
    {
        private const string Drawing = "../SheetGenerator/profiles.json";

        private static object Enum(string type, string value) => System.Enum.Parse(T(type), value);

        private static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        private static ObjectId Id(Database db, long handle) => db.GetObjectId(false, new Handle(handle), 0);

        /// <summary>The profile views as the commands hand them on, with their station/elevation mapping (as MOVEONPROFILEVIEWS
        /// and UPDATEPROFILEVIEWPARTS build it).</summary>
        private static IList ProfileViewProperties(Database db, Transaction tr)
        {
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(T("ProfileViewProperties")));
            foreach (var view in (IList)Call(T("SheetGenerator"), null, "GetProfileViews", db, Enum("ObjectHostStatus", "All")))
                list.Add(New("ProfileViewProperties", tr, db.Cannoscale.Scale, view));
            return list;
        }

        private static IList ProfileViewShapes(AcadSession s, ProfileViewShapesSettings settings)
        {
            var db = s.Document.Database;
            var views = Call(T("SheetGenerator"), null, "GetProfileViews", db, Enum("ObjectHostStatus", "Direct"));
            var result = Call(T("ProfileViewShapes"), New("ProfileViewShapes", s.Document, new GeneralSettings(), settings), "Create", views);
            Assert.True((bool)Field(result, "Success"), string.Join("\n", s.Dialogs));
            return ((IEnumerable)Call(T("SheetGenerator"), null, "GetSheetGeneratorBlockReferences", db, Enum("SheetGeneratorEntityType", "ProfilePrintAreaBlock"), Enum("ObjectHostStatus", "Direct"), "PrintAreaBlock", "")).Cast<object>().ToList();
        }

        /// <summary>PROFILEVIEWSHAPES' core (the form hands on its settings and the picked views): each profile view gets a
        /// print area block (30 x 20 about its middle left insertion point) at its lower left corner, scaled by the
        /// viewport scale (10: 300 x 200), with a profile view shape.</summary>
        [Fact]
        public void ProfileViewShapes_FramesEachProfileViewWithAScaledPrintAreaBlock()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var blocks = ProfileViewShapes(s, new ProfileViewShapesSettings { PositioningAlignWithPlanMatchline = false, MaskingOverBufferArea = false });

                var db = s.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var frames = blocks.Cast<object>().Select(b => ((BlockReference)tr.GetObject((ObjectId)Field(b, "Id"), OpenMode.ForRead)).GeometricExtents).OrderBy(e => -e.MinPoint.Y).ToList();
                    Assert.Equal(new[] { new Point3d(0, -2000, 0), new Point3d(0, -3500, 0) }, frames.Select(e => e.MinPoint));
                    Assert.Equal(new[] { new Point3d(300, -1800, 0), new Point3d(300, -3300, 0) }, frames.Select(e => e.MaxPoint));
                }
                Assert.Equal(2, ((IList)Call(T("SheetGenerator"), null, "GetSheetGeneratorPolylines", db, Enum("SheetGeneratorEntityType", "ProfileViewshape"), Enum("ObjectHostStatus", "Direct"))).Count);
            }
        }

        /// <summary>A second PROFILEVIEWSHAPES run finds the frame each view already has (through the links the first run
        /// wrote) and updates it instead of adding another.</summary>
        [Fact]
        public void ProfileViewShapes_SecondRunUpdatesTheFramesItMade()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK"))
            {
                var settings = new ProfileViewShapesSettings { PositioningAlignWithPlanMatchline = false, MaskingOverBufferArea = false };
                var first = ProfileViewShapes(s, settings).Cast<object>().Select(b => (ObjectId)Field(b, "Id")).OrderBy(i => i.Handle.Value);

                var second = ProfileViewShapes(s, settings).Cast<object>().Select(b => (ObjectId)Field(b, "Id")).OrderBy(i => i.Handle.Value);

                Assert.Equal(first, second);
                Assert.Equal(2, ((IList)Call(T("SheetGenerator"), null, "GetSheetGeneratorPolylines", s.Document.Database, Enum("SheetGeneratorEntityType", "ProfileViewshape"), Enum("ObjectHostStatus", "Direct"))).Count);
            }
        }

        /// <summary>PROFILEVIEWSHAPES' default positioning, aligned with the plan matchline: after VIEWSHAPES (plan view
        /// shapes every 100 along the alignment, their 300-wide print area blocks reaching 100 left of each matchline),
        /// PV A (stations 0..500) matches the plan view shape holding its middle (2+00..3+00), and its frame is put at
        /// that view shape's start station in the view (x 200) less the plan block's reach left of its matchline (100):
        /// x 100..400, as the plan block.</summary>
        [Fact]
        public void ProfileViewShapes_AlignsTheFrameWithThePlanMatchline()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK"))
            {
                var general = new GeneralSettings();
                Call(T("ViewShapes"), New("ViewShapes", s.Document, general, new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" }), "CreateOrUpdate");
                var db = s.Document.Database;
                var views = (IList)Call(T("SheetGenerator"), null, "GetProfileViews", db, Enum("ObjectHostStatus", "Direct"));
                views.RemoveAt(views.Cast<object>().ToList().FindIndex(v => ((ObjectId)Field(v, "Id")).Equals(Id(db, 72))));
                var settings = new ProfileViewShapesSettings { MaskingOverBufferArea = false };
                var result = Call(T("ProfileViewShapes"), New("ProfileViewShapes", s.Document, general, settings), "Create", views);
                Assert.True((bool)Field(result, "Success"), string.Join("\n", s.Dialogs));

                var frames = ((IEnumerable)Call(T("SheetGenerator"), null, "GetSheetGeneratorBlockReferences", db, Enum("SheetGeneratorEntityType", "ProfilePrintAreaBlock"), Enum("ObjectHostStatus", "Direct"), "PrintAreaBlock", "")).Cast<object>();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var frame = frames.Select(b => ((BlockReference)tr.GetObject((ObjectId)Field(b, "Id"), OpenMode.ForRead)).GeometricExtents).Single(e => e.MinPoint.Y < -1000);
                    Assert.Equal(new Point3d(100, -2000, 0), frame.MinPoint);
                    Assert.Equal(new Point3d(400, -1800, 0), frame.MaxPoint);
                }
            }
        }

        /// <summary>PROFILEVIEWSHAPES' masking over the buffer areas: each view gets a masking block at its left end and
        /// its mirror image at its right end (PV A: stations 0..500 from x 0, so at x 0 and x 500).</summary>
        [Fact]
        public void ProfileViewShapes_MasksBothEndsOfTheView()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                ProfileViewShapes(s, new ProfileViewShapesSettings { PositioningAlignWithPlanMatchline = false, MaskingOverBufferArea = true, MaskingBlockName = "MaskingBlock" });

                var db = s.Document.Database;
                var masks = ((IEnumerable)Call(T("SheetGenerator"), null, "GetSheetGeneratorBlockReferences", db, Enum("SheetGeneratorEntityType", "ProfileMaskingBlock"), Enum("ObjectHostStatus", "Direct"), "MaskingBlock", "")).Cast<object>();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var positions = masks.Select(b => ((BlockReference)tr.GetObject((ObjectId)Field(b, "Id"), OpenMode.ForRead)).Position).Where(p => p.Y > -2500).OrderBy(p => p.X);
                    Assert.Equal(new[] { new Point3d(0, -2000, 0), new Point3d(500, -2000, 0) }, positions);
                }
            }
        }

        /// <summary>MOVEONPROFILEVIEWS' core (after the licence check and the prompts: a line in PV A, station offset 100):
        /// the line's station 460 plus 100 lies past PV A's end (500), so it is carried into PV B (500..1000) at station
        /// 560, elevation 10, as the command does it: the first view that holds the object gives its handle, the handle
        /// is shifted, the target view gives the move.</summary>
        [Fact]
        public void MoveOnProfileViews_CarriesAnObjectPastItsViewsEndIntoTheNextView()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var db = s.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var views = ProfileViewProperties(db, tr);
                    var line = (Line)tr.GetObject(Id(db, 80), OpenMode.ForWrite);
                    var handle = views.Cast<object>().Select(v => Call(T("ProfileViewProperties"), v, "TryGetObjectHandle", line.GeometricExtents)).First(h => h != null);
                    T("ObjectHandle").GetField("Station", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(handle, (double)Field(handle, "Station") + 100);

                    var args = new object[] { views, handle, Matrix3d.Identity };
                    var target = T("SheetGenerator").GetMethod("GetTargetProfileView", BindingFlags.NonPublic | BindingFlags.Static, null,
                        new[] { views.GetType(), T("ObjectHandle"), typeof(Matrix3d).MakeByRefType() }, null).Invoke(null, args);
                    Assert.NotNull(target);
                    Assert.Equal(Id(db, 72), (ObjectId)Field(target, "Id"));
                    line.TransformBy((Matrix3d)args[2]);

                    Assert.Equal(new Point3d(50, -3400, 0), line.StartPoint);
                    Assert.Equal(new Point3d(70, -3400, 0), line.EndPoint);
                }
            }
        }

        /// <summary>MOVEONPROFILEVIEWS with a station and elevation label (station 450 in PV A, its text 5 right and 10 up
        /// of its anchor), station offset 100: the target view of station 550 is PV B, so the label is made anew there
        /// (station 550, elevation 10), its text kept at the same offset from the new anchor, and the old one erased.</summary>
        [Fact]
        public void MoveOnProfileViews_RemakesALabelInTheViewOfItsNewStation()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var db = s.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var views = ProfileViewProperties(db, tr);
                    var label = (StationElevationLabel)tr.GetObject(Id(db, 85), OpenMode.ForRead);
                    var source = views.Cast<object>().First(v => ((ObjectId)Field(v, "Id")).Equals(label.FeatureId));
                    var originalLocation = (Point3d)Call(T("ProfileViewProperties"), source, "GetPoint", label.Station, label.Elevation);
                    var target = T("SheetGenerator").GetMethod("GetTargetProfileView", BindingFlags.NonPublic | BindingFlags.Static, null,
                        new[] { views.GetType(), typeof(double), typeof(double) }, null).Invoke(null, new object[] { views, label.Station + 100, label.Elevation });
                    var targetId = (ObjectId)Field(target, "Id");
                    Assert.Equal(Id(db, 72), targetId);

                    var moved = (StationElevationLabel)tr.GetObject(StationElevationLabel.Create(targetId, label.StyleId, label.AnchorMarkerStyleId, label.Station + 100, label.Elevation), OpenMode.ForWrite);
                    moved.LeaderAttachment = label.LeaderAttachment;
                    Call(typeof(Commands), null, "CopyFeatureLabelProperties", label, originalLocation, moved, Call(T("ProfileViewProperties"), target, "GetPoint", label.Station + 100, label.Elevation));
                    label.UpgradeOpen();
                    label.Erase();

                    Assert.Equal(new Point3d(55, -3390, 0), moved.LabelLocation);
                    Assert.Equal(550.0, moved.Station);
                    Assert.True(label.IsErased);
                }
            }
        }

        /// <summary>UPDATEPROFILEVIEWPARTS' core (after the licence check, the network dialog (Storm) and the distance
        /// prompt (50)): a part is shown in a profile view when it lies within the distance of the alignment and its
        /// stations and elevations overlap the view's; others are taken out of the views that showed them.</summary>
        [Fact]
        public void UpdateProfileViewParts_ShowsThePartsNearTheAlignmentInTheViewsOfTheirStations()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var db = s.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var far = (Part)tr.GetObject(Id(db, 92), OpenMode.ForWrite);
                    far.AddToProfileView(Id(db, 72));
                    var range = T("ClosedRange");
                    foreach (var view in ProfileViewProperties(db, tr))
                    {
                        var profileView = (ProfileView)tr.GetObject((ObjectId)Field(view, "Id"), OpenMode.ForWrite);
                        var alignment = (Alignment)tr.GetObject(profileView.AlignmentId, OpenMode.ForRead);
                        foreach (ObjectId partId in ((Network)tr.GetObject(Id(db, 90), OpenMode.ForRead)).GetPipeIds())
                        {
                            var part = (Part)tr.GetObject(partId, OpenMode.ForWrite);
                            var args = new object[] { alignment, part, 0.0 };
                            var stations = Call(T("SheetGenerator"), null, "GetEntityDistanceRangeAlongCurve", args);
                            if ((double)args[2] <= 50.0
                                && (bool)Call(range, Call(range, stations, "Offset", alignment.StartingStation), "Overlaps", Field(view, "RawStationRange"))
                                && (bool)Call(range, Call(T("SheetGenerator"), null, "GetElevationRange", part), "Overlaps", Field(view, "ElevationRange")))
                            {
                                if (!part.GetProfileViewsDisplayingMe().Contains(profileView.Id)) part.AddToProfileView(profileView.Id);
                            }
                            else if (part.GetProfileViewsDisplayingMe().Contains(profileView.Id))
                            {
                                part.RemoveFromProfileView(profileView.Id);
                            }
                        }
                    }

                    var near = (Part)tr.GetObject(Id(db, 91), OpenMode.ForRead);
                    Assert.Equal(new[] { Id(db, 70) }, near.GetProfileViewsDisplayingMe().Cast<ObjectId>());
                    Assert.Empty(far.GetProfileViewsDisplayingMe().Cast<ObjectId>());
                }
            }
        }

        /// <summary>The jig SITEVIEWSHAPES places its first print area block with (no scale or rotation asked): one pick
        /// places the block, keeping its scale.</summary>
        [Fact]
        public void InsertJig_PlacesTheBlockWithOnePick()
        {
            using (var s = new AcadSession(Drawing, "100,100"))
            using (var block = new BlockReference(Point3d.Origin, Id(s.Document.Database, 50)) { ScaleFactors = new Scale3d(10) })
            using (var jig = new TELBEZO.CIM.SheetGenerator.Classes.MyBlockInsertJig(block, 0, false, false, "\nPick lower left point:"))
            {
                Assert.True(jig.DragMe());
                Assert.Equal(new Point3d(100, 100, 0), block.Position);
                Assert.Equal(10, block.ScaleFactors.X);
            }
        }

        /// <summary>SITEVIEWSHAPES' core (the window hands on its plan group; the user picks the first block's lower left
        /// corner (100,100) and the box's upper right corner (155,135)): print area blocks (30 x 20 at scale 1:1) fill
        /// the box from the first one, right then up, each with its view shape, and the plan group and the window's
        /// session keep them.</summary>
        [Fact]
        public void SiteViewShapes_FillsThePickedBoxWithPrintAreaBlocks()
        {
            using (var s = new AcadSession(Drawing, "100,100", "155,135", "dialog: OK"))
            {
                var db = s.Document.Database;
                var planGroup = (PlanGroup)New("PlanGroup", "Site 1", db);
                planGroup.SiteSettings.ViewportScale = "1:1";
                // The window's state the job keeps its blocks in (the window itself stops at the licence check).
                var form = FormatterServices.GetUninitializedObject(T("GridViewShapesForm"));
                GC.SuppressFinalize(form);
                var session = new List<Tuple<int, int, ObjectId>>();
                T("GridViewShapesForm").GetField("<BlocksCreatedDuringSession>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, session);
                // The grid's loop steps by the block's size: with the stand-in's block extents it must be a real size.
                using (var probe = new BlockReference(Point3d.Origin, Id(db, 50)))
                    Assert.True(probe.GeometricExtents.MaxPoint.X > 1 && probe.GeometricExtents.MaxPoint.Y > 1);

                var result = Call(T("ViewShapes"), New("ViewShapes", s.Document, planGroup), "CreateOrUpdateGrid", form, planGroup);

                Assert.True((bool)Field(result, "Success"), string.Join("\n", s.Dialogs));
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var positions = planGroup.BlockReferences.Select(h => ((BlockReference)tr.GetObject(db.GetObjectId(false, h, 0), OpenMode.ForRead)).Position).OrderBy(p => p.Y).ThenBy(p => p.X);
                    Assert.Equal(new[] { new Point3d(100, 100, 0), new Point3d(130, 100, 0), new Point3d(100, 120, 0), new Point3d(130, 120, 0) }, positions);
                }
                Assert.Equal(4, planGroup.ViewShapes.Count);
                Assert.Equal(4, session.Count);
            }
        }

        /// <summary>SITEVIEWSHAPES when the box's upper right corner is not picked (cancelled): nothing is made.</summary>
        [Fact]
        public void SiteViewShapes_MakesNothingWhenTheBoxCornerIsCancelled()
        {
            using (var s = new AcadSession(Drawing, "100,100", "cancel", "dialog: OK"))
            {
                var planGroup = (PlanGroup)New("PlanGroup", "Site 1", s.Document.Database);
                planGroup.SiteSettings.ViewportScale = "1:1";
                var form = FormatterServices.GetUninitializedObject(T("GridViewShapesForm"));
                GC.SuppressFinalize(form);
                T("GridViewShapesForm").GetField("<BlocksCreatedDuringSession>k__BackingField", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new List<Tuple<int, int, ObjectId>>());

                var result = Call(T("ViewShapes"), New("ViewShapes", s.Document, planGroup), "CreateOrUpdateGrid", form, planGroup);

                Assert.Empty(planGroup.BlockReferences);
                Assert.False((bool)Field(result, "Success"), string.Join("\n", s.Dialogs));
            }
        }
    }
}
