// Stand-in for Revit's Autodesk.Revit.DB.Electrical.ElectricalLoadClassification: a load classification element of a document.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalLoadClassification : Element
    {
    }
}
