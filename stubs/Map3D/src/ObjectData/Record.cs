// Stand-in for Autodesk.Gis.Map.ObjectData.Record: the values an object holds in one object data table.
using System.Collections.Generic;
using Autodesk.Gis.Map.Utilities;

namespace Autodesk.Gis.Map.ObjectData
{
    public class Record
    {
        private readonly IList<object> _values;

        internal Record(string tableName, IList<object> values) { TableName = tableName; _values = values; }

        public string TableName { get; }
        public int Count => _values.Count;
        public MapValue this[int index] => new MapValue(_values[index]);
    }
}
