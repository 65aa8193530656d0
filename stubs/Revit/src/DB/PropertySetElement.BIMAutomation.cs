// Stand-in for Revit's Autodesk.Revit.DB.PropertySetElement (members the material copier calls): the structural or
// thermal asset it holds, as written in the document file (null when it holds none).
namespace Autodesk.Revit.DB
{
    public partial class PropertySetElement
    {
        public StructuralAsset StructuralAsset { get; set; }

        public ThermalAsset ThermalAsset { get; set; }

        public StructuralAsset GetStructuralAsset() => StructuralAsset;

        public ThermalAsset GetThermalAsset() => ThermalAsset;
    }
}
