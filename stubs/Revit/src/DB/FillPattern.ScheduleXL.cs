// Stand-in for Revit's Autodesk.Revit.DB.FillPattern (members ScheduleXL calls): whether the pattern is a solid fill.
namespace Autodesk.Revit.DB
{
    public partial class FillPattern
    {
        public bool IsSolidFill { get; set; }
    }
}
