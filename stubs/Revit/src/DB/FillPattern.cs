// Stand-in for Revit's Autodesk.Revit.DB.FillPattern: a fill pattern's definition (its target only).
namespace Autodesk.Revit.DB
{
    public partial class FillPattern
    {
        public FillPatternTarget Target { get; set; }
    }
}
