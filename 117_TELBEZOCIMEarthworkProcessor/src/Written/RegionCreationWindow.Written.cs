using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Other names the callers give the open region creation window.
    /// </summary>
    public partial class RegionCreationWindow
    {
        internal static void SetInstance(RegionCreationWindow window) => Instance = window;
        internal static Window Root => Instance;
    }
}
