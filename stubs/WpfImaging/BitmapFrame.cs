// Stand-in for System.Windows.Media.Imaging.BitmapFrame of PresentationCore: one image of a decoder or
// encoder.
namespace System.Windows.Media.Imaging
{
    public class BitmapFrame : BitmapSource
    {
        internal BitmapFrame(System.Drawing.Bitmap bitmap) : base(bitmap)
        {
        }

        public static BitmapFrame Create(BitmapSource source)
        {
            return new BitmapFrame(source.Bitmap);
        }
    }
}
