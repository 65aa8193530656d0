// Part of the AutoCAD stand-in (no AutoCAD counterpart): opens a drawing file as the active document
// (as AutoCAD does when a user opens it) and saves it back.
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.AutoCAD.StandIn
{
    public static class Session
    {
        /// <summary>When set, what the Editor writes also goes to the console as it is written.</summary>
        public static bool EchoToConsole { get; set; }

        public static Document Open(string drawingPath, Script script)
        {
            var db = new Database(false, true);
            db.ReadDwgFile(drawingPath, FileShare.Read, true, null);
            return Activate(db, Path.GetFileName(drawingPath), script);
        }

        /// <summary>Makes a database the active document's.</summary>
        public static Document Activate(Database db, string name, Script script)
        {
            var doc = new Document(db, name, script ?? new Script(null));
            AcadApp.DocumentManager.Documents.Add(doc);
            AcadApp.DocumentManager.MdiActiveDocument = doc;
            HostApplicationServices.WorkingDatabase = db;
            var implied = doc.Script.PickFirst.Where(h => db.Lookup(h) != null).Select(h => new ObjectId(db, h)).ToArray();
            doc.Editor.SetImpliedSelection(implied);
            return doc;
        }

        public static void Close(Document doc)
        {
            AcadApp.DocumentManager.Documents.Remove(doc);
            if (AcadApp.DocumentManager.MdiActiveDocument == doc)
                AcadApp.DocumentManager.MdiActiveDocument = AcadApp.DocumentManager.Documents.LastOrDefault();
            HostApplicationServices.WorkingDatabase = AcadApp.DocumentManager.MdiActiveDocument?.Database;
        }
    }
}
