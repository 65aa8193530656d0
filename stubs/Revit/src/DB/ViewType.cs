// Stand-in for Revit's Autodesk.Revit.DB.ViewType: the kinds of views.
using System;

namespace Autodesk.Revit.DB
{
    public enum ViewType
    {
        Undefined = 0,
        FloorPlan = 1,
        EngineeringPlan = 115,
        AreaPlan = 116,
        CeilingPlan = 2,
        Elevation = 3,
        Section = 117,
        Detail = 118,
        ThreeD = 4,
        Schedule = 5,
        DraftingView = 10,
        DrawingSheet = 6,
        Legend = 11,
        Report = 8,
        ProjectBrowser = 7,
        SystemBrowser = 12,
        CostReport = 13,
        LoadsReport = 14,
        PresureLossReport = 15,
        ColumnSchedule = 16,
        PanelSchedule = 17,
        Walkthrough = 120,
        Rendering = 121,
        SystemsAnalysisReport = 122,
        Internal = 214
    }
}
