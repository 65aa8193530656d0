// Stand-in for Autodesk.Gis.Map.Constants.OpenMode: how object data records are opened.
namespace Autodesk.Gis.Map.Constants
{
    public enum OpenMode
    {
        OpenForRead = 0,
        OpenForWrite = 1
    }
}
