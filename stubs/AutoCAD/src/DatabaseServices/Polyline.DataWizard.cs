// Stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline: made with room for a number of vertices.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline
    {
        public Polyline() { }
        public Polyline(int vertices) { }
    }
}
