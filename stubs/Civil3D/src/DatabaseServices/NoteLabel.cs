// Stand-in for Autodesk.Civil.DatabaseServices.NoteLabel: a free-standing Civil 3D note.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class NoteLabel : Label
    {
        public static ObjectId Create(Database db, Point3d location) => Add(db, new NoteLabel(), location);
    }
}
