// Stand-in for Revit's Autodesk.Revit.DB.ImageType: an image of the document, imported or linked from a file.
namespace Autodesk.Revit.DB
{
    public partial class ImageType : ElementType
    {
        public ImageTypeSource Source { get; set; } = ImageTypeSource.Import;

        public string Path { get; set; } = string.Empty;
    }
}
