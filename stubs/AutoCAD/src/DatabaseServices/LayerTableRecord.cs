// Stand-in for Autodesk.AutoCAD.DatabaseServices.LayerTableRecord.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class LayerTableRecord : SymbolTableRecord
    {
        private ObjectId _linetype;

        public string Description { get; set; } = string.Empty;
        public bool IsFrozen { get; set; }
        public bool IsOff { get; set; }
        public bool IsLocked { get; set; }
        public bool IsHidden { get; set; }
        public bool IsPlottable { get; set; } = true;
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;

        /// <summary>The layer's linetype; a layer given none has the drawing's Continuous.</summary>
        public ObjectId LinetypeObjectId
        {
            get => _linetype.IsNull && Db != null ? Continuous() : _linetype;
            set => _linetype = value;
        }
    }
}
