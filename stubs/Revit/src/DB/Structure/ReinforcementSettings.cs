// Stand-in for Revit's Autodesk.Revit.DB.Structure.ReinforcementSettings: the document's reinforcement settings element.
namespace Autodesk.Revit.DB.Structure
{
    public class ReinforcementSettings : Element
    {
    }
}
