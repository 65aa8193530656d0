// Stand-in for System.Windows.Media.Imaging.JpegBitmapEncoder of PresentationCore.
namespace System.Windows.Media.Imaging
{
    public class JpegBitmapEncoder : BitmapEncoder
    {
        internal override System.Drawing.Imaging.ImageFormat Format => System.Drawing.Imaging.ImageFormat.Jpeg;
    }
}
