// Stand-in for Revit's Autodesk.Revit.DB.ElementType (members InvisibilityAdvisor calls): a preview picture of the type (blank: the stand-in draws nothing).
namespace Autodesk.Revit.DB
{
    public partial class ElementType
    {
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => new System.Drawing.Bitmap(size.Width, size.Height);
    }
}
