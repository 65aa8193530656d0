// Stand-in for Revit's Autodesk.Revit.DB.ViewFamily: the families of view types.
namespace Autodesk.Revit.DB
{
    public enum ViewFamily
    {
        Invalid = 0,
        ThreeDimensional = 102,
        Walkthrough = 103,
        ImageView = 104,
        Schedule = 105,
        CostReport = 106,
        Legend = 107,
        LoadsReport = 108,
        PressureLossReport = 109,
        PanelSchedule = 110,
        GraphicalColumnSchedule = 111,
        StructuralPlan = 112,
        Elevation = 113,
        Section = 114,
        Detail = 115,
        FloorPlan = 116,
        CeilingPlan = 117,
        AreaPlan = 118,
        Drafting = 119,
        Sheet = 120
    }
}
