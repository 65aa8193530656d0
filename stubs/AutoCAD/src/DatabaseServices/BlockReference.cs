// Stand-in for Autodesk.AutoCAD.DatabaseServices.BlockReference (an insert of a block definition).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("INSERT")]
    public partial class BlockReference : Entity
    {
        public BlockReference() { }
        public BlockReference(Point3d position, ObjectId blockTableRecord) { Position = position; BlockTableRecord = blockTableRecord; }

        public Point3d Position { get; set; }
        public ObjectId BlockTableRecord { get; set; }
        [JsonProperty("DynamicBlockTableRecord")] private ObjectId _dynamicBlockTableRecord;
        /// <summary>A block that isn't dynamic answers its own record, as AutoCAD does.</summary>
        [JsonIgnore] public ObjectId DynamicBlockTableRecord { get => _dynamicBlockTableRecord.IsNull ? BlockTableRecord : _dynamicBlockTableRecord; set => _dynamicBlockTableRecord = value; }
        public double Rotation { get; set; }
        [JsonIgnore] public bool IsDynamicBlock => !DynamicBlockTableRecord.IsNull && DynamicBlockTableRecord != BlockTableRecord;

        [JsonIgnore]
        public string Name => BlockTableRecord.IsValid ? ((SymbolTableRecord)Db.Lookup(BlockTableRecord.Handle.Value)).Name : string.Empty;

        /// <summary>As AutoCAD: the matrix moves the insertion point and turns and scales the insert (uniform scaling).</summary>
        public override void TransformBy(Matrix3d m)
        {
            var x = Vector3d.XAxis.TransformBy(m);
            Position = Position.TransformBy(m);
            Rotation += System.Math.Atan2(x.Y, x.X);
            if (System.Math.Abs(x.Length - 1.0) > 1e-12) ScaleFactors = new Scale3d(ScaleFactors.X * x.Length, ScaleFactors.Y * x.Length, ScaleFactors.Z * x.Length);
        }
        /// <summary>As AutoCAD: the block's entities as the insert places them (its insertion point when it has none); an
        /// insert not yet added to a drawing reads its block from the block's drawing.</summary>
        protected internal override IEnumerable<Point3d> ExtentsPoints()
        {
            var db = Db ?? BlockTableRecord.Database;
            var block = BlockTableRecord.IsValid ? db?.Lookup(BlockTableRecord.Handle.Value) as BlockTableRecord : null;
            var points = block == null ? new List<Point3d>() : block.Select(id => db.Lookup(id.Handle.Value)).OfType<Entity>()
                .Where(e => !(e is AttributeDefinition)).SelectMany(e => e.ExtentsPoints()).Select(p => p.TransformBy(BlockTransform)).ToList();
            return points.Count > 0 ? points : new List<Point3d> { Position };
        }
    }
}
