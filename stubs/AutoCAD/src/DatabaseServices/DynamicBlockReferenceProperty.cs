// Stand-in for Autodesk.AutoCAD.DatabaseServices.DynamicBlockReferenceProperty: a dynamic block's parameter on an
// insert (its name, value, whether it can be set, and the values it allows; none are allowed when the list is empty).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DynamicBlockReferenceProperty
    {
        public string PropertyName { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
        public List<object> AllowedValues { get; set; } = new List<object>();

        public object[] GetAllowedValues() => AllowedValues.ToArray();
    }

    public class DynamicBlockReferencePropertyCollection : List<DynamicBlockReferenceProperty>
    {
    }
}
