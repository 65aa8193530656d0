// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxXYZ (members the dashboard DAL calls): whether a view's crop box is on and may be changed.
namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxXYZ
    {
        public bool Enabled { get; set; } = true;
        public bool IsReadOnly { get; set; }
    }
}
