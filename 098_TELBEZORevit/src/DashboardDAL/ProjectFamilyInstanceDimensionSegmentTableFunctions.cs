/*
 * Records a dimension's measured values as rows in the dimension-segment table of the DashboardDS
 * that holds a given family-instance row. A non-dimension element adds nothing. A dimension with
 * no segments adds one row with index 1 and count 1. Otherwise each segment adds a row numbered
 * from 1, with the total segment count. Each row carries the raw value, the value converted to
 * display units, a formatted string and a unit symbol, and FormatValue produces the string.
 */
using System;
using TELBEZO.Revit.DashboardData;

using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectFamilyInstanceDimensionSegmentTableFunctions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddNewIfNecessary(Element element, Guid guid, DashboardDS.ProjectFamilyInstanceRow projectFamilyInstanceRow)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            if (projectFamilyInstanceRow == null)
                throw new ArgumentNullException("projectFamilyInstanceRow");

            Dimension dimension = null;
            try
            {
                dimension = element as Dimension;
            }
            catch
            {
            }

            if (dimension == null)
                return;

            // Rows are added to the data set that owns the instance row's table, so the caller
            // must pass a row that is already in a DashboardDS table.
            DashboardDS dashboardDS = (DashboardDS)projectFamilyInstanceRow.Table.DataSet;

            // index is raised before each segment row is added, so three segments get indices 1, 2
            // and 3, each with count 3.
            int index = 0;
            int count = 0;
            bool isOverride = false;
            // -1 marks a missing value, and dvalue also falls back to -1 when the unit conversion
            // throws.
            double value = -1;
            double dvalue = -1;
            string unitsSymbol = string.Empty;
            string svalue = string.Empty;

            // Starts from the document's display units for the dimension type's unit type; a dimension
            // type that does not use the default overrides both the units and the symbol below.
            DisplayUnitType displayUnitType = element.Document.GetUnits().GetFormatOptions(dimension.DimensionType.UnitType).DisplayUnits;
            // The symbol is the first UnitSymbol row of the matching DisplayUnitType row. With no
            // match or no symbol rows it stays an empty string.
            DashboardDS.DisplayUnitTypeRow displayUnitTypeRow = Common.GetDAL().DisplayUnitType.FindByDisplayUnitType(displayUnitType);

            if (displayUnitTypeRow != null && displayUnitTypeRow.GetUnitSymbolRows().Count > 0)
                unitsSymbol = displayUnitTypeRow.GetUnitSymbolRows()[0].Symbol;

            // When the dimension type has its own unit settings, both the display units used for
            // dvalue and the symbol follow those settings instead.
            if (!dimension.DimensionType.GetUnitsFormatOptions().UseDefault)
            {
                displayUnitType = dimension.DimensionType.GetUnitsFormatOptions().DisplayUnits;
                displayUnitTypeRow = Common.GetDAL().DisplayUnitType.FindByDisplayUnitType(displayUnitType);

                if (displayUnitTypeRow != null && displayUnitTypeRow.GetUnitSymbolRows().Count > 0)
                    unitsSymbol = displayUnitTypeRow.GetUnitSymbolRows()[0].Symbol;
            }

            if (dimension.Segments.Size == 0)
            {
                count = 1;
                index = 1;

                // A dimension without a value is recorded as -1, and that -1 still goes through
                // formatting and conversion.
                if (dimension.Value.HasValue)
                    value = dimension.Value.Value;
                else
                    value = -1;

                #region Set svalue based on value

                try
                {
                    // Formatting uses the dimension type's format options. Any exception leaves
                    // svalue null, so the converted number's text is used below.
                    svalue = FormatValue(element.Document, value, dimension.DimensionType.UnitType, dimension.DimensionType.GetUnitsFormatOptions());
                }
                catch
                {
                    svalue = null;
                }

                try
                {
                    // Converts from Revit's internal units to the chosen display units. For
                    // example, an internal length of 1.0 foot shown in millimetres becomes 304.8.
                    dvalue = UnitUtils.ConvertFromInternalUnits(value, displayUnitType);
                }
                catch
                {
                    dvalue = -1;
                }

                if (svalue == null)
                    svalue = dvalue.ToString();

                #endregion

                if (!string.IsNullOrEmpty(dimension.ValueOverride))
                    isOverride = true;
                else
                    isOverride = false;

                dashboardDS.ProjectFamilyInstanceDimensionSegment.AddProjectFamilyInstanceDimensionSegmentRow(
                    element.Id.IntegerValue, guid, index, count, isOverride, 
                    value, dvalue, svalue, unitsSymbol, dimension.ValueOverride, dimension.Above, dimension.Below, 
                    dimension.Prefix, dimension.Suffix);
            }
            else
            {
                // Every segment shares the dimension-level units, symbol and type format. Only the
                // value, the override and the surrounding text come from the segment.
                count = dimension.Segments.Size;

                foreach (DimensionSegment dimensionSegment in dimension.Segments)
                {
                    index++;

                    if (dimensionSegment.Value.HasValue)
                        value = dimensionSegment.Value.Value;
                    else
                        value = -1;

                    #region Set svalue based on value

                    try
                    {
                        svalue = FormatValue(element.Document, value, dimension.DimensionType.UnitType, dimension.DimensionType.GetUnitsFormatOptions());
                    }
                    catch
                    {
                        svalue = null;
                    }

                    try
                    {
                        dvalue = UnitUtils.ConvertFromInternalUnits(value, displayUnitType);
                    }
                    catch
                    {
                        dvalue = -1;
                    }

                    if (svalue == null)
                        svalue = dvalue.ToString();

                    #endregion

                    if (!string.IsNullOrEmpty(dimensionSegment.ValueOverride))
                        isOverride = true;
                    else
                        isOverride = false;

                    dashboardDS.ProjectFamilyInstanceDimensionSegment.AddProjectFamilyInstanceDimensionSegmentRow(
                        element.Id.IntegerValue, guid, index, count, isOverride, 
                        value, dvalue, svalue, unitsSymbol, dimensionSegment.ValueOverride, dimensionSegment.Above, dimensionSegment.Below, 
                        dimensionSegment.Prefix, dimensionSegment.Suffix);
                }
            }
        }

        /// <summary>
        /// Wraps the given FormatOptions in FormatValueOptions and formats the value with the
        /// document's units, with the maximum-accuracy and for-editing flags both off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string FormatValue(Document document, double value, UnitType unitType, FormatOptions formatOptions)
        {
            FormatValueOptions formatValueOptions = new FormatValueOptions();
            formatValueOptions.SetFormatOptions(formatOptions);

            return UnitFormatUtils.Format(document.GetUnits(), unitType, value, false, false, formatValueOptions);
        }
    }
}
