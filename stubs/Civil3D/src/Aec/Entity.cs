// Stand-in for Autodesk.Aec.DatabaseServices.Entity (the AEC base of Civil 3D's drawing objects; a curve,
// as the callers that hand a corridor to a curve parameter need).
namespace Autodesk.Aec.DatabaseServices
{
    public abstract partial class Entity : Autodesk.AutoCAD.DatabaseServices.Curve
    {
    }
}
