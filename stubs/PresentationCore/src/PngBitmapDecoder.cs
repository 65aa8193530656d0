// Stand-in for PresentationCore's System.Windows.Media.Imaging.PngBitmapDecoder. No image is decoded
// under Mono: the decoder has no frames.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace System.Windows.Media.Imaging
{
    public sealed class PngBitmapDecoder : BitmapDecoder
    {
        public PngBitmapDecoder(Stream bitmapStream, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            if (bitmapStream == null) throw new ArgumentNullException(nameof(bitmapStream));
        }

        /// <summary>
        /// A file, or a pack URI "pack://application:,,,/Assembly;component/path" whose part is looked up, as WPF does,
        /// in the assembly's "Assembly.g.resources" under its lower-case path; a part that is not there throws
        /// IOException ("Cannot locate resource").
        /// </summary>
        public PngBitmapDecoder(Uri bitmapUri, BitmapCreateOptions createOptions, BitmapCacheOption cacheOption)
        {
            if (bitmapUri == null) throw new ArgumentNullException(nameof(bitmapUri));
            if (bitmapUri.IsFile)
            {
                if (!File.Exists(bitmapUri.LocalPath)) throw new FileNotFoundException("Could not find file.", bitmapUri.LocalPath);
                return;
            }
            string path = Uri.UnescapeDataString(bitmapUri.AbsolutePath).TrimStart('/');
            int component = path.IndexOf(";component/", StringComparison.OrdinalIgnoreCase);
            if (component < 0) throw new NotSupportedException("The URI prefix is not recognized.");
            string assemblyName = path.Substring(0, component);
            string part = path.Substring(component + ";component/".Length).ToLowerInvariant();
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == assemblyName)
                                ?? Assembly.Load(assemblyName);
            using (Stream resources = assembly.GetManifestResourceStream(assemblyName + ".g.resources"))
            {
                if (resources != null)
                {
                    using (ResourceReader reader = new ResourceReader(resources))
                    {
                        foreach (Collections.DictionaryEntry entry in reader)
                        {
                            if ((string)entry.Key == part) return;
                        }
                    }
                }
            }
            throw new IOException("Cannot locate resource '" + part + "'.");
        }
    }
}
