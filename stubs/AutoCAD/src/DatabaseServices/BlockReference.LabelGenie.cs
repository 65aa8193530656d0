// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference: its block's name (the dynamic block's for a dynamic
// one), units, colour, the transform of nested references and the extents of its block's entities (LabelGenie).
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockReference
    {
        [JsonIgnore]
        public string EffectiveName =>
            IsDynamicBlock ? ((SymbolTableRecord)Db.Lookup(DynamicBlockTableRecord.Handle.Value)).Name : Name;

        public UnitsValue InsUnits { get; set; } = UnitsValue.Undefined;
        [JsonIgnore] public double InsUnitsFactor => 1.0;
        [JsonIgnore] public Color TrueColor => Color;

        /// <summary>The transform from the block's coordinates to the drawing's (it sits in no other reference here).</summary>
        [JsonIgnore] public Matrix3d CompoundObjectTransform => BlockTransform;

        /// <summary>The extents of the block's entities placed by the reference.</summary>
        public Extents3d GeometryExtentsBestFit()
        {
            var block = (BlockTableRecord)Db.Lookup(BlockTableRecord.Handle.Value);
            var points = block.Select(id => Db.Lookup(id.Handle.Value) as Entity).Where(e => e != null)
                .SelectMany(e => e.ExtentsPoints()).Select(p => p.TransformBy(BlockTransform)).ToList();
            if (points.Count == 0) return new Extents3d(Position, Position);
            var extents = new Extents3d(points[0], points[0]);
            foreach (var p in points) extents.AddPoint(p);
            return extents;
        }
    }
}
