// Stand-in for Autodesk.Aec.DatabaseServices.Entity (the AEC base of Civil 3D's drawing objects).
namespace Autodesk.Aec.DatabaseServices
{
    public abstract class Entity : Autodesk.AutoCAD.DatabaseServices.Entity
    {
    }
}
