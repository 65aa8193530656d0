/*
 * Pulls the preview thumbnail out of a structured-storage StorageInfo and returns it as a
 * System.Drawing image, plus its PNG bytes. ExtractPreviewImage reads the stream named THUMBNAIL,
 * finds where the PNG signature starts in those bytes and drops everything before it. It then
 * decodes the first frame with WPF, re-encodes it as PNG and loads that into a Bitmap. Each
 * private helper serves one step of that path. Whenever a step yields nothing, a blank 128x128
 * bitmap is returned and the out bytes stay null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using System.IO.Packaging;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FileReader
{
    internal class PreviewImageFunctions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Image ExtractPreviewImage(StorageInfo sourceStorageInfo, out byte[] pngImageBinaryData)
        {
            // Set first so that every early return leaves the out bytes null; only a successful
            // re-encode assigns them.
            pngImageBinaryData = null;

            byte[] ThumbnailImageBytes = GetEmbeddedThumbnailImageBytes(sourceStorageInfo);
            // A missing (null) or empty THUMBNAIL stream yields a blank 128x128 bitmap; a clone is
            // returned because the original is disposed when the using block ends.
            if (ThumbnailImageBytes == null || ThumbnailImageBytes.Length == 0)
            {
                using (var compatibleBitmap = new Bitmap(128, 128))
                {
                    return (Bitmap)compatibleBitmap.Clone();
                }
            }

            int indexOfPngMarker = GetIndexOfPngStart(ThumbnailImageBytes);

            // GetIndexOfPngStart returns 0 when no signature is found, so 0 is taken as no PNG and
            // again gives the blank bitmap.
            if (indexOfPngMarker == 0)
            {
                using (var compatibleBitmap = new Bitmap(128, 128))
                {
                    return (Bitmap)compatibleBitmap.Clone();
                }
            }

            // Size of the tail from the signature to the end: for 100 bytes with the signature at
            // 20, GetUpperBound gives 99, so 99 - 20 + 1 = 80 bytes.
            byte[] ActualThumbnailImageBytes = new byte[ThumbnailImageBytes.GetUpperBound(0) - indexOfPngMarker + 1];

            using (var m = new MemoryStream(ThumbnailImageBytes))
            {
                // We found the index, we'll toss everything before it, leaving us the actual png thumbnail to convert to a format we can send back to the caller.
                m.Position = indexOfPngMarker;
                m.Read(ActualThumbnailImageBytes, 0, ActualThumbnailImageBytes.Length);
            }

            byte[] realLivePng = null;

            if (ActualThumbnailImageBytes != null)
            {
                using (var thumbnailDataStream = new MemoryStream(ActualThumbnailImageBytes))
                {
                    // Only the first frame is decoded; it is then re-encoded into a fresh PNG byte
                    // array.
                    var decoder = new PngBitmapDecoder(thumbnailDataStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                    var frame = decoder.Frames[0];

                    realLivePng = BitmapSourceToBytesPng(frame);
                }
            }

            if (realLivePng != null && realLivePng.Length != 0)
            {
                // The out bytes are set only here, and they hold the re-encoded PNG rather than
                // the raw thumbnail slice.
                pngImageBinaryData = realLivePng;
                using (var memStream = new MemoryStream(realLivePng))
                {
                    using (var bitmap = new Bitmap(memStream))
                    {
                        using (System.Drawing.Image returnValue = bitmap)
                        {
                            // A clone is returned because the stream and the Bitmap are disposed
                            // on leaving these using blocks.
                            return (System.Drawing.Bitmap)returnValue.Clone();
                        }
                    }
                }
            }

            // Reached when re-encoding gave null or no bytes.
            using (var compatibleBitmap = new Bitmap(128, 128))
            {
                return (Bitmap)compatibleBitmap.Clone();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] GetEmbeddedThumbnailImageBytes(StorageInfo ssStorageInfo)
        {
            if (ssStorageInfo == null)
            {
                throw new ArgumentNullException("ssStorageInfo");
            }

            byte[] retval = null;
            System.IO.Packaging.StreamInfo[] streams = ssStorageInfo.GetStreams();
            foreach (System.IO.Packaging.StreamInfo si in streams)
            {
                // The name match ignores case via ToUpper; the break makes the first matching
                // stream win, and if none matches the result stays null.
                if (si.Name.ToUpper().Equals("THUMBNAIL"))
                {
                    using (System.IO.Stream s = si.GetStream(FileMode.Open, FileAccess.Read))
                    {
                        // The buffer is sized to the whole stream length, which is cast to int for
                        // Read.
                        retval = new byte[s.Length];
                        s.Read(retval, 0, (int)s.Length);
                    }
                    break;
                }
            }
            return retval;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetIndexOfPngStart(byte[] bytes)
        {
            if (bytes == null)
            {
                throw new ArgumentNullException("bytes");
            }

            // Small state machine: inPng marks a partial match in progress, startOfPng holds the
            // position of its first byte, and previousAndCurrentByte holds the last signature byte
            // accepted.
            bool inPng = false;
            int startOfPng = 0;
            int previousAndCurrentByte = 0;
            int currentByte = 0;

            using (var memStream = new MemoryStream(bytes))
            {
                for (int byteLocationInSequence = 0; byteLocationInSequence < bytes.Length; ++byteLocationInSequence)
                {
                    currentByte = memStream.ReadByte();
                    switch (currentByte)
                    {
                        // The eight bytes matched are the PNG file signature 137 80 78 71 13 10 26
                        // 10; any 137 restarts the match at its own position.
                        case 137:
                            inPng = true;
                            startOfPng = byteLocationInSequence;
                            previousAndCurrentByte = currentByte;
                            break;

                        case 80:
                            // Each later byte is accepted only when the previously accepted byte
                            // is its predecessor in the signature; otherwise the match is dropped.
                            if (inPng && previousAndCurrentByte == 137)
                            {
                                previousAndCurrentByte = currentByte;
                            }
                            else
                            {
                                inPng = false;
                            }
                            break;

                        case 78:
                            if (inPng && previousAndCurrentByte == 80)
                            {
                                previousAndCurrentByte = currentByte;
                            }
                            else
                            {
                                inPng = false;
                            }
                            break;

                        case 71:
                            if (inPng && previousAndCurrentByte == 78)
                            {
                                previousAndCurrentByte = currentByte;
                            }
                            else
                            {
                                inPng = false;
                            }
                            break;

                        case 13:
                            if (inPng && previousAndCurrentByte == 71)
                            {
                                previousAndCurrentByte = currentByte;
                            }
                            else
                            {
                                inPng = false;
                            }
                            break;

                        case 10:
                            if (inPng)
                            {
                                // 10 appears twice in the signature: after 26 it completes the
                                // match and returns the start, and after 13 it is the sixth byte.
                                // Example: a signature starting at offset 5 returns 5 when the
                                // byte at offset 12 is read.
                                if (previousAndCurrentByte == 26)
                                {
                                    return startOfPng;
                                }
                                if (previousAndCurrentByte == 13)
                                {
                                    previousAndCurrentByte = currentByte;
                                }
                                else
                                {
                                    inPng = false;
                                }
                            }
                            break;

                        case 26:
                            if (inPng)
                            {
                                if (previousAndCurrentByte == 10)
                                {
                                    previousAndCurrentByte = currentByte;
                                }
                                else
                                {
                                    inPng = false;
                                }
                            }
                            break;
                    }
                }
            }
            // No complete signature anywhere, so the 0 default tells the caller that nothing was
            // found.
            return defaultIndex;
        }


        private const int defaultIndex = 0;


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] BitmapSourceToBytesPng(BitmapSource bs)
        {
            if (bs == null)
            {
                throw new ArgumentNullException("bs");
            }
            // Wraps the source as a single frame in a PNG encoder and returns the encoded bytes
            // copied out of the memory stream.
            BitmapEncoder encoder = new PngBitmapEncoder();

            using (MemoryStream stream = new MemoryStream())
            {
                encoder.Frames.Add(BitmapFrame.Create(bs));
                encoder.Save(stream);

                return stream.ToArray();
            }
        }


    }   // End of PreviewImageFunctions class.
}   // End of namespace.
