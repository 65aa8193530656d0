// Stand-in for Autodesk.Aec.PropertyData.DatabaseServices.PropertySetDefinition: a named list of properties
// ({ "$type": "PropertySetDefinition", "Name": "Pipes", "Definitions": [ { "Name": "Owner" } ] }).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertySetDefinition : DBObject
    {
        public string Name { get; set; } = string.Empty;
        public PropertyDefinitionCollection Definitions { get; set; } = new PropertyDefinitionCollection();
    }
}
