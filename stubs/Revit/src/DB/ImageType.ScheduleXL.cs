// Stand-in for Revit's Autodesk.Revit.DB.ImageType (members ScheduleXL calls): an image type imported from a file.
namespace Autodesk.Revit.DB
{
    public partial class ImageType
    {
        public static ImageType Create(Document document, string path)
        {
            if (!System.IO.File.Exists(path)) throw new Exceptions.ArgumentException("The image file does not exist: " + path);
            return document.Add(new ImageType { Name = System.IO.Path.GetFileName(path), Path = path, Source = ImageTypeSource.Import });
        }
    }
}
