using System.Drawing;
using System.Globalization;
using System.Resources;

namespace TELBEZO.CIM.LayerBoss.Properties
{
    /// <summary>The images LayerBoss's forms take from its resources (Resources.resx; blank placeholders).</summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("TELBEZO.CIM.LayerBoss.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Add => (Bitmap)ResourceManager.GetObject(nameof(Add), Culture);
        internal static Bitmap Remove => (Bitmap)ResourceManager.GetObject(nameof(Remove), Culture);
        internal static Bitmap Exit => (Bitmap)ResourceManager.GetObject(nameof(Exit), Culture);
    }
}
