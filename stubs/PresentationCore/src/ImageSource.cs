// Stand-in for PresentationCore's System.Windows.Media.ImageSource: the base of images.
namespace System.Windows.Media
{
    public abstract class ImageSource
    {
    }
}
