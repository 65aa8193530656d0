// Stand-in for Revit's Autodesk.Revit.DB.Structure.StructuralMaterialType: the kinds of structural material.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralMaterialType
    {
        Undefined,
        Steel,
        Concrete,
        Wood,
        Other,
        PrecastConcrete,
        Generic,
        Aluminum,
    }
}
