// Stand-in for System.Windows.Media.Imaging.BitmapSource of PresentationCore: an image held as a
// System.Drawing bitmap.
namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource
    {
        internal System.Drawing.Bitmap Bitmap { get; }

        protected BitmapSource(System.Drawing.Bitmap bitmap)
        {
            Bitmap = bitmap;
        }
    }
}
