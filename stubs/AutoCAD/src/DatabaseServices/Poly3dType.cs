// Stand-in for Autodesk.AutoCAD.DatabaseServices.Poly3dType.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Poly3dType
    {
        SimplePoly = 0,
        QuadSplinePoly = 1,
        CubicSplinePoly = 2
    }
}
