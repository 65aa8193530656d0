// Stand-in for Autodesk.Civil.DatabaseServices.PointDescriptionKeySetCollection: the description key sets of a drawing, by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class PointDescriptionKeySetCollection : IEnumerable<ObjectId>
    {
        private readonly Database _db;

        private PointDescriptionKeySetCollection(Database db) { _db = db; }

        public static PointDescriptionKeySetCollection GetPointDescriptionKeySets(Database database) => new PointDescriptionKeySetCollection(database);

        private IEnumerable<PointDescriptionKeySet> Sets => CivilData.Objects<PointDescriptionKeySet>(_db);

        public int Count => Sets.Count();

        public bool Contains(string name) => Sets.Any(s => string.Equals(s.Name, name, System.StringComparison.OrdinalIgnoreCase));

        public ObjectId this[string name] =>
            Sets.FirstOrDefault(s => string.Equals(s.Name, name, System.StringComparison.OrdinalIgnoreCase))?.ObjectId
            ?? throw new System.ArgumentException("No description key set named " + name);

        public ObjectId Add(string name)
        {
            if (Contains(name)) throw new System.ArgumentException("A description key set named " + name + " already exists.");
            return _db.AddObject(new PointDescriptionKeySet { Name = name }, ObjectId.Null);
        }

        public IEnumerator<ObjectId> GetEnumerator() => Sets.Select(s => s.ObjectId).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
