/*
 * Converts images between WPF BitmapImage, GDI+ Image and Bitmap, raw bytes and remote URIs,
 * re-encoding through PNG in memory. BitmapImage results are decoded fully during EndInit so their
 * backing stream can be disposed at once. Byte-array input returns null for null, object input
 * throws, and the URI methods throw on blank text but return null when download or decoding fails.
 */
using TELBEZO.Hive.Cms.Shared.Extensions;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace TELBEZO.Hive.Cms.Shared.Utils
{
  public static class ImageUtils
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] ConvertToBytes(BitmapImage image)
    {
      if (image == null)
      {
        throw new ArgumentNullException(nameof(image));
      }

      // Wraps the WPF image in a single frame and encodes it as PNG, so the bytes are PNG whatever
      // format the image was loaded from.
      BitmapEncoder encoder = new PngBitmapEncoder();
      encoder.Frames.Add(BitmapFrame.Create(image));

      using (MemoryStream ms = new MemoryStream())
      {
        encoder.Save(ms);
        return ms.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] ConvertToBytes(Image image)
    {
      if (image == null)
      {
        throw new ArgumentNullException(nameof(image));
      }

      using (MemoryStream ms = new MemoryStream())
      {
        image.Save(ms, ImageFormat.Png);
        return ms.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BitmapImage ConvertToBitmapImage(byte[] imageBytes)
    {
      if (imageBytes == null)
      {
        return null;
      }

      var image = new BitmapImage();

      using (var ms = new MemoryStream(imageBytes))
      {
        ms.Position = 0;
        image.BeginInit();
        image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
        // OnLoad makes EndInit read the whole stream now; without it the image would read from the
        // stream later, after the using block has disposed it.
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.UriSource = null;
        image.StreamSource = ms;
        image.EndInit();
      }

      return image;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BitmapImage ConvertToBitmapImage(Bitmap image)
    {
      if (image == null)
      {
        throw new ArgumentNullException(nameof(image));
      }

      MemoryStream ms = new MemoryStream();
      image.Save(ms, ImageFormat.Png);
      return ConvertToBitmapImageInternal(ms);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BitmapImage ConvertToBitmapImage(Image image)
    {
      if (image == null)
      {
        throw new ArgumentNullException(nameof(image));
      }

      MemoryStream ms = new MemoryStream();
      Bitmap bitmap = new Bitmap(image);

      bitmap.Save(ms, ImageFormat.Png);
      return ConvertToBitmapImageInternal(ms);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static BitmapImage ConvertToBitmapImageInternal(Stream ms)
    {
      if (ms == null)
      {
        throw new ArgumentNullException(nameof(ms));
      }

      BitmapImage bitmapImage;

      try
      {
        // Save leaves the position at the end of the stream, so it must be rewound before decoding
        // or the image would see no data.
        ms.Position = 0;
        bitmapImage = new BitmapImage();
        bitmapImage.BeginInit();
        bitmapImage.StreamSource = ms;
        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImage.EndInit();
      }
      finally
      {
        // Runs even if EndInit throws, so the stream is released on every path.
        ms.Dispose();
      }

      return bitmapImage;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] ConvertToBytes(string imageUri)
    {
      if (string.IsNullOrWhiteSpace(imageUri))
      {
        throw new ArgumentNullException(nameof(imageUri));
      }

      try
      {
        using (var webClient = new WebClient())
        {
          return webClient.DownloadData(imageUri);
        }
      }
      catch
      {
        return null;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Bitmap ConvertToBitmap(string imageUri)
    {
      if (string.IsNullOrWhiteSpace(imageUri))
      {
        throw new ArgumentNullException(nameof(imageUri));
      }

      try
      {
        // If the download fails ConvertToBytes returns null, the MemoryStream constructor then
        // throws and the catch below turns that into a null result.
        using (MemoryStream ms = new MemoryStream(ConvertToBytes(imageUri)))
        {
          using (Bitmap source = new Bitmap(ms))
          {
            // GDI+ needs a stream-backed bitmap's stream for the bitmap's lifetime, so an
            // independent copy is returned, letting the stream and source be disposed.
            return new Bitmap(source);
          }
        }
      }
      catch
      {
        return null;
      }
    }
  }
}
