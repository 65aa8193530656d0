// Stand-in for Autodesk.Civil.DatabaseServices.CogoPointCollection: the drawing's COGO points.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class CogoPointCollection : IEnumerable<ObjectId>
    {
        private readonly Database _db;

        internal CogoPointCollection(Database db) { _db = db; }

        public int Count => CivilData.Objects<CogoPoint>(_db).Count();

        /// <summary>Erases the point (inside the running transaction, when there is one).</summary>
        public void Remove(ObjectId pointId) => pointId.GetObject(OpenMode.ForWrite).Erase();

        public IEnumerator<ObjectId> GetEnumerator() => CivilData.Ids<CogoPoint>(_db).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
