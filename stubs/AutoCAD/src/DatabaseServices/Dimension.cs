// Stand-in for Autodesk.AutoCAD.DatabaseServices.Dimension: a dimension, its style, text style and measured value.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public abstract partial class Dimension : Entity
    {
        public ObjectId DimensionStyle { get; set; }
        public ObjectId TextStyleId { get; set; }
        public double Measurement { get; set; }
    }
}
