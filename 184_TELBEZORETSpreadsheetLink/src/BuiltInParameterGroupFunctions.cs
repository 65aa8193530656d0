/*
 * Builds an alphabetical lookup from display labels to built-in parameter groups. A fixed list of
 * group enum values is turned into Revit's label text, and each label becomes the key of a
 * SortedList entry. Callers then get the groups ordered by label text rather than by enum order.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class BuiltInParameterGroupFunctions
    {
        /// <summary>
        /// The result is keyed by LabelUtils label, so its order depends on the label text Revit
        /// returns, not on the order of the list below.
        /// </summary>
        internal static SortedList<string, BuiltInParameterGroup> GetSortedParameterGroupsDictionary()
        {
            var output = new SortedList<string, BuiltInParameterGroup>();
            var bips = GetAllBipGroups();

            foreach (var bip in bips)
            {
                // The label, not the enum value, is the key, so two groups that Revit labels with
                // the same text would collide here.
                var key = LabelUtils.GetLabelFor(bip);

                // SortedList.Add throws ArgumentException on a duplicate key, so a label collision
                // makes the whole call fail instead of dropping one group.
                output.Add(key, bip);
            }

            return output;
        }

        /// <summary>
        /// A new list is built on every call, and its order does not matter because the caller
        /// re-sorts by label; INVALID is included, so it is also sent to LabelUtils and added as an
        /// entry.
        /// </summary>
        private static List<BuiltInParameterGroup> GetAllBipGroups()
        {
            return new List<BuiltInParameterGroup>
            {
                BuiltInParameterGroup.PG_ANALYSIS_RESULTS,
                BuiltInParameterGroup.PG_ANALYTICAL_ALIGNMENT,
                BuiltInParameterGroup.PG_ANALYTICAL_MODEL,
                BuiltInParameterGroup.PG_CONSTRAINTS,
                BuiltInParameterGroup.PG_CONSTRUCTION,
                BuiltInParameterGroup.PG_DATA,
                BuiltInParameterGroup.PG_GEOMETRY,
                BuiltInParameterGroup.PG_DIVISION_GEOMETRY,
                BuiltInParameterGroup.PG_AELECTRICAL,
                BuiltInParameterGroup.PG_ELECTRICAL_CIRCUITING,
                BuiltInParameterGroup.PG_ELECTRICAL_LIGHTING,
                BuiltInParameterGroup.PG_ELECTRICAL_LOADS,
                BuiltInParameterGroup.PG_ELECTRICAL,
                BuiltInParameterGroup.PG_ENERGY_ANALYSIS,
                BuiltInParameterGroup.PG_FIRE_PROTECTION,
                BuiltInParameterGroup.PG_GENERAL,
                BuiltInParameterGroup.PG_GRAPHICS,
                BuiltInParameterGroup.PG_GREEN_BUILDING,
                BuiltInParameterGroup.PG_IDENTITY_DATA,
                BuiltInParameterGroup.PG_IFC,
                BuiltInParameterGroup.PG_REBAR_SYSTEM_LAYERS,
                BuiltInParameterGroup.PG_MATERIALS,
                BuiltInParameterGroup.PG_MECHANICAL,
                BuiltInParameterGroup.PG_MECHANICAL_AIRFLOW,
                BuiltInParameterGroup.PG_MECHANICAL_LOADS,
                BuiltInParameterGroup.PG_ADSK_MODEL_PROPERTIES,
                BuiltInParameterGroup.INVALID,
                BuiltInParameterGroup.PG_OVERALL_LEGEND,
                BuiltInParameterGroup.PG_PHASING,
                BuiltInParameterGroup.PG_LIGHT_PHOTOMETRICS,
                BuiltInParameterGroup.PG_PLUMBING,
                BuiltInParameterGroup.PG_RELEASES_MEMBER_FORCES,
                BuiltInParameterGroup.PG_SEGMENTS_FITTINGS,
                BuiltInParameterGroup.PG_SLAB_SHAPE_EDIT,
                BuiltInParameterGroup.PG_STRUCTURAL,
                BuiltInParameterGroup.PG_STRUCTURAL_ANALYSIS,
                BuiltInParameterGroup.PG_TEXT,
                BuiltInParameterGroup.PG_TITLE,
                BuiltInParameterGroup.PG_VISIBILITY
            };
        }
    }
}
