// Stand-in for Autodesk.Civil.DatabaseServices.Label: a Civil 3D label: its style, where its text sits (LabelLocation)
// and where it is anchored, its marker, rotation, flip and the text each component of its style shows instead of the
// style's (overrides, by component handle). Labels are kept in model space.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices.Styles;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Label : LabelBase
    {
        public Point3d LabelLocation { get; set; }
        /// <summary>Where the label is anchored on its object (the stand-in's: ResetLocation puts the text back there).</summary>
        public Point3d AnchorLocation { get; set; }
        public ObjectId AnchorMarkerStyleId { get; set; }
        public double AnchorMarkerRotationAngle { get; set; }
        public double RotationAngle { get; set; }
        public bool Flipped { get; set; }
        public bool Reversed { get; set; }
        public Dictionary<long, string> TextComponentOverrides { get; set; } = new Dictionary<long, string>();

        [JsonIgnore] public virtual bool AllowsFlipping => true;
        [JsonIgnore] public virtual bool AllowsReversing => true;

        public ObjectIdCollection GetTextComponentIds() =>
            StyleId.IsValid ? ((LabelStyle)StyleId.GetObject(OpenMode.ForRead)).GetComponents(LabelStyleComponentType.Text) : new ObjectIdCollection();

        public void ClearAllTextComponentOverrides()
        {
            Database?.Touch(this);
            TextComponentOverrides.Clear();
        }

        public void SetTextComponentOverride(ObjectId componentId, string text)
        {
            Database?.Touch(this);
            TextComponentOverrides[componentId.Handle.Value] = text;
        }

        public string GetTextComponentOverride(ObjectId componentId) =>
            TextComponentOverrides.TryGetValue(componentId.Handle.Value, out var text) ? text : string.Empty;

        public void ResetLocation()
        {
            Database?.Touch(this);
            LabelLocation = AnchorLocation;
        }

        /// <summary>Takes the other label's style, layer, marker, placement and text overrides.</summary>
        public void CopyFrom(Label other)
        {
            Database?.Touch(this);
            StyleId = other.StyleId;
            Layer = other.Layer;
            AnchorMarkerStyleId = other.AnchorMarkerStyleId;
            AnchorMarkerRotationAngle = other.AnchorMarkerRotationAngle;
            RotationAngle = other.RotationAngle;
            LabelLocation = other.LabelLocation;
            Flipped = other.Flipped;
            Reversed = other.Reversed;
            TextComponentOverrides = new Dictionary<long, string>(other.TextComponentOverrides);
        }

        /// <summary>Adds the label to the drawing's model space, anchored at the given point, and returns its id.</summary>
        protected static ObjectId Add(Database db, Label label, Point3d anchor)
        {
            label.AnchorLocation = anchor;
            label.LabelLocation = anchor;
            var blockTable = (BlockTable)db.Lookup(db.BlockTableId.Handle.Value);
            var modelSpace = (BlockTableRecord)db.Lookup(blockTable[BlockTableRecord.ModelSpace].Handle.Value);
            return modelSpace.AppendEntity(label);
        }

        /// <summary>The labels of the drawing, of type T, whose object is the given one.</summary>
        protected static ObjectIdCollection LabelsOf<T>(ObjectId featureId) where T : Label =>
            new ObjectIdCollection(featureId.Database.AllObjects.OfType<T>().Where(l => l.FeatureId == featureId).Select(l => l.ObjectId).ToArray());

        protected static Point3d At(Point2d point) => new Point3d(point.X, point.Y, 0);

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { LabelLocation };
    }
}
