// Stand-in for Revit's Autodesk.Revit.UI.PostableCommand: Revit commands that add-ins can post (those called here).
namespace Autodesk.Revit.UI
{
    public enum PostableCommand
    {
        Delete = 32802,
        Phases = 33155,
        DesignOptions = 33156,
        UserWorksetTable = 33157,
        MaterialBrowser = 33158,
        ViewElementProperties = 33159,
        // Used by InvisibilityAdvisor.
        ActivateView = 39001,
        Area = 39002,
        DeleteValuesFromSchedule = 39003,
        HideElements = 39004,
        LinkCAD = 39005,
        ManageLinks = 39006,
        ManageViewTemplates = 39007,
        ObjectStyles = 39008,
        Room = 39009,
        Space = 39010,
        UncutGeometry = 39017,
        UnjoinGeometry = 39011,
        ViewPhaseFilters = 39012,
        ViewSwitchTemplate = 39013,
        VisibilityGraphics = 39015,
        VisibilityOrGraphics = 39015,
        Worksets = 39016
    }
}
