// Stand-in for Revit's Autodesk.Revit.DB.Element (members SpreadsheetLink calls): its parameters by name.
namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public ParameterMap ParametersMap => new ParameterMap(Parameters);
    }
}
