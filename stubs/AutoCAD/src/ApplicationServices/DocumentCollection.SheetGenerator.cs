// Part of the stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentCollection (members SheetGenerator calls):
// opening a drawing file as a new active document (answering its prompts from the active one's script), the
// document of a database, and making a document current.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class DocumentCollection
    {
        public Document Open(string fileName, bool forReadOnly) => Open(fileName, forReadOnly, null);

        public Document Open(string fileName, bool forReadOnly, string password)
        {
            var db = new Database(false, true);
            db.ReadDwgFile(fileName, System.IO.FileShare.Read, true, password);
            return StandIn.Session.Activate(db, fileName, MdiActiveDocument?.Script);
        }

        public Document GetDocument(Database database) => Documents.FirstOrDefault(d => d.Database == database);
    }
}
