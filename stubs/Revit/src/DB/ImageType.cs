// Stand-in for Revit's Autodesk.Revit.DB.ImageType: the type of a raster image loaded in the project.
namespace Autodesk.Revit.DB
{
    public class ImageType : ElementType
    {
    }
}
