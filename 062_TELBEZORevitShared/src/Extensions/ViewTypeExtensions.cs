/*
 * Converts a Revit ViewType into a readable label for display.
 */
using Autodesk.Revit.DB;

using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.Shared.Extensions 
{
    public static class ViewTypeExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDisplayString(this ViewType viewType)
        {
			// Some labels differ from the enum names: EngineeringPlan becomes "Structural Plan",
			// ThreeD becomes "3D View" and DrawingSheet becomes "Sheet".
			switch (viewType)
			{
				case ViewType.EngineeringPlan:
					{
						return "Structural Plan";
					}
				case ViewType.AreaPlan:
					{
						return "Area Plan";
					}
				case ViewType.CostReport:
					{
						return "Cost Report";
					}
				case ViewType.LoadsReport:
					{
						return "Loads Report";
					}
				// The enum member is spelled PresureLossReport, but the label spells "Pressure"
				// correctly.
				case ViewType.PresureLossReport:
					{
						return "Pressure Loss Report";
					}
				case ViewType.ColumnSchedule:
					{
						return "Column Schedule";
					}
				case ViewType.CeilingPlan:
					{
						return "Ceiling Plan";
					}
				case ViewType.ThreeD:
					{
						return "3D View";
					}
				case ViewType.DrawingSheet:
					{
						return "Sheet";
					}
				case ViewType.DraftingView:
					{
						return "Drafting View";
					}
				case ViewType.PanelSchedule:
					{
						return "Panel Schedule";
					}
				case ViewType.FloorPlan:
					{
						return "Floor Plan";
					}
				case ViewType.Section:
					{
						return "Section";
					}
				case ViewType.Elevation:
					{
						return "Elevation";
					}
				case ViewType.Legend:
					{
						return "Legend";
					}
				// Any view type not listed falls back to its enum name, so ViewType.Walkthrough
				// yields "Walkthrough".
				default:
					{
						return viewType.ToString();
					}
			}
		}
    }
}
