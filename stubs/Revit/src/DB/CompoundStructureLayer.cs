// Stand-in for Revit's Autodesk.Revit.DB.CompoundStructureLayer: one layer of a compound structure: its function,
// material, width and deck.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class CompoundStructureLayer
    {
        [JsonIgnore]
        public int LayerId { get; internal set; }

        public MaterialFunctionAssignment Function { get; set; } = MaterialFunctionAssignment.Structure;
        public ElementId MaterialId { get; set; } = ElementId.InvalidElementId;
        public double Width { get; set; }
        public bool LayerCapFlag { get; set; } = true;
        public StructDeckEmbeddingType DeckEmbeddingType { get; set; } = StructDeckEmbeddingType.Invalid;
        public ElementId DeckProfileId { get; set; } = ElementId.InvalidElementId;
    }
}
