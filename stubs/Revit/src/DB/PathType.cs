// Stand-in for Revit's Autodesk.Revit.DB.PathType: whether a stored file path is relative to the project or absolute.
namespace Autodesk.Revit.DB
{
    public enum PathType
    {
        Relative = 0,
        Absolute = 1,
        Server = 2
    }
}
