// Stand-in for Revit's Autodesk.Revit.DB.View (members PlotterAndExporter calls): whether the view can be printed.
namespace Autodesk.Revit.DB
{
    public partial class View
    {
        /// <summary>Templates and the project browser's own views cannot be printed.</summary>
        public bool CanBePrinted => !IsTemplate && ViewType != ViewType.ProjectBrowser && ViewType != ViewType.SystemBrowser && ViewType != ViewType.Undefined;
    }
}
