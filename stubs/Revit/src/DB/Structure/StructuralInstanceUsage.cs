// Stand-in for Revit's Autodesk.Revit.DB.Structure.StructuralInstanceUsage: the structural usage of a family instance.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralInstanceUsage
    {
        Undefined,
        Wall,
        Column,
        Girder,
        Joist,
        Purlin,
        Brace,
        HorizontalBracing,
        KickerBracing,
        Other,
        TrussChord,
        TrussWeb,
        Automatic,
    }
}
