// Part of the Civil 3D stand-in (no Civil 3D counterpart): finds the Civil objects of a drawing
// (drawn ones in model space, others such as sites, point groups and styles kept unowned).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    internal static class CivilData
    {
        internal static IEnumerable<T> Objects<T>(Database db) where T : Autodesk.AutoCAD.DatabaseServices.DBObject =>
            db.AllObjects.OfType<T>().OrderBy(o => o.HandleValue).ToList();

        internal static ObjectIdCollection Ids<T>(Database db) where T : Autodesk.AutoCAD.DatabaseServices.DBObject =>
            new ObjectIdCollection(Objects<T>(db).Select(o => o.ObjectId).ToArray());
    }
}
