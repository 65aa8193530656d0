// Stand-in for Autodesk.Civil.PointNotOnEntityException: a point asked for that lies off the object (a surface's
// elevation outside its triangles).
namespace Autodesk.Civil
{
    public class PointNotOnEntityException : CivilException
    {
        public PointNotOnEntityException(string message) : base(message) { }
    }
}
