// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartsListCollection: the ids of the drawing's parts lists.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PartsListCollection : IEnumerable<ObjectId>
    {
        private readonly Database database;

        internal PartsListCollection(Database database) { this.database = database; }

        public int Count => Ids().Count;

        public ObjectId this[string name] => Ids().FirstOrDefault(id => ((PartsList)id.GetObject(OpenMode.ForRead)).Name == name);

        private List<ObjectId> Ids() => CivilData.Objects<PartsList>(database).Where(p => !p.IsErased).Select(p => p.ObjectId).ToList();

        public IEnumerator<ObjectId> GetEnumerator() => Ids().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
