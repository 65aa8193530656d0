// Stand-in for Revit's Autodesk.Revit.DB.Electrical.ElectricalSetting: the document's electrical settings element.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalSetting : Element
    {
    }
}
