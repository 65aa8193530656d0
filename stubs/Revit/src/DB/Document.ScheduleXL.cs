// Stand-in for Revit's Autodesk.Revit.DB.Document (members ScheduleXL calls): whether the document is still open, and an
// image imported into a view (an image type and an instance of it placed in the view).
namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>A document is valid while it is open (closing takes it out of the application's open documents).</summary>
        public bool IsValidObject => Application == null || Application.OpenDocuments.Contains(this);

        public bool Import(string file, ImageImportOptions options, View view, out Element element)
        {
            ImageType type = ImageType.Create(this, file);
            element = Add(new ImageInstance { TypeId = type.Id, OwnerViewId = view.Id, Location = options.RefPoint });
            return true;
        }
    }

    /// <summary>Stand-in for Revit's ImageInstance: an image type placed in a view at a point.</summary>
    public class ImageInstance : Element
    {
        public XYZ Location { get; set; }
    }
}
