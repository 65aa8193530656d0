// Stand-in for Autodesk.Civil.DatabaseServices.CorridorCollection: a drawing's corridors, by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.Civil.DatabaseServices
{
    public class CorridorCollection : IEnumerable<ObjectId>
    {
        private readonly Database _database;

        internal CorridorCollection(Database database) { _database = database; }

        public ObjectId this[string name] =>
            CivilData.Objects<Corridor>(_database).FirstOrDefault(c => c.Name == name)?.ObjectId ?? throw new Exception(ErrorStatus.KeyNotFound, name);

        public IEnumerator<ObjectId> GetEnumerator() => CivilData.Ids<Corridor>(_database).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
