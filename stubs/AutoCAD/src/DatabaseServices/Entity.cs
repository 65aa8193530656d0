// Stand-in for Autodesk.AutoCAD.DatabaseServices.Entity: a drawn object with layer, colour,
// linetype, lineweight and geometric extents (from the points its type reports).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
        public int ColorIndex { get; set; } = 256;
        public string Linetype { get; set; } = "ByLayer";
        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public bool Visible { get; set; } = true;

        [JsonIgnore] public bool IsHighlighted { get; private set; }

        [JsonIgnore]
        public ObjectId LayerId
        {
            get => TableId(Db?.LayerTableId ?? ObjectId.Null, Layer);
            set => Layer = ((SymbolTableRecord)value.GetObject(OpenMode.ForRead)).Name;
        }

        [JsonIgnore]
        public ObjectId LinetypeId
        {
            get => TableId(Db?.LinetypeTableId ?? ObjectId.Null, Linetype);
            set => Linetype = ((SymbolTableRecord)value.GetObject(OpenMode.ForRead)).Name;
        }

        [JsonIgnore]
        public Color Color
        {
            get => ColorIndex == 256 ? Color.FromColorIndex(ColorMethod.ByLayer, 256) : Color.FromColorIndex(ColorMethod.ByAci, (short)ColorIndex);
            set => ColorIndex = value.IsByLayer ? 256 : value.ColorIndex;
        }

        [JsonIgnore] public ObjectId BlockId => OwnerId;
        [JsonIgnore] public string BlockName => OwnerId.IsValid ? ((BlockTableRecord)Db.Lookup(OwnerId.Handle.Value)).Name : string.Empty;

        /// <summary>The box around the points the entity's type reports; throws when it has none.</summary>
        [JsonIgnore]
        public virtual Extents3d GeometricExtents
        {
            get
            {
                var points = ExtentsPoints().ToList();
                if (points.Count == 0) throw new Runtime.Exception(ErrorStatus.InvalidInput, "Entity has no extents.");
                var e = new Extents3d(points[0], points[0]);
                foreach (var p in points) e.AddPoint(p);
                return e;
            }
        }

        [JsonIgnore] public virtual Extents3d? Bounds => ExtentsPoints().Any() ? GeometricExtents : (Extents3d?)null;

        public void Highlight() => IsHighlighted = true;
        public void Unhighlight() => IsHighlighted = false;

        public virtual void TransformBy(Matrix3d transform) { }

        public void SetDatabaseDefaults()
        {
            if (Db == null) return;
        }

        /// <summary>Points that bound the entity; each stand-in entity type reports its own.</summary>
        protected internal virtual IEnumerable<Point3d> ExtentsPoints() => Enumerable.Empty<Point3d>();

        private ObjectId TableId(ObjectId tableId, string name)
        {
            if (tableId.IsNull) return ObjectId.Null;
            var table = (SymbolTable)Db.Lookup(tableId.Handle.Value);
            return table.Has(name) ? table[name] : ObjectId.Null;
        }
    }
}
