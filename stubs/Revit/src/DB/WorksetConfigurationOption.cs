// Stand-in for Revit's Autodesk.Revit.DB.WorksetConfigurationOption: which worksets a model opens with.
namespace Autodesk.Revit.DB
{
    public enum WorksetConfigurationOption
    {
        OpenAllWorksets = 0,
        CloseAllWorksets = 1,
        OpenLastViewed = 2
    }
}
