// Stand-in for Revit's Autodesk.Revit.DB.ImageFileType: the file type of an exported image (the values used).
namespace Autodesk.Revit.DB
{
    public enum ImageFileType
    {
        JPEGMedium
    }
}
