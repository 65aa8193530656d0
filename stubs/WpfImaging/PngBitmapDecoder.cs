// Stand-in for System.Windows.Media.Imaging.PngBitmapDecoder of PresentationCore: decodes a PNG
// stream with System.Drawing into its one frame.
using System.Collections.ObjectModel;
using System.IO;

namespace System.Windows.Media.Imaging
{
    public class PngBitmapDecoder
    {
        public PngBitmapDecoder(Stream bitmapStream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            // The bitmap is copied so it no longer needs the source stream
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(bitmapStream))
            {
                Frames = new ReadOnlyCollection<BitmapFrame>(new[] { new BitmapFrame(new System.Drawing.Bitmap(image)) });
            }
        }

        public ReadOnlyCollection<BitmapFrame> Frames { get; }
    }
}
