// Stand-in for Autodesk.Aec.PropertyData.DatabaseServices.PropertySet: the values of one property set definition on
// the object that owns the set, by property id (a definition's Id is the index of its value)
// ({ "$type": "PropertySet", "OwnerId": 100, "PropertySetDefinition": 50, "Values": [ "City" ] }).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertySet : DBObject
    {
        public ObjectId PropertySetDefinition { get; set; }
        public List<object> Values { get; set; } = new List<object>();

        public object GetAt(int id) => id < Values.Count ? Values[id] : null;
    }
}
