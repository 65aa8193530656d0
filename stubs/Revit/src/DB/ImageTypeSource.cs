// Stand-in for Revit's Autodesk.Revit.DB.ImageTypeSource: where an image comes from.
namespace Autodesk.Revit.DB
{
    public enum ImageTypeSource
    {
        Import,
        Link
    }
}
