// Stand-in for Revit's Autodesk.Revit.DB.Element (members SpreadsheetLink calls): its parameters by name; DeleteEntity
// removes the element's entity of a schema (true when it had one).
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public ParameterMap ParametersMap => new ParameterMap(Parameters);

        public bool DeleteEntity(Schema schema) => Entities.Remove(schema.GUID);
    }
}
