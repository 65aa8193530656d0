// Stand-in for Revit's Autodesk.Revit.DB.Element (members SpreadsheetLink calls): its parameters by name; DeleteEntity
// removes the element's entity of a schema (true when it had one), in an open transaction as Revit asks.
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public ParameterMap ParametersMap => new ParameterMap(Parameters);

        public bool DeleteEntity(Schema schema)
        {
            Document?.CheckModifiable();
            if (!Entities.Remove(schema.GUID)) return false;
            Document?.MarkModified(Id);
            return true;
        }
    }
}
