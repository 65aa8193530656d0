// Stand-in for Revit's Autodesk.Revit.DB.Plumbing.PipeLossMethodType: how a pipe connector's pressure loss is given.
namespace Autodesk.Revit.DB.Plumbing
{
    public enum PipeLossMethodType
    {
        NotDefined,
        Coefficient,
        Specific
    }
}
