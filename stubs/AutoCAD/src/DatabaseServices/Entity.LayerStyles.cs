// Stand-in for Autodesk.AutoCAD.DatabaseServices.Entity: its plot style (named plot styles).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        public string PlotStyleName { get; set; } = "ByLayer";
    }
}
