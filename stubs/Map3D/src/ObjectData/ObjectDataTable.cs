// Part of the Map 3D stand-in (no Map 3D counterpart): an object data table as the drawing keeps it: its name, field
// names and a row of values for each drawing object it is attached to, by handle
// ({ "$type": "ObjectDataTable", "Name": "Parcels", "FieldNames": [ "OWNER" ], "Records": { "100": [ "Smith" ] } }).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Gis.Map.ObjectData
{
    public class ObjectDataTable : DBObject
    {
        public string Name { get; set; } = string.Empty;
        public List<string> FieldNames { get; set; } = new List<string>();
        public Dictionary<long, List<object>> Records { get; set; } = new Dictionary<long, List<object>>();
    }
}
