// Stands in for Autodesk.Revit.DB.Element.DeleteEntity: removes the element's entity of a schema (true when it had one).
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public bool DeleteEntity(Schema schema) => Entities.Remove(schema.GUID);
    }
}
