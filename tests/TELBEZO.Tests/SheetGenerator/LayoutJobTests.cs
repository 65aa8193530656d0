using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.CIM.SheetGenerator.Classes;
using TELBEZO.Tests.Acad;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// The layout jobs behind the licence check (CREATELAYOUTS, CREATESITELAYOUTS, UPDATELAYOUTS, UPDATESITELAYOUTS), as
    /// their windows hand them on, on the stand-in drawing: view shapes 0+00..10+00 first, then a sheet layout "Layout"
    /// holding its own paper viewport and a print area block (the template each new layout is copied from), saved as a drawing file beside an
    /// empty sheet set file whose new sheets go to the same folder.
    /// </summary>
    [Collection("Acad")]
    public class LayoutJobTests
    {
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>Runs a job on a thread of its own and fails the test if it doesn't end (the product's copy loops
        /// retried for ever when a copy kept failing); meanwhile the dialogs the job shows are answered.</summary>
        private static object Guarded(Func<object> job)
        {
            object result = null; Exception error = null;
            var thread = new Thread(() => { try { result = job(); } catch (Exception e) { error = e; } }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            var end = DateTime.Now.AddSeconds(60);
            while (!thread.Join(50) && DateTime.Now < end) System.Windows.Forms.Application.DoEvents();
            Assert.False(thread.IsAlive, "the job did not end");
            if (error != null) throw new TargetInvocationException(error);
            return result;
        }

        private static bool Succeeded(object result) => (bool)T("ProcessResult").GetField("Success", Any).GetValue(result);

        private static string Messages(object result) =>
            string.Join("\n", ((IEnumerable)T("ProcessResult").GetField("Messages", Any).GetValue(result)).Cast<object>().Select(m => m.GetType().GetProperty("Text", Any)?.GetValue(m) ?? m));

        /// <summary>The layouts of a saved drawing (by tab order) and the viewports on each (besides the layout's own).</summary>
        private static System.Collections.Generic.Dictionary<string, int> LayoutsIn(string file)
        {
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(file, FileShare.Read, true, null);
                using (var tr = db.TransactionManager.StartTransaction())
                    return ((DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead)).Cast<DBDictionaryEntry>()
                        .Select(e => (Layout)tr.GetObject(e.Value, OpenMode.ForRead)).OrderBy(l => l.TabOrder)
                        .ToDictionary(l => l.LayoutName, l => ((BlockTableRecord)tr.GetObject(l.BlockTableRecordId, OpenMode.ForRead)).Cast<ObjectId>().Count(id => tr.GetObject(id, OpenMode.ForRead) is Viewport) - 1);
            }
        }

        /// <summary>The viewport on the layout "Layout 1 ..." (or another) of a drawing (after the layout's own).</summary>
        private static Viewport FirstViewport(Transaction tr, Database db, OpenMode mode, string layoutName = "Layout 1 ")
        {
            var layout = ((DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead)).Cast<DBDictionaryEntry>().First(e => e.Key.StartsWith(layoutName)).Value;
            var block = (BlockTableRecord)tr.GetObject(((Layout)tr.GetObject(layout, OpenMode.ForRead)).BlockTableRecordId, OpenMode.ForRead);
            return block.Cast<ObjectId>().Select(id => tr.GetObject(id, mode)).OfType<Viewport>().Skip(1).First();
        }

        /// <summary>The drawing the layout jobs start from, saved as "road.dwg" in a folder of its own and opened again
        /// under its full path (as AutoCAD names an open drawing); general settings in sheet set mode.</summary>
        private sealed class SheetDrawing : IDisposable
        {
            internal readonly AcadSession Session;
            internal readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            internal readonly GeneralSettings General;
            internal Autodesk.AutoCAD.ApplicationServices.Document Document;

            internal SheetDrawing(params string[] script)
            {
                Session = new AcadSession(Drawing, script);
                Directory.CreateDirectory(Folder);
                General = new GeneralSettings { SheetSetFile = Path.Combine(Folder, "sheets.dst"), LayoutStorageMode = TELBEZO.CIM.SheetGenerator.ENUMS.LayoutStorageType.DrawingSheetSet };
                File.WriteAllText(General.SheetSetFile, "{\"NewSheetLocation\":{\"FileName\":" + Newtonsoft.Json.JsonConvert.ToString(Folder) + "}}");
                Call(T("ViewShapes"), New("ViewShapes", Session.Document, General, new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" }), "CreateOrUpdate");
                var db = Session.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    var paper = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.PaperSpace], OpenMode.ForWrite);
                    var own = new Viewport { Width = 420, Height = 297, CenterPoint = new Autodesk.AutoCAD.Geometry.Point3d(210, 148.5, 0) };
                    paper.AppendEntity(own);
                    tr.AddNewlyCreatedDBObject(own, true);
                    var printArea = new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(10, 10, 0), blocks["PrintAreaBlock"]);
                    paper.AppendEntity(printArea);
                    tr.AddNewlyCreatedDBObject(printArea, true);
                    var layouts = (DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForWrite);
                    var layout = new Layout { LayoutName = "Layout", BlockTableRecordId = paper.ObjectId };
                    layouts.SetAt("Layout", layout);
                    tr.AddNewlyCreatedDBObject(layout, true);
                    tr.Commit();
                }
                var file = Path.Combine(Folder, "road.dwg");
                db.SaveAs(file, DwgVersion.Current);
                Document = AcadApp.DocumentManager.Open(file, false);
            }

            public void Dispose()
            {
                foreach (var doc in AcadApp.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().Where(d => d != Session.Document).ToList())
                    Autodesk.AutoCAD.StandIn.Session.Close(doc);
                Session.Dispose();
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>CREATELAYOUTS' core: the plan view shapes, 4 layouts a drawing, give three sheet drawings (4, 4 and
        /// 2 layouts copied from "Layout", each with a viewport), registered in the sheet set.</summary>
        [Fact]
        public void CreateLayouts_MakesSheetDrawingsWithALayoutPerViewShape()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var settings = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, NumberOfLayoutsPerDrawing = 4 };
                var found = Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", d.Document.Database, d.General, settings);
                var layouts = New("Layouts", d.Document, d.General, settings);
                var result = Guarded(() => Call(T("Layouts"), layouts, "CreateLayouts", found));

                Assert.True(Succeeded(result), Messages(result) + "\n" + string.Join("\n", d.Session.Dialogs));
                var first = LayoutsIn(Path.Combine(d.Folder, "road 1 (Alignment 1 [0+00 - 4+00]).dwg"));
                Assert.Equal(new[] { "Layout 1 (Alignment 1 [0+00 - 1+00])", "Layout 2 (Alignment 1 [1+00 - 2+00])", "Layout 3 (Alignment 1 [2+00 - 3+00])", "Layout 4 (Alignment 1 [3+00 - 4+00])" }, first.Keys);
                Assert.All(first.Values, viewports => Assert.Equal(1, viewports));
                Assert.Equal(2, LayoutsIn(Path.Combine(d.Folder, "road 3 (Alignment 1 [8+00 - 10+00]).dwg")).Count);
                Assert.Equal(10, Regex.Matches(File.ReadAllText(d.General.SheetSetFile), "AcSmSheet,").Count);
            }
        }

        /// <summary>CREATELAYOUTS in the current drawing (the settings' default storage mode): the layouts are made in the
        /// drawing itself beside the template, numbered through a temporary sheet set (the form copies the default one),
        /// whose sheets are removed again at the end.</summary>
        [Fact]
        public void CreateLayoutsInCurrentDrawing_AddsTheLayoutsToTheDrawingItself()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                d.General.LayoutStorageMode = TELBEZO.CIM.SheetGenerator.ENUMS.LayoutStorageType.CurrentDrawing;
                var settings = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true };
                var found = Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", d.Document.Database, d.General, settings);
                var temp = Path.Combine(d.Folder, "temp.dst");
                File.WriteAllText(temp, "{}");
                var args = new object[] { found, temp, null };
                var result = Guarded(() => T("Layouts").GetMethod("CreateLayoutsInCurrentDrawing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(New("Layouts", d.Document, d.General, settings), args));

                Assert.True(Succeeded(result), Messages(result) + "\n" + string.Join("\n", d.Session.Dialogs));
                var layouts = LayoutsIn(Path.Combine(d.Folder, "road.dwg"));
                Assert.Equal(11, layouts.Count);
                Assert.Equal(1, layouts["Layout 10 (Alignment 1 [9+00 - 10+00])"]);
                Assert.DoesNotContain("AcSmSheet,", File.ReadAllText(temp));
                Assert.False(d.Document.Database.IsDisposed);
            }
        }

        /// <summary>CREATELAYOUTS with a template layout the drawing lacks: each copy fails, and the job ends reporting
        /// the failure.</summary>
        [Fact]
        public void CreateLayouts_EndsWhenTheTemplateLayoutCantBeCopied()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var settings = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, LayoutName = "Sheet" };
                var found = Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", d.Document.Database, d.General, settings);
                var result = Guarded(() => Call(T("Layouts"), New("Layouts", d.Document, d.General, settings), "CreateLayouts", found));

                Assert.False(Succeeded(result));
                Assert.Contains("No layout Sheet", Messages(result));
            }
        }

        /// <summary>CREATELAYOUTS whose first pass fails (the template layout can't be copied): the sheet drawing it
        /// opened is closed again, not left open.</summary>
        [Fact]
        public void CreateLayouts_ClosesTheDrawingItOpenedWhenTheFirstPassFails()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var settings = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, LayoutName = "Sheet" };
                var found = Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", d.Document.Database, d.General, settings);
                var open = AcadApp.DocumentManager.Count;
                var result = Guarded(() => Call(T("Layouts"), New("Layouts", d.Document, d.General, settings), "CreateLayouts", found));

                Assert.False(Succeeded(result));
                Assert.Equal(open, AcadApp.DocumentManager.Count);
            }
        }

        /// <summary>The check CreateLayoutsForm and UpdateLayoutsForm make before the job: the template layout must hold a
        /// print area block for each view the sheet kind needs ("Layout" holds one: enough for plan only or plan and
        /// profile when both use that block, not for two plan views).</summary>
        [Fact]
        public void CheckLayoutBlocks_WantsAPrintAreaBlockForEachViewOfTheSheet()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                bool Check(LayoutsSettings settings) => (bool)Call(T("Layouts"), null, "CheckLayoutBlocks", d.Document, d.General, settings, new[] { "Layout" }, false);

                Assert.True(Check(new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true }));
                Assert.True(Check(new CreateLayoutsSettings()));
                Assert.False(Check(new CreateLayoutsSettings { PlanAndProfile = false, PlanAndPlan = true }));
            }
        }

        /// <summary>UPDATELAYOUTS' core: in a sheet drawing CREATELAYOUTS made, a viewport panned and zoomed away from its
        /// view shape is aimed at its print area block again (target and height as created).</summary>
        [Fact]
        public void UpdateLayouts_AimsAMovedViewportAtItsViewShapeAgain()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var create = new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true, DrawingNameTemplate = "<DrawingName> sheets" };
                var found = Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", d.Document.Database, d.General, create);
                Assert.True(Succeeded(Guarded(() => Call(T("Layouts"), New("Layouts", d.Document, d.General, create), "CreateLayouts", found))));

                var sheets = AcadApp.DocumentManager.Open(Path.Combine(d.Folder, "road sheets.dwg"), false);
                var db = sheets.Database;
                Autodesk.AutoCAD.Geometry.Point3d target; double height;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var viewport = FirstViewport(tr, db, OpenMode.ForWrite);
                    target = viewport.ViewTarget; height = viewport.ViewHeight;
                    viewport.ViewTarget = new Autodesk.AutoCAD.Geometry.Point3d(-500, 70, 0);
                    viewport.ViewHeight = 1;
                    tr.Commit();
                }
                var layouts = (IList)Call(T("Layouts"), null, "GetLayouts", db, d.General.PlanPrintAreaBlockName, d.General.ProfilePrintAreaBlockName);
                var update = new UpdateLayoutsSettings { PlanAndProfile = false, PlanOnly = true };
                var toUpdate = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(T("AutoCADLayoutBase")));
                foreach (var l in layouts) toUpdate.Add(l);
                var result = Call(T("Layouts"), New("Layouts", sheets, d.General, update), "UpdateLayouts", toUpdate);

                Assert.True(Succeeded(result), Messages(result) + "\n" + string.Join("\n", d.Session.Dialogs));
                Assert.Equal(10, layouts.Count);
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var updated = FirstViewport(tr, db, OpenMode.ForRead);
                    Assert.True(updated.ViewTarget.IsEqualTo(target), updated.ViewTarget + " " + target);
                    Assert.Equal(height, updated.ViewHeight, 6);
                }
            }
        }

        /// <summary>CREATELAYOUTS' profile matchline height with the network "Storm" named for its text: PV A (elevations
        /// 0..100) shows Storm's pipe (stations 100..200, elevations 20..25) and, drawn in it first, a pipe of another
        /// network at elevation 60; at station 150 the matchline follows Storm's pipe (22.5).</summary>
        [Fact]
        public void ProfileMatchline_FollowsThePipeOfTheNamedNetwork()
        {
            using (var s = new AcadSession("../SheetGenerator/profiles.json", "dialog: OK"))
            {
                var db = s.Document.Database;
                string name = "Sewer";
                var sewer = Autodesk.Civil.DatabaseServices.Network.Create(Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument, ref name);
                var networks = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(T("NamedDBObject")));
                networks.Add(New("NamedDBObject", New("DatabaseInfo", db), db.GetObjectId(false, new Handle(90), 0), "Storm"));
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var view = db.GetObjectId(false, new Handle(70), 0);
                    var pipe = new Autodesk.Civil.DatabaseServices.Pipe { NetworkId = sewer, StartPoint = new Autodesk.AutoCAD.Geometry.Point3d(100, -5, 60), EndPoint = new Autodesk.AutoCAD.Geometry.Point3d(200, -5, 60) };
                    ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(pipe);
                    tr.AddNewlyCreatedDBObject(pipe, true);
                    pipe.AddToProfileView(view);
                    ((Autodesk.Civil.DatabaseServices.Part)tr.GetObject(db.GetObjectId(false, new Handle(91), 0), OpenMode.ForWrite)).AddToProfileView(view);
                    var properties = New("ProfileViewProperties", tr.GetObject(view, OpenMode.ForRead), db.Cannoscale.Scale, Autodesk.AutoCAD.Geometry.Matrix3d.Identity);
                    var general = new GeneralSettings { MatchlineTextPipeNetworkNames = { "Storm" } };

                    Assert.Equal(22.5, (double)Call(T("Layouts"), null, "GetMatchlineBlockElevationOffset", tr, db, general, null, properties, null, networks, 150.0, true), 6);
                }
            }
        }

        /// <summary>A plan group "PG" of two site view shapes, as SITEVIEWSHAPES leaves them: print area blocks (scale 10)
        /// whose first attribute holds the sheet id, and closed polylines around them, each with its plan group data (a new
        /// group "PG" unless one is given).</summary>
        internal static object AddSiteViewShapes(Database db, object group = null)
        {
            group = group ?? New("PlanGroup", "PG", db);
            var write = T("SheetGenerator").GetMethods(BindingFlags.NonPublic | BindingFlags.Static).Single(m => m.Name == "WriteSheetGeneratorSiteEntityData" && m.GetParameters()[3].ParameterType == typeof(ObjectId));
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var model = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                foreach (var (x, id) in new[] { (2000.0, "A-1"), (2300.0, "A-2") })
                {
                    var block = new BlockReference(new Autodesk.AutoCAD.Geometry.Point3d(x, 1000, 0), blocks["PrintAreaBlock"]) { ScaleFactors = new Autodesk.AutoCAD.Geometry.Scale3d(10) };
                    model.AppendEntity(block);
                    tr.AddNewlyCreatedDBObject(block, true);
                    var text = new AttributeReference { Tag = "SHEET", TextString = id };
                    block.AttributeCollection.AppendAttribute(text);
                    tr.AddNewlyCreatedDBObject(text, true);
                    var shape = new Polyline { Closed = true, Layer = "0" };
                    foreach (var (dx, dy) in new[] { (0, 0), (300, 0), (300, 200), (0, 200) })
                        shape.AddVertexAt(shape.NumberOfVertices, new Autodesk.AutoCAD.Geometry.Point2d(x + dx, 1000 + dy), 0, 0, 0);
                    model.AppendEntity(shape);
                    tr.AddNewlyCreatedDBObject(shape, true);
                    write.Invoke(null, new[] { tr, Enum.Parse(T("SheetGeneratorEntityType"), "PlanPrintAreaBlock"), block.ObjectId, ObjectId.Null, group });
                    write.Invoke(null, new[] { tr, Enum.Parse(T("SheetGeneratorEntityType"), "PlanViewshape"), shape.ObjectId, block.ObjectId, group });
                }
                tr.Commit();
            }
            return group;
        }

        /// <summary>CREATESITELAYOUTS' view shape list when the settings name another print area block than the plan
        /// group's view shapes were made with: those view shapes are left out (the listing stopped at the first).</summary>
        [Fact]
        public void SiteLayoutList_LeavesOutViewShapesOfAnotherPrintAreaBlock()
        {
            using (var s = new AcadSession(Drawing))
            {
                var group = AddSiteViewShapes(s.Document.Database);
                var found = Call(T("SheetGenerator"), null, "GetSiteLayoutCreateableViewshapePolylines", s.Document.Database, new SiteSettings { PlanPrintAreaBlockName = "Sheet" }, new CreateLayoutsSiteSettings { PlanGroup = "PG" }, group, true);
                Assert.Empty((IList)found);
            }
        }

        /// <summary>CREATESITELAYOUTS' core as CreateLayoutsGridForm hands it on (sheet set mode, the plan group's site view
        /// shapes with their sheet ids): one drawing "road site.dwg", layouts named "PG &lt;sheet id&gt;".</summary>
        private static object CreateSiteSheets(SheetDrawing d, out SiteSettings site, out object group)
        {
            var planGroup = group = AddSiteViewShapes(d.Document.Database);
            var siteSettings = site = new SiteSettings { ViewportScale = "10", CreateMatchlineBlocks = false, LayoutStorageMode = TELBEZO.CIM.SheetGenerator.ENUMS.LayoutStorageType.DrawingSheetSet, SheetSetFile = d.General.SheetSetFile, LayoutNameTemplate = "<PlanGroupName> <PrintAreaBlockSheetNumber>" };
            var settings = new CreateLayoutsSiteSettings { PlanGroup = "PG", DrawingNameTemplate = "<DrawingName> site" };
            var found = Call(T("SheetGenerator"), null, "GetSiteLayoutCreateableViewshapePolylines", d.Document.Database, site, settings, group, true);
            Assert.Equal(2, ((IList)found).Count);
            return Guarded(() => Call(T("Classes.SiteLayouts"), New("Classes.SiteLayouts", d.Document, siteSettings, settings), "CreateSiteLayouts", found, planGroup));
        }

        /// <summary>CREATESITELAYOUTS' core: the plan group's two site view shapes give a sheet drawing with a layout per
        /// sheet id (copied from "Layout", each with a viewport), registered in the sheet set. Matchline blocks are off:
        /// placing them goes through C3D.Shared's GetTrueCentroid, which stays shut behind the product key's refusal.</summary>
        [Fact]
        public void CreateSiteLayouts_MakesALayoutPerSiteViewShape()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var result = CreateSiteSheets(d, out _, out _);

                Assert.True(Succeeded(result), Messages(result) + "\n" + string.Join("\n", d.Session.Dialogs));
                var layouts = LayoutsIn(Path.Combine(d.Folder, "road site.dwg"));
                Assert.Equal(new[] { "PG A-1", "PG A-2" }, layouts.Keys);
                Assert.All(layouts.Values, viewports => Assert.Equal(1, viewports));
            }
        }

        /// <summary>CREATESITELAYOUTS with a template layout the drawing lacks: each copy fails, and the job ends reporting
        /// the failure and closes the sheet drawing it opened.</summary>
        [Fact]
        public void CreateSiteLayouts_EndsWhenTheTemplateLayoutCantBeCopied_ClosingItsDrawing()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var group = AddSiteViewShapes(d.Document.Database);
                var site = new SiteSettings { ViewportScale = "10", CreateMatchlineBlocks = false, LayoutStorageMode = TELBEZO.CIM.SheetGenerator.ENUMS.LayoutStorageType.DrawingSheetSet, SheetSetFile = d.General.SheetSetFile, LayoutNameTemplate = "<PlanGroupName> <PrintAreaBlockSheetNumber>" };
                var settings = new CreateLayoutsSiteSettings { PlanGroup = "PG", DrawingNameTemplate = "<DrawingName> site", LayoutName = "Sheet" };
                var found = Call(T("SheetGenerator"), null, "GetSiteLayoutCreateableViewshapePolylines", d.Document.Database, site, settings, group, true);
                var open = AcadApp.DocumentManager.Count;
                var result = Guarded(() => Call(T("Classes.SiteLayouts"), New("Classes.SiteLayouts", d.Document, site, settings), "CreateSiteLayouts", found, group));

                Assert.False(Succeeded(result));
                Assert.Contains("No layout Sheet", Messages(result));
                Assert.Equal(open, AcadApp.DocumentManager.Count);
            }
        }

        /// <summary>CREATESITELAYOUTS in the current drawing: a layout per site view shape in the drawing itself, which
        /// stays open for the user (its database not disposed).</summary>
        [Fact]
        public void CreateSiteLayoutsInCurrentDrawing_AddsTheLayoutsToTheDrawingItself()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                var group = AddSiteViewShapes(d.Document.Database);
                var site = new SiteSettings { ViewportScale = "10", CreateMatchlineBlocks = false, LayoutNameTemplate = "<PlanGroupName> <PrintAreaBlockSheetNumber>" };
                var settings = new CreateLayoutsSiteSettings { PlanGroup = "PG" };
                var found = Call(T("SheetGenerator"), null, "GetSiteLayoutCreateableViewshapePolylines", d.Document.Database, site, settings, group, true);
                var temp = Path.Combine(d.Folder, "temp.dst");
                File.WriteAllText(temp, "{}");
                var args = new[] { found, group, temp, null };
                var result = Guarded(() => T("Classes.SiteLayouts").GetMethod("CreateSiteLayoutsInCurrentDrawing", Any).Invoke(New("Classes.SiteLayouts", d.Document, site, settings), args));

                Assert.True(Succeeded(result), Messages(result) + "\n" + string.Join("\n", d.Session.Dialogs));
                Assert.Equal(new[] { "Layout", "PG A-1", "PG A-2" }, LayoutsIn(Path.Combine(d.Folder, "road.dwg")).Keys);
                Assert.False(d.Document.Database.IsDisposed);
            }
        }

        /// <summary>UPDATESITELAYOUTS' core: the sheets the sheet set lists (`SiteLayouts.GetLayoutsInSheetSet`, file and
        /// layout, as `UpdateSiteLayoutsInDST` takes them), each drawing opened, updated and saved: a viewport panned and
        /// zoomed away from its site view shape is aimed at its print area block again.</summary>
        [Fact]
        public void UpdateSiteLayouts_AimsAMovedViewportAtItsSiteViewShapeAgain()
        {
            using (var d = new SheetDrawing("dialog: OK"))
            {
                Assert.True(Succeeded(CreateSiteSheets(d, out var site, out var group)));

                var file = Path.Combine(d.Folder, "road site.dwg");
                Autodesk.AutoCAD.Geometry.Point3d target; double height;
                var sheets = AcadApp.DocumentManager.Open(file, false);
                using (var tr = sheets.Database.TransactionManager.StartTransaction())
                {
                    var viewport = FirstViewport(tr, sheets.Database, OpenMode.ForWrite, "PG A-1");
                    target = viewport.ViewTarget; height = viewport.ViewHeight;
                    viewport.ViewTarget = new Autodesk.AutoCAD.Geometry.Point3d(-500, 70, 0);
                    viewport.ViewHeight = 1;
                    tr.Commit();
                }
                sheets.CloseAndSave(file);

                var listed = (IList)Call(T("Classes.SiteLayouts"), null, "GetLayoutsInSheetSet", d.General.SheetSetFile, site.PlanPrintAreaBlockName, site.PlanViewshapeLayer, group);
                var tuple = typeof(Tuple<,>).MakeGenericType(typeof(string), T("AutoCADLayoutBase"));
                var tuples = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(tuple));
                foreach (var t in listed) tuples.Add(Activator.CreateInstance(tuple, t.GetType().GetProperty("Item1").GetValue(t), t.GetType().GetProperty("Item2").GetValue(t)));
                var result = Call(T("Classes.SiteLayouts"), New("Classes.SiteLayouts", d.Document, site, new UpdateSiteLayoutsSettings { PlanGroup = "PG" }), "UpdateSiteLayoutsInDST", tuples, group, false, "");

                Assert.True(Succeeded(result), Messages(result) + "\n" + string.Join("\n", d.Session.Dialogs));
                Assert.Equal(2, tuples.Count);
                using (var db = new Database(false, true))
                {
                    db.ReadDwgFile(file, FileShare.Read, true, null);
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        var updated = FirstViewport(tr, db, OpenMode.ForRead, "PG A-1");
                        Assert.True(updated.ViewTarget.IsEqualTo(target), updated.ViewTarget + " " + target);
                        Assert.Equal(height, updated.ViewHeight, 6);
                    }
                }
            }
        }
    }
}
