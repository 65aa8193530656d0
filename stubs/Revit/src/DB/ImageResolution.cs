// Stand-in for Revit's Autodesk.Revit.DB.ImageResolution: the resolution of an exported image (the values used).
namespace Autodesk.Revit.DB
{
    public enum ImageResolution
    {
        DPI_72
    }
}
