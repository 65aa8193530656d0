// Stand-in for PresentationCore's System.Windows.Media.Imaging.PngBitmapDecoder. No image is decoded
// under Mono: the decoder has no frames.
using System.IO;

namespace System.Windows.Media.Imaging
{
    public sealed class PngBitmapDecoder : BitmapDecoder
    {
        public PngBitmapDecoder(Stream bitmapStream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            if (bitmapStream == null) throw new ArgumentNullException(nameof(bitmapStream));
        }
    }
}
