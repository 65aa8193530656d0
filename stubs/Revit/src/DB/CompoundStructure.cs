// Stand-in for Revit's Autodesk.Revit.DB.CompoundStructure: the layers of a wall, floor, ceiling, roof or pad type,
// as written in the document file with the type.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class CompoundStructure
    {
        public List<CompoundStructureLayer> Layers { get; set; } = new List<CompoundStructureLayer>();

        /// <summary>The first and last layers of the core (-1 when there is none).</summary>
        public int FirstCoreLayerIndex { get; set; } = -1;
        public int LastCoreLayerIndex { get; set; } = -1;

        /// <summary>The layer whose width varies, and the structural layer (-1 for none).</summary>
        public int VariableLayerIndex { get; set; } = -1;
        public int StructuralMaterialIndex { get; set; } = -1;

        /// <summary>The layers, each with its id (its place in the structure).</summary>
        public IList<CompoundStructureLayer> GetLayers()
        {
            for (int i = 0; i < Layers.Count; i++) Layers[i].LayerId = i;
            return new List<CompoundStructureLayer>(Layers);
        }

        public int GetFirstCoreLayerIndex() => FirstCoreLayerIndex;

        public int GetLastCoreLayerIndex() => LastCoreLayerIndex;

        public bool IsCoreLayer(int layerIdx) => FirstCoreLayerIndex >= 0 && layerIdx >= FirstCoreLayerIndex && layerIdx <= LastCoreLayerIndex;
    }
}
