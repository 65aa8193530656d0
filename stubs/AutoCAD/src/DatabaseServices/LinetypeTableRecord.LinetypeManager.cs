// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord: its dashes, each with the text or
// shape it may carry (a shape by its number in a shape-file text style).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonObject]
    public partial class LinetypeTableRecord
    {
        /// <summary>A dash of the pattern (negative: a space, 0: a dot) and its text or shape.</summary>
        public class Dash
        {
            public double Length { get; set; }
            public string StyleName { get; set; }
            public int ShapeNumber { get; set; }
            public string Text { get; set; } = string.Empty;
            public double Scale { get; set; } = 1;
            public double Rotation { get; set; }
            public bool IsUcsOriented { get; set; }
            public double OffsetX { get; set; }
            public double OffsetY { get; set; }
        }

        [JsonProperty] internal List<Dash> Dashes = new List<Dash>();

        public int NumDashes => Dashes.Count;
        public double DashLengthAt(int index) => Dashes[index].Length;
        public int ShapeNumberAt(int index) => Dashes[index].ShapeNumber;
        public string TextAt(int index) => Dashes[index].Text;
        public double ShapeScaleAt(int index) => Dashes[index].Scale;
        public double ShapeRotationAt(int index) => Dashes[index].Rotation;
        public bool ShapeIsUcsOrientedAt(int index) => Dashes[index].IsUcsOriented;
        public Vector2d ShapeOffsetAt(int index) => new Vector2d(Dashes[index].OffsetX, Dashes[index].OffsetY);

        /// <summary>The text style of the dash's text or shape; null for a plain dash.</summary>
        public ObjectId ShapeStyleAt(int index)
        {
            var name = Dashes[index].StyleName;
            if (name == null || Db == null) return ObjectId.Null;
            var styles = (TextStyleTable)Db.Lookup(Db.TextStyleTableId.Handle.Value);
            return styles.Has(name) ? styles[name] : ObjectId.Null;
        }
    }
}
