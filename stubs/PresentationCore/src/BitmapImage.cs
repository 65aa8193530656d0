// Stand-in for PresentationCore's System.Windows.Media.Imaging.BitmapImage: an image read from a file; keeps its address.
namespace System.Windows.Media.Imaging
{
    public class BitmapImage : BitmapSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource ?? throw new ArgumentNullException(nameof(uriSource));
        }

        public Uri UriSource { get; set; }
    }
}
