/*
 * Writes dashboard rows for a Revit dimension element into the same DashboardDS that holds the
 * given family-instance row. AddDimensionSegmentRows first resolves a units symbol from the
 * project's format options, or from the dimension type's own options when it does not use the
 * defaults. It then formats and converts each value, using the private FormatValue helper for the
 * text. A dimension without segments is stored as a single row with index 1 of 1.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    internal class ProjectFamilyInstanceDimensionSegmentTableFunctions
    {
        #region Methods
        #region ExtendedProperties

        /// <summary>
        /// Returns without adding rows when the element is not a Dimension. Rows are keyed by
        /// ProjectFileSnapshotID and the element id. ProjectFamilyInstanceRow only supplies the
        /// DashboardDS, so it must already belong to a table in one.
        /// </summary>
        internal static void AddDimensionSegmentRows(
          Element Element,
          System.Guid ProjectFileSnapshotID,
          DashboardDS.ProjectFamilyInstanceRow ProjectFamilyInstanceRow)
        {
            if (Element == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(992));
            }
            if (ProjectFamilyInstanceRow == null)
            {
                throw new System.ArgumentNullException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1038));
            }

            Dimension AlignmentDimension = null;
            try
            {
                // `as` yields null rather than throwing for any other element type, so every
                // non-Dimension element ends the method at the next check.
                AlignmentDimension = Element as Dimension;
            }
            catch
            {
            }
            if (AlignmentDimension == null)
            {
                return;
            }

            DashboardDS DashboardDS = (DashboardDS)ProjectFamilyInstanceRow.Table.DataSet;

            int AlignmentSegmentIndex = 0;
            int AlignmentSegmentQuantity = 0;
            bool ValueIsOverridden = false;
            // -1.0 is written when a value is missing or cannot be converted to display units.
            double ValueInSystemUnits = -1.0;
            double ValueInDisplayUnits = -1.0;
            string SystemUnitsSymbol = string.Empty;
            string DisplayUnitsSymbol = string.Empty;

            // Project-level format options for the dimension type's spec give the display unit.
            // Its id, normalized by ForgeUtils, keys the UnitTypeId table, and the first symbol
            // row found there supplies SystemUnitsSymbol. If there is no row or no symbols, the
            // symbol stays empty.
            Units CachedProperties_Units = Element.Document.GetUnits();
            var CachedProperties_SpecTypeId = AlignmentDimension.DimensionType.GetSpecTypeId();
            FormatOptions CachedProperties_FormatOptions = CachedProperties_Units.GetFormatOptions(CachedProperties_SpecTypeId);
            ForgeTypeId DisplayUnitTypeID = null;
            try
            {
                DisplayUnitTypeID = CachedProperties_FormatOptions.GetUnitTypeId();
            }
            catch
            {
            }
            string DisplayUnitsTypeIDString = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(DisplayUnitTypeID.TypeId);
            DashboardDS.UnitTypeIdRow UnitTypeIdRow = Common.GetUnitsOfMeasureDS()
              .UnitTypeId.FindByTypeId(DisplayUnitsTypeIDString);
            if (UnitTypeIdRow != null && UnitTypeIdRow.GetSymbolTypeIdRows().Count > 0)
            {
                SystemUnitsSymbol = (UnitTypeIdRow.GetSymbolTypeIdRows()[0].Symbol);
            }

            // When the dimension type overrides the project format, the type's own unit replaces
            // the symbol. Only SystemUnitsSymbol changes here; ValueInDisplayUnits below still
            // converts with the project-level DisplayUnitTypeID.
            if (!AlignmentDimension.DimensionType.GetUnitsFormatOptions().UseDefault)
            {
                ForgeTypeId TypeLevelDisplayUnitTypeID = null;
                try
                {
                    TypeLevelDisplayUnitTypeID = AlignmentDimension.DimensionType.GetUnitsFormatOptions().GetUnitTypeId();
                }
                catch
                {
                }
                DisplayUnitsTypeIDString = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(TypeLevelDisplayUnitTypeID.TypeId);
                UnitTypeIdRow = Common.GetUnitsOfMeasureDS()
                  .UnitTypeId.FindByTypeId(DisplayUnitsTypeIDString);
                if (UnitTypeIdRow != null && UnitTypeIdRow.GetSymbolTypeIdRows().Count > 0)
                {
                    SystemUnitsSymbol = (UnitTypeIdRow.GetSymbolTypeIdRows()[0].Symbol);
                }
            }

            // Revit reports an empty Segments array for a single-segment dimension. The
            // dimension's own value, override and text fields therefore form one row with index 1
            // and quantity 1.
            if (AlignmentDimension.Segments.Size == 0)
            {
                AlignmentSegmentQuantity = 1;
                AlignmentSegmentIndex = 1;

                if (AlignmentDimension.Value.HasValue)
                {
                    ValueInSystemUnits = AlignmentDimension.Value.Value;
                }
                else
                {
                    ValueInSystemUnits = -1.0;
                }

                // DisplayUnitsSymbol here receives the complete formatted value text from
                // FormatValue. It starts null so that a failed or skipped formatting can be
                // detected below.
                DisplayUnitsSymbol = null;
                try
                {
                    ForgeTypeId CurrentAlignmentTypeID = null;
                    try
                    {
                        CurrentAlignmentTypeID = AlignmentDimension.DimensionType.GetSpecTypeId();
                    }
                    catch
                    {
                    }
                    if (CurrentAlignmentTypeID != null)
                    {
                        DisplayUnitsSymbol = ProjectFamilyInstanceDimensionSegmentTableFunctions.FormatValue(
                            Element.Document,
                            ValueInSystemUnits,
                            CurrentAlignmentTypeID,
                            AlignmentDimension.DimensionType.GetUnitsFormatOptions());
                    }
                }
                catch
                {
                }

                try
                {
                    // Any conversion failure stores -1.0 instead of stopping the export.
                    ValueInDisplayUnits = UnitUtils.ConvertFromInternalUnits(ValueInSystemUnits, DisplayUnitTypeID);
                }
                catch
                {
                    ValueInDisplayUnits = -1.0;
                }
                // Falls back to the plain converted number with no unit text; for example, 1200.0
                // prints as "1200".
                if (DisplayUnitsSymbol == null)
                {
                    DisplayUnitsSymbol = ValueInDisplayUnits.ToString();
                }

                // A non-empty ValueOverride means replacement text is shown instead of the
                // measured value. The raw value is still recorded beside the flag.
                if (!string.IsNullOrEmpty(AlignmentDimension.ValueOverride))
                {
                    ValueIsOverridden = true;
                }
                else
                {
                    ValueIsOverridden = false;
                }

                DashboardDS.ProjectFamilyInstanceDimensionSegment.AddProjectFamilyInstanceDimensionSegmentRow(
                  System.Convert.ToInt64(Element.Id.IntegerValue),
                  ProjectFileSnapshotID,
                  AlignmentSegmentIndex,
                  AlignmentSegmentQuantity,
                  ValueIsOverridden,
                  ValueInSystemUnits,
                  ValueInDisplayUnits,
                  DisplayUnitsSymbol,
                  SystemUnitsSymbol,
                  AlignmentDimension.ValueOverride,
                  AlignmentDimension.Above,
                  AlignmentDimension.Below,
                  AlignmentDimension.Prefix,
                  AlignmentDimension.Suffix);
                return;
            }

            // Each segment becomes its own row sharing this quantity, so a dimension with three
            // segments yields rows indexed 1, 2 and 3, each with quantity 3.
            AlignmentSegmentQuantity = AlignmentDimension.Segments.Size;

            foreach (DimensionSegment CurrentDimensionSegment in AlignmentDimension.Segments)
            {
                // Adds exactly 1 per segment (1 - 1 + 1), starting from 0, so indexes are 1-based.
                AlignmentSegmentIndex += 1 - 1 + 1;
                if (CurrentDimensionSegment.Value.HasValue)
                {
                    ValueInSystemUnits = CurrentDimensionSegment.Value.Value;
                }
                else
                {
                    ValueInSystemUnits = -1.0;
                }

                // Formatting is repeated per segment with the same type-level options. A failure
                // leaves DisplayUnitsSymbol null, so the numeric fallback applies.
                DisplayUnitsSymbol = null;
                try
                {
                    try
                    {
                        ForgeTypeId CurrentAlignmentTypeID = null;
                        try
                        {
                            CurrentAlignmentTypeID = AlignmentDimension.DimensionType.GetSpecTypeId();
                        }
                        catch
                        {
                        }
                        if (CurrentAlignmentTypeID != null)
                        {
                            DisplayUnitsSymbol = ProjectFamilyInstanceDimensionSegmentTableFunctions.FormatValue(
                                Element.Document,
                                ValueInSystemUnits,
                                CurrentAlignmentTypeID,
                                AlignmentDimension.DimensionType.GetUnitsFormatOptions());
                        }
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    DisplayUnitsSymbol = null;
                }

                try
                {
                    ValueInDisplayUnits = UnitUtils.ConvertFromInternalUnits(ValueInSystemUnits, DisplayUnitTypeID);
                }
                catch
                {
                    ValueInDisplayUnits = -1.0;
                }
                if (DisplayUnitsSymbol == null)
                {
                    DisplayUnitsSymbol = ValueInDisplayUnits.ToString();
                }

                // The override and text fields come from the segment, not the parent dimension, so
                // each segment's replacement text is tracked separately.
                if (!string.IsNullOrEmpty(CurrentDimensionSegment.ValueOverride))
                {
                    ValueIsOverridden = true;
                }
                else
                {
                    ValueIsOverridden = false;
                }

                DashboardDS.ProjectFamilyInstanceDimensionSegment.AddProjectFamilyInstanceDimensionSegmentRow(
                  Common.GetElementIdValue(Element.Id),
                  ProjectFileSnapshotID,
                  AlignmentSegmentIndex,
                  AlignmentSegmentQuantity,
                  ValueIsOverridden,
                  ValueInSystemUnits,
                  ValueInDisplayUnits,
                  DisplayUnitsSymbol,
                  SystemUnitsSymbol,
                  CurrentDimensionSegment.ValueOverride,
                  CurrentDimensionSegment.Above,
                  CurrentDimensionSegment.Below,
                  CurrentDimensionSegment.Prefix,
                  CurrentDimensionSegment.Suffix);
            }
        }

        #region Helper Methods

        /// <summary>
        /// Formats an internal-unit value as text using the document's units and the given spec.
        /// Setting the type's FormatOptions on FormatValueOptions lets a dimension type with its
        /// own unit settings format with them. Passing false requests display formatting rather
        /// than editing formatting.
        /// </summary>
        private static string FormatValue(
          Document Document,
          double ValueInSystemUnits,
          ForgeTypeId CurrentAlignmentTypeID,
          FormatOptions CurrentAlignmentTypeFormatOptions)
        {
            FormatValueOptions Options = new FormatValueOptions();
            Options.SetFormatOptions(CurrentAlignmentTypeFormatOptions);
            return UnitFormatUtils.Format(Document.GetUnits(), CurrentAlignmentTypeID, ValueInSystemUnits, false, Options);
        }
        #endregion
        #endregion
        #endregion
    }
}
