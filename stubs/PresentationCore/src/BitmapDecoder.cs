// Stand-in for PresentationCore's System.Windows.Media.Imaging.BitmapDecoder: the frames of an image stream.
using System.Collections.ObjectModel;

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapDecoder
    {
        public virtual ReadOnlyCollection<BitmapFrame> Frames { get; protected set; } = new ReadOnlyCollection<BitmapFrame>(new BitmapFrame[0]);
    }
}
