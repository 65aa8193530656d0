// Stand-in for PresentationCore's System.Windows.Media.Imaging.BitmapSource: an image made of pixels.
namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : System.Windows.Media.ImageSource
    {
    }
}
