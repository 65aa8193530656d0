/*
 * Where print areas and view shapes come from: the current drawing or an external one.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    public enum PrintAreaAndViewShapeSource
    {
        CurrentDrawing,
        ExternalDrawing
    }
}
