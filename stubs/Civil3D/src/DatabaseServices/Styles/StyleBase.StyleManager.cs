// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StyleBase (members StyleManager calls): who made the style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract partial class StyleBase
    {
        public string CreateBy { get; set; } = string.Empty;
    }
}
