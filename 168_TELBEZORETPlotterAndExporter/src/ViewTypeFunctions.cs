/*
 * Builds lists of Revit view types that an export format can use, either for one format or merged
 * across every value of ExportFormat. The per-format overload holds the fixed tables. The
 * all-format overloads call it for each enum value and append only types not yet present, then
 * optionally pass the merged list to OrderViewTypesByName. That ordering step puts a fixed
 * sequence of twelve known types first and sorts any other type by its display name from the
 * dashboard data set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class ViewTypeFunctions
    {
        #region Convert from ExportFormat To ViewTypes[] 

        /// <summary>
        /// Returns a new list on every call. With includePlaceholders set, the format is ignored
        /// and the result is only DrawingSheet. Otherwise Revit yields an empty list, NWC, IFC and
        /// FBX yield only ThreeD, and every other format gets the full table of twelve types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<ViewType> ValidViewTypes(ExportFormat whichEntity, bool includePlaceholders, bool orderByDisplayName)
        {
            List<ViewType> result = new List<ViewType>();
            if (includePlaceholders)
            {
                result.Add(ViewType.DrawingSheet);
            }
            else
            {
                switch (whichEntity)
                {
                    case ExportFormat.Revit:
                        break;
                    case ExportFormat.NWC:
                    case ExportFormat.IFC:
                    case ExportFormat.FBX:
                        result.Add(ViewType.ThreeD); break;
                    default:
                        // The order added here matches the fixed order in OrderViewTypesByName, so
                        // sorting this list leaves it unchanged.
                        result.Add(ViewType.EngineeringPlan);
                        result.Add(ViewType.FloorPlan);
                        result.Add(ViewType.CeilingPlan);
                        result.Add(ViewType.ThreeD);
                        result.Add(ViewType.Elevation);
                        result.Add(ViewType.Section);
                        result.Add(ViewType.Detail);
                        result.Add(ViewType.Rendering);
                        result.Add(ViewType.DraftingView);
                        result.Add(ViewType.AreaPlan);
                        result.Add(ViewType.Legend);
                        result.Add(ViewType.DrawingSheet);
                        break;
                }
            }

            if (orderByDisplayName)
            {
                result = OrderViewTypesByName(result);
            }

            return result;
        }

        /// <summary>
        /// Shorthand for the standard, non-placeholder list of one format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<ViewType> ValidViewTypes(ExportFormat whichEntity, bool orderByDisplayName)
        {
            return ValidViewTypes(whichEntity, false, orderByDisplayName);
        }

        #endregion

        #region Convert from ALL ExportFormats to a new distinct ViewType [] list

        /// <summary>
        /// Unions the per-format lists over all ExportFormat values in enum order, keeping
        /// first-occurrence order. It sorts once at the end, so the inner calls pass false. With
        /// includePlaceholders set, each format contributes only DrawingSheet, so the result is
        /// that single type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<ViewType> ValidViewTypes(bool includePlaceholders, bool orderByDisplayName)
        {
            List<ViewType> result = new List<ViewType>();
            foreach (var whichEntity in Enum.GetValues(typeof(ExportFormat)))
            {
                List<ViewType> validFormatViewTypes = ValidViewTypes((ExportFormat)whichEntity, includePlaceholders, false);
                foreach (ViewType viewType in validFormatViewTypes)
                {
                    // Keeps each view type once even when several formats share it, such as
                    // ThreeD.
                    if (!result.Contains(viewType))
                    {
                        result.Add(viewType);
                    }
                }
            }
            if (orderByDisplayName)
            {
                result = OrderViewTypesByName(result);
            }
            return result;
        }

        /// <summary>
        /// For each format, the standard list is extended with that format's placeholder types
        /// before merging, so the result is the union of both modes across all formats. For
        /// example, Revit contributes just DrawingSheet (an empty standard list plus the
        /// placeholder), and NWC contributes ThreeD then DrawingSheet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static List<ViewType> ValidViewTypes(bool orderByDisplayName)
        {
            List<ViewType> retVal = new List<ViewType>();
            foreach (ExportFormat whichEntity in Enum.GetValues(typeof(ExportFormat)))
            {
                // Each call returns a fresh list, so appending placeholders to it below does not
                // affect later calls.
                List<ViewType> standardViewTypes = ValidViewTypes(whichEntity, false, false);
                List<ViewType> placeholderViewTypes = ValidViewTypes(whichEntity, true, false);
                foreach (ViewType placeholderType in placeholderViewTypes)
                {
                    if (!standardViewTypes.Contains(placeholderType))
                    {
                        standardViewTypes.Add(placeholderType);
                    }
                }
                foreach (ViewType combinedViewType in standardViewTypes)
                {
                    if (!retVal.Contains(combinedViewType))
                    {
                        retVal.Add(combinedViewType);
                    }
                }
            }
            if (orderByDisplayName)
            {
                retVal = OrderViewTypesByName(retVal);
            }
            return retVal;
        }
        #endregion

        //====================Private Methods===================

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static List<ViewType> OrderViewTypesByName(List<ViewType> workingList)
        {
            // Keyed by display name, so types sharing a display name keep only the first one met
            // in workingList; the ContainsKey check stops Add from throwing on the duplicate.
            SortedList<string, ViewType> theSortedMix = new SortedList<string, ViewType>(); //Gets sorted automatically.
            List<ViewType> result = new List<ViewType>();
            //Add the Placeholders first in specific order.
            if (workingList.Contains(ViewType.EngineeringPlan)) result.Add(ViewType.EngineeringPlan);
            if (workingList.Contains(ViewType.FloorPlan)) result.Add(ViewType.FloorPlan);
            if (workingList.Contains(ViewType.CeilingPlan)) result.Add(ViewType.CeilingPlan);
            if (workingList.Contains(ViewType.ThreeD)) result.Add(ViewType.ThreeD);
            if (workingList.Contains(ViewType.Elevation)) result.Add(ViewType.Elevation);
            if (workingList.Contains(ViewType.Section)) result.Add(ViewType.Section);
            if (workingList.Contains(ViewType.Detail)) result.Add(ViewType.Detail);
            if (workingList.Contains(ViewType.Rendering)) result.Add(ViewType.Rendering);
            if (workingList.Contains(ViewType.DraftingView)) result.Add(ViewType.DraftingView);
            if (workingList.Contains(ViewType.AreaPlan)) result.Add(ViewType.AreaPlan);
            if (workingList.Contains(ViewType.Legend)) result.Add(ViewType.Legend);
            if (workingList.Contains(ViewType.DrawingSheet)) result.Add(ViewType.DrawingSheet);
            // Any type outside the fixed twelve needs a row in the dashboard ViewType table,
            // looked up by its integer value; a type with no row is left out of the result
            // entirely. Lists built by the methods above hold only the fixed twelve, so for them
            // this loop adds nothing.
            foreach (ViewType type in workingList)
            {
                DashboardDS.ViewTypeRow row = Common.GetRevitPrintSchedulingDashboardDS().ViewType.FindByID((int)type);
                if (row != null)
                {
                    if (!result.Contains(type))
                    {
                        if (!theSortedMix.ContainsKey(row.DisplayName))
                        {
                            theSortedMix.Add(row.DisplayName, type);
                        }
                    }
                }
            }
            // SortedList.Values enumerates in key order, so the extra types follow the fixed ones
            // sorted by display name with the default string comparer.
            foreach (ViewType type in theSortedMix.Values)
            {
                result.Add(type);
            }
            return result;
        }
    }
}
