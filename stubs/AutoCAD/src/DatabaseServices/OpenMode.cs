// Stand-in for Autodesk.AutoCAD.DatabaseServices.OpenMode.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1,
        ForNotify = 2
    }
}
