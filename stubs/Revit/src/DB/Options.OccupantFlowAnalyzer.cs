// Stand-in for Revit's Autodesk.Revit.DB.Options (member OccupantFlowAnalyzer calls): the detail level asked for.
namespace Autodesk.Revit.DB
{
    public partial class Options
    {
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Undefined;
    }
}
