// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Database: Purge, which keeps in the collection only
// the objects nothing refers to (a layer that entities are drawn on or that is current, a linetype that entities
// or layers use, any object another object's id property names).
using System;
using System.Linq;
using System.Reflection;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        public void Purge(ObjectIdCollection ids)
        {
            ids.RemoveAll(IsReferenced);
        }

        private bool IsReferenced(ObjectId id)
        {
            var target = Lookup(id.Handle.Value);
            if (target == null) return false;
            var entities = AllObjects.OfType<Entity>().ToList();
            switch (target)
            {
                case LayerTableRecord layer:
                    if (id == Clayer || layer.Name == "0") return true;
                    if (entities.Any(e => string.Equals(e.Layer, layer.Name, StringComparison.OrdinalIgnoreCase))) return true;
                    break;
                case LinetypeTableRecord linetype:
                    if (new[] { "ByLayer", "ByBlock", "Continuous" }.Contains(linetype.Name, StringComparer.OrdinalIgnoreCase)) return true;
                    if (entities.Any(e => string.Equals(e.Linetype, linetype.Name, StringComparison.OrdinalIgnoreCase))) return true;
                    break;
            }
            return AllObjects.Where(o => o != target).ToList().Any(o => o.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.PropertyType == typeof(ObjectId) && p.GetIndexParameters().Length == 0 && p.Name != "ObjectId" && p.Name != "Id" && p.Name != "OwnerId")
                .Any(p => { try { return (ObjectId)p.GetValue(o) == id; } catch (TargetInvocationException) { return false; } }));
        }
    }
}
