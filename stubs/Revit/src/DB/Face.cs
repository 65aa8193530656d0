// Stand-in for Revit's Autodesk.Revit.DB.Face: a bounded face of a solid, with a reference to its element.
namespace Autodesk.Revit.DB
{
    public abstract partial class Face : GeometryObject
    {
        public Reference Reference { get; internal set; }
    }
}
