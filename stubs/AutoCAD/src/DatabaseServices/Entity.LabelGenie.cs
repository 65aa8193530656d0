// Stand-in for Autodesk.AutoCAD.DatabaseServices.Entity: the drawing's current layer taken by a new entity
// (LabelGenie).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        public virtual void SetDatabaseDefaults(Database db) =>
            Layer = ((SymbolTableRecord)db.Lookup(db.Clayer.Handle.Value)).Name;
    }
}
