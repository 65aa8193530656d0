using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TELBEZO.Revit.Shared.Extensions;

/// <summary>
/// The ribbon button's image read from an add-in's embedded resources (no folder holds this helper).
/// </summary>
internal static class ImageUtils
{
    /// <summary>Null when the resource is missing; only the first frame of the PNG is used.</summary>
    internal static ImageSource GetEmbeddedResourceImage(Assembly assembly, string resourceName)
    {
        Stream stream = assembly.GetManifestResourceStream(resourceName);
        if (stream == null)
        {
            return null;
        }

        return new PngBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default).Frames[0];
    }
}
