// Stand-in for Autodesk.AutoCAD.DatabaseServices.AnnotativeStates: whether an object or block is annotative.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum AnnotativeStates
    {
        False = 0,
        True = 1,
        NotApplicable = 2
    }
}
