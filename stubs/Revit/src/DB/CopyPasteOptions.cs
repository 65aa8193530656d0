// Stand-in for Revit's Autodesk.Revit.DB.CopyPasteOptions: options of copying elements.
namespace Autodesk.Revit.DB
{
    public partial class CopyPasteOptions
    {
    }
}
