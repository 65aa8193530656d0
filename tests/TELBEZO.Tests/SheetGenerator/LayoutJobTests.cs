using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// The layout jobs behind the licence check (CREATELAYOUTS, CREATESITELAYOUTS, UPDATELAYOUTS, UPDATESITELAYOUTS), as
    /// their windows hand them on, on the stand-in drawing: view shapes 0+00..10+00 first, then a sheet layout "Layout"
    /// holding a print area block (the template each new layout is copied from), saved as a drawing file beside an
    /// empty sheet set file whose new sheets go to the same folder.
    /// </summary>
    [Collection("Acad")]
    public class LayoutJobTests
    {
        private static readonly BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>Runs a job on a thread of its own and fails the test if it doesn't end (the product's copy loops
        /// retry for ever when a copy keeps failing).</summary>
        private static object Guarded(Func<object> job)
        {
            object result = null; Exception error = null;
            var thread = new Thread(() => { try { result = job(); } catch (Exception e) { error = e; } }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the job did not end");
            if (error != null) throw new TargetInvocationException(error);
            return result;
        }

        private static bool Succeeded(object result) => (bool)T("ProcessResult").GetField("Success", Any).GetValue(result);

        private static string Messages(object result) =>
            string.Join("\n", ((IEnumerable)T("ProcessResult").GetField("Messages", Any).GetValue(result)).Cast<object>().Select(m => m.GetType().GetProperty("Text", Any)?.GetValue(m) ?? m));

        /// <summary>The layouts of a saved drawing (by tab order) and the viewports on each.</summary>
        private static System.Collections.Generic.Dictionary<string, int> LayoutsIn(string file)
        {
            using (var db = new Database(false, true))
            {
                db.ReadDwgFile(file, FileShare.Read, true, null);
                using (var tr = db.TransactionManager.StartTransaction())
                    return ((DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead)).Cast<DBDictionaryEntry>()
                        .Select(e => (Layout)tr.GetObject(e.Value, OpenMode.ForRead)).OrderBy(l => l.TabOrder)
                        .ToDictionary(l => l.LayoutName, l => ((BlockTableRecord)tr.GetObject(l.BlockTableRecordId, OpenMode.ForRead)).Cast<ObjectId>().Count(id => tr.GetObject(id, OpenMode.ForRead) is Viewport));
            }
        }

        /// <summary>The drawing the layout jobs start from, saved as "road.dwg" in a folder of its own and opened again
        /// under its full path (as AutoCAD names an open drawing).</summary>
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
                General = new GeneralSettings { SheetSetFile = Path.Combine(Folder, "sheets.dst") };
                File.WriteAllText(General.SheetSetFile, "{\"NewSheetLocation\":{\"FileName\":" + Newtonsoft.Json.JsonConvert.ToString(Folder) + "}}");
                Call(T("ViewShapes"), New("ViewShapes", Session.Document, General, new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" }), "CreateOrUpdate");
                var db = Session.Document.Database;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    var paper = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.PaperSpace], OpenMode.ForWrite);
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
    }
}
