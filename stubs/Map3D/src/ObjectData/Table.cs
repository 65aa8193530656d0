// Stand-in for Autodesk.Gis.Map.ObjectData.Table: an object data table, its field names, and the row of values of a
// drawing object it is attached to.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Table
    {
        private readonly ObjectDataTable _data;

        internal Table(ObjectDataTable data) { _data = data; }

        public string Name => _data.Name;
        public IList<string> FieldNames => _data.FieldNames;

        /// <summary>The values of the object's row, one for each field (null when the object has none).</summary>
        public IList<object> GetObjectValues(ObjectId id) => _data.Records.TryGetValue(id.Handle.Value, out var values) ? values : null;
    }
}
