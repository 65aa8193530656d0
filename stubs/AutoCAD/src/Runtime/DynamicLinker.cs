// Stand-in for Autodesk.AutoCAD.Runtime.DynamicLinker (AutoCAD's module loader; only the product locale is read).
namespace Autodesk.AutoCAD.Runtime
{
    public class DynamicLinker
    {
        /// <summary>Locale id of the host product; the stand-in runs as English (United States).</summary>
        public int ProductLcid { get; set; } = 1033;
    }
}
