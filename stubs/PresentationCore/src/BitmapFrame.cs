// Stand-in for PresentationCore's System.Windows.Media.Imaging.BitmapFrame: one frame of a decoded image.
namespace System.Windows.Media.Imaging
{
    public abstract class BitmapFrame : BitmapSource
    {
    }
}
