// Stand-in for Revit's Autodesk.Revit.DB.ImageImportOptions: where and at what resolution an image is placed on import.
namespace Autodesk.Revit.DB
{
    public class ImageImportOptions
    {
        public BoxPlacement Placement { get; set; } = BoxPlacement.Center;
        public XYZ RefPoint { get; set; } = XYZ.Zero;
        public int Resolution { get; set; } = 72;
    }
}
