// Stand-in for Revit's Autodesk.Revit.DB.FillPatternTarget: whether a fill pattern is for drafting or for the model.
namespace Autodesk.Revit.DB
{
    public enum FillPatternTarget
    {
        Drafting,
        Model
    }
}
