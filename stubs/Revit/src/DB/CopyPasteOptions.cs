// Stand-in for Revit's Autodesk.Revit.DB.CopyPasteOptions: options of copying elements (none are set by the callers).
namespace Autodesk.Revit.DB
{
    public class CopyPasteOptions
    {
    }
}
