using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipeDesigner
{
    /// <summary>
    /// Applying a part's own design rules to its row of the sheet, and the length a structure's checks measure.
    /// </summary>
    internal partial class SpreadsheetGearFunctions
    {
        /// <summary>A pipe needs a reference surface when one of its rules sets a cover.</summary>
        private static bool RequiresSurface(Pipe pipe, Transaction transaction)
        {
            return RuleValue(pipe, transaction, ConstantVariables.LOWERLIMITCOVER).HasValue || RuleValue(pipe, transaction, ConstantVariables.UPPERLIMITCOVER).HasValue;
        }

        /// <summary>Writes the sump depth the structure's rules set into its row.</summary>
        private static void ProcessStructureRow(List<Part> parts, PartProperties properties, Structure structure, int row, IRange cells, Transaction transaction)
        {
            double? sump = RuleValue(structure, transaction, StringResources.MenuStrings.GetString(5152));
            if (sump.HasValue)
            {
                properties.Sump = sump.Value;
                cells[row, DepthColumn2].Value = sump.Value;
            }
        }

        /// <summary>
        /// Brings the pipe's slope within its rules' minimum and maximum (keeping its direction), then lowers the
        /// pipe, at that slope, to its rules' minimum cover; with forceUpdate the user's minimum cover serves for a
        /// pipe whose rules set none.
        /// </summary>
        private static void ProcessPipeRow(List<Part> parts, Pipe pipe, int row, IRange cells, Transaction transaction, bool forceUpdate)
        {
            double slope = Convert.ToDouble(cells[row, CoordinateColumn].Value);
            double direction = slope < 0 ? -1.0 : 1.0;
            double? minimumSlope = RuleValue(pipe, transaction, ConstantVariables.LOWERLIMITSLOPE);
            double? maximumSlope = RuleValue(pipe, transaction, ConstantVariables.UPPERLIMITSLOPE);
            if (minimumSlope.HasValue && Math.Abs(slope) < minimumSlope.Value)
            {
                slope = direction * minimumSlope.Value;
            }
            if (maximumSlope.HasValue && Math.Abs(slope) > maximumSlope.Value)
            {
                slope = direction * maximumSlope.Value;
            }
            cells[row, CoordinateColumn].Value = slope;

            double? cover = RuleValue(pipe, transaction, ConstantVariables.LOWERLIMITCOVER);
            if (!cover.HasValue && forceUpdate)
            {
                cover = (double)UserSettings.GetInstance().CoverSettings.MinCover;
            }
            if (cover.HasValue && pipe.RefSurfaceId != ObjectId.Null)
            {
                WritePipeDepthsWithOffset(pipe, cover.Value, cells, row, transaction, parts, slope * -1.0);
            }
        }

        /// <summary>The 2D length of the pipe after the structure in the run (before it when fromPrevious); 0 when none.</summary>
        private static double WCalculatePipeLength(Structure structure, List<Part> parts, int row, bool fromPrevious)
        {
            int index = parts.FindIndex(part => part.ObjectId == structure.ObjectId) + (fromPrevious ? -1 : 1);
            return index >= 0 && index < parts.Count && parts[index] is Pipe pipe ? pipe.Length2DCenterToCenter : 0.0;
        }

        /// <summary>The number of that name in the rules the part overrides (names compared as the rule checks do).</summary>
        private static double? RuleValue(Part part, Transaction transaction, string name)
        {
            foreach (ObjectId ruleId in part.GetOverriddenRuleIds())
            {
                ParamDouble parameter = ((NetworkRule)transaction.GetObject(ruleId, OpenMode.ForRead)).ParamsDouble
                    .FirstOrDefault(p => p.DisplayName.Trim().ToUpper().Equals(name.ToUpper()));
                if (parameter != null)
                {
                    return parameter.Value;
                }
            }
            return null;
        }
    }
}
