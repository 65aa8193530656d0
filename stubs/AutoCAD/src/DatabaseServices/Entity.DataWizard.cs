// Stand-in for Autodesk.AutoCAD.DatabaseServices.Entity: highlighting along a path to a nested entity (the stand-in
// marks the entity the path starts from).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        public void Highlight(FullSubentityPath subId, bool highlightAll) => Highlight();
        public void Unhighlight(FullSubentityPath subId, bool highlightAll) => Unhighlight();
    }
}
