// Stand-in for Revit's Autodesk.Revit.DB.LinkedFileStatus: the state of a linked file.
namespace Autodesk.Revit.DB
{
    public enum LinkedFileStatus
    {
        Invalid = 0,
        NotFound = 1,
        Unloaded = 2,
        LocallyUnloaded = 3,
        Loaded = 4,
        InClosedWorkset = 5,
        Imported = 6
    }
}
