/*
 * Maps Revit ViewType values to readable labels used for view type display strings; listed values
 * get spaced words, and any other value falls back to its enum name.
 */
using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit
{
    public static class ViewTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayString(this ViewType viewType)
        {
            // Always overwritten, since the default branch covers every unlisted value.
            string displayString = string.Empty;
            switch (viewType)
            {
                case ViewType.AreaPlan:
                    displayString = "Area Plan";
                    break;
                case ViewType.CeilingPlan:
                    displayString = "Ceiling Plan";
                    break;
                case ViewType.ColumnSchedule:
                    displayString = "Column Schedule";
                    break;
                case ViewType.CostReport:
                    displayString = "Cost Report";
                    break;
                case ViewType.DraftingView:
                    displayString = "Drafting View";
                    break;
                case ViewType.DrawingSheet:
                    displayString = "Drawing Sheet";
                    break;
                case ViewType.Elevation:
                    displayString = "Elevation";
                    break;
                case ViewType.EngineeringPlan:
                    displayString = "Engineering Plan";
                    break;
                case ViewType.FloorPlan:
                    displayString = "Floor Plan";
                    break;
                case ViewType.Legend:
                    displayString = "Legend";
                    break;
                case ViewType.LoadsReport:
                    displayString = "Loads Report";
                    break;
                case ViewType.PanelSchedule:
                    displayString = "Panel Schedule";
                    break;
                // The label is spelled Pressure although the enum member is spelled
                // PresureLossReport.
                case ViewType.PresureLossReport:
                    displayString = "Pressure Loss Report";
                    break;
                case ViewType.Section:
                    displayString = "Section";
                    break;
                // ThreeD gets the label "3D View", not a spaced form of its name.
                case ViewType.ThreeD:
                    displayString = "3D View";
                    break;
                default:
                    // Unlisted values come back as the plain enum name, so Schedule gives
                    // "Schedule" and ProjectBrowser stays "ProjectBrowser" without a space.
                    displayString = viewType.ToString();
                    break;
            }

            return displayString;
        }
    }
}
