// Stand-in for Revit's Autodesk.Revit.DB.DetachFromCentralOption: whether a workshared model is detached from its central model when opened.
namespace Autodesk.Revit.DB
{
    public enum DetachFromCentralOption
    {
        DoNotDetach = 0,
        DetachAndPreserveWorksets = 1,
        DetachAndDiscardWorksets = 2,
        ClearTransmittedSaveAsNewCentral = 3
    }
}
