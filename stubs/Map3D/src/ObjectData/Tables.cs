// Stand-in for Autodesk.Gis.Map.ObjectData.Tables: a drawing's object data tables by name.
using System.Collections.Specialized;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Tables
    {
        private readonly Database _database;

        internal Tables(Database database) { _database = database; }

        private System.Collections.Generic.IEnumerable<Table> All() =>
            _database.AllObjects.OfType<ObjectDataTable>().Select(t => new Table(t));

        public StringCollection GetTableNames()
        {
            var names = new StringCollection();
            names.AddRange(All().Select(t => t.Name).ToArray());
            return names;
        }

        public Table this[string name] =>
            All().FirstOrDefault(t => t.Name == name) ?? throw new System.Collections.Generic.KeyNotFoundException(name);
    }
}
