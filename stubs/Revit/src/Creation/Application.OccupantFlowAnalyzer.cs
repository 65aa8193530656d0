// Stand-in for Revit's Autodesk.Revit.Creation.Application (member OccupantFlowAnalyzer calls): geometry options.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public Options NewGeometryOptions() => new Options();
    }
}
