// Stand-in for Revit's Autodesk.Revit.DB.StructuralAsset: a material's physical properties: its name, class and
// density; two are equal when all are.
namespace Autodesk.Revit.DB
{
    public class StructuralAsset
    {
        public string Name { get; set; } = string.Empty;

        public string StructuralAssetClass { get; set; } = string.Empty;

        public double Density { get; set; }

        public override bool Equals(object obj) =>
            obj is StructuralAsset other && other.Name == Name && other.StructuralAssetClass == StructuralAssetClass && other.Density == Density;

        public override int GetHashCode() => Name.GetHashCode();
    }
}
