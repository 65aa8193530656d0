// Stand-in for Revit's Autodesk.Revit.DB.ThermalAsset: a material's thermal properties: its name and thermal
// conductivity; two are equal when both are.
namespace Autodesk.Revit.DB
{
    public class ThermalAsset
    {
        public string Name { get; set; } = string.Empty;

        public double ThermalConductivity { get; set; }

        public override bool Equals(object obj) => obj is ThermalAsset other && other.Name == Name && other.ThermalConductivity == ThermalConductivity;

        public override int GetHashCode() => Name.GetHashCode();
    }
}
