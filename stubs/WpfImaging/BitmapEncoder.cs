// Stand-in for System.Windows.Media.Imaging.BitmapEncoder of PresentationCore: saves its first frame
// in the encoder's format with System.Drawing.
using System.Collections.Generic;
using System.IO;

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapEncoder
    {
        public IList<BitmapFrame> Frames { get; } = new List<BitmapFrame>();

        internal abstract System.Drawing.Imaging.ImageFormat Format { get; }

        public void Save(Stream stream)
        {
            if (Frames.Count == 0)
            {
                throw new InvalidOperationException("The encoder has no frame to save.");
            }
            Frames[0].Bitmap.Save(stream, Format);
        }
    }
}
