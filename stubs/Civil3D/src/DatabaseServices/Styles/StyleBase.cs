// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StyleBase: a named Civil style.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public abstract class StyleBase : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }
}
