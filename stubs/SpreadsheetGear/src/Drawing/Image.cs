// Stands in for SpreadsheetGear.Drawing.Image: renders a shape's picture as a System.Drawing image.
using SpreadsheetGear.Shapes;

namespace SpreadsheetGear.Drawing
{
    public class Image
    {
        private readonly IShape shape;

        public Image(IShape shape) { this.shape = shape; }

        public System.Drawing.Bitmap GetBitmap() => new System.Drawing.Bitmap(GetImage(shape.PictureFormat));

        public static System.Drawing.Image GetImage(IPictureFormat pictureFormat) => System.Drawing.Image.FromStream(pictureFormat.ImageStream);
    }
}
