// Stand-in for Autodesk.AutoCAD.DatabaseServices.SymbolTableRecord. Entities of the stand-in name
// their layer, so a layer that is renamed takes its entities along.
using System;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class SymbolTableRecord : DBObject
    {
        private string _name = string.Empty;

        public string Name
        {
            get => _name;
            set
            {
                if (this is LayerTableRecord && Db != null && !string.Equals(_name, value, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var entity in Db.AllObjects.OfType<Entity>().Where(e => string.Equals(e.Layer, _name, StringComparison.OrdinalIgnoreCase)).ToList())
                    {
                        Db.Touch(entity);
                        entity.Layer = value;
                    }
                }
                _name = value;
            }
        }

        public bool IsDependent => Name.Contains("|");
        public bool IsResolved => true;
    }
}
