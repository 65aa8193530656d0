// Stand-in for Revit's Autodesk.Revit.DB.ModelText: model text.
namespace Autodesk.Revit.DB
{
    public class ModelText : Element
    {
    }
}
