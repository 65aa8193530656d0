// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxXYZ (members the dashboard DAL calls): whether a view's crop box may be changed.
namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxXYZ
    {
        public bool IsReadOnly { get; set; }
    }
}
