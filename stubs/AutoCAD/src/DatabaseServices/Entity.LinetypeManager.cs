// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Entity: the scale of its linetype.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        public double LinetypeScale { get; set; } = 1;
    }
}
