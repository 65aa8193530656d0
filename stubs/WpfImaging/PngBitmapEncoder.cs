// Stand-in for System.Windows.Media.Imaging.PngBitmapEncoder of PresentationCore.
namespace System.Windows.Media.Imaging
{
    public class PngBitmapEncoder : BitmapEncoder
    {
        internal override System.Drawing.Imaging.ImageFormat Format => System.Drawing.Imaging.ImageFormat.Png;
    }
}
