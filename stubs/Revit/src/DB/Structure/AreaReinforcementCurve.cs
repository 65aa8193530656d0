// Stand-in for Revit's Autodesk.Revit.DB.Structure.AreaReinforcementCurve: a boundary curve of area reinforcement.
namespace Autodesk.Revit.DB.Structure
{
    public class AreaReinforcementCurve : Element
    {
        public Curve Curve { get; set; }
    }
}
