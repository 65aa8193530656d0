/*
 * Keeps an object's layer name as returned by SheetGenerator.GetLocalName. It builds qualified
 * forms by prefixing the database's nesting path or its display name. Each form has a matching
 * comparison that ignores case under invariant culture rules.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{

    internal class SheetGeneratorDBObject : SheetGeneratorBaseDBObject
    {
        private readonly string _Layer;

        internal SheetGeneratorDBObject(DatabaseInfo databaseInfo, ObjectId objectId, string layer)
            : base(databaseInfo, objectId)
        {
            _Layer = SheetGenerator.GetLocalName(layer);
        }

        internal string GetLayer()
        {
            // Plain concatenation: any separator between the path and the layer has to come from
            // NestingPath itself.
            return DatabaseInfo.NestingPath + _Layer;
        }

        internal string GetDisplayLayer()
        {
            return DatabaseInfo.NameForObjectDisplay + _Layer;
        }

        internal string GetNonNestedLayer()
        {
            return _Layer;
        }

        internal string GetNonNestedDisplayLayer()
        {
            return _Layer;
        }

        internal bool IsLocalLayer(string layer)
        {
            // Compares against the stored unprefixed name only, so a nested caller must pass the
            // local name, not the full path.
            return string.Equals(_Layer, layer, System.StringComparison.InvariantCultureIgnoreCase);
        }

        internal bool IsLayer(string fullLayer)
        {
            return string.Equals(GetLayer(), fullLayer, System.StringComparison.InvariantCultureIgnoreCase);
        }

        internal bool IsDisplayLayer(string displayLayer)
        {
            return string.Equals(GetDisplayLayer(), displayLayer, System.StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
