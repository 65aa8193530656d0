// Properties.Resources (018's designer piece): the images the forms read that its piece does not list, and the two
// image accessors the forms call. The art is not in the tree: every image is a blank placeholder in Resources.resx.
using System.Drawing;

namespace TELBEZO.CIM.SheetGenerator.Properties
{
    internal partial class Resources
    {
        internal static Bitmap Browse => (Bitmap)ResourceManager.GetObject("Browse", Culture);
        internal static Bitmap Select_16x16 => (Bitmap)ResourceManager.GetObject("Select_16x16", Culture);
        internal static Bitmap Zoom_16x16 => (Bitmap)ResourceManager.GetObject("Zoom_16x16", Culture);
        internal static Bitmap Zoom_I => (Bitmap)ResourceManager.GetObject("Zoom_I", Culture);
        internal static Bitmap FindSheet => (Bitmap)ResourceManager.GetObject("FindSheet", Culture);
        internal static Bitmap move_down => (Bitmap)ResourceManager.GetObject("move_down", Culture);
        internal static Bitmap move_to_bottom => (Bitmap)ResourceManager.GetObject("move_to_bottom", Culture);
        internal static Bitmap move_up => (Bitmap)ResourceManager.GetObject("move_up", Culture);

        internal static Image SelectIcon() => Select_16x16;
        internal static Image GetPickImage() => Select_16x16;
    }
}
