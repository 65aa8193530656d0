// Stand-in for Revit's Autodesk.Revit.DB.Structure.StructuralType: the structural role of a family instance.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural,
        Beam,
        Brace,
        Column,
        Footing,
        UnknownFraming,
    }
}
