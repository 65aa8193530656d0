// Stand-in for Autodesk.Gis.Map.ObjectData.FieldDefinitions: the fields of an object data table, in order.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Gis.Map.ObjectData
{
    public class FieldDefinitions
    {
        private readonly List<FieldDefinition> _fields;

        internal FieldDefinitions(IEnumerable<string> names) { _fields = names.Select(n => new FieldDefinition(n)).ToList(); }

        public int Count => _fields.Count;
        public FieldDefinition this[int index] => _fields[index];
    }
}
