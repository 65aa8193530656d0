// Stand-in for Autodesk.Gis.Map.ObjectData.FieldDefinition: one field of an object data table.
namespace Autodesk.Gis.Map.ObjectData
{
    public class FieldDefinition
    {
        internal FieldDefinition(string name) { Name = name; }

        public string Name { get; }
    }
}
