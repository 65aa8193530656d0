// Stand-in for Revit's Autodesk.Revit.DB.Definition (member OccupantFlowAnalyzer calls): the spec of the parameter's values.
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public ForgeTypeId GetSpecTypeId() => GetDataType();
    }
}
