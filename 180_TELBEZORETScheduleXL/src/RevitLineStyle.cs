using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL
{
    // Inside the namespace: the Licensing client's TELBEZO.Resources namespace would otherwise hide the class.
    using Resources = TELBEZO.RET.ScheduleXL.Properties.Resources;
    /// <summary>
    /// Store Revit line styles and give way to obtain them as ElementId paramaters.
    /// </summary>
    internal partial class RevitLineStyle
    {
        /// <summary>
        /// Name is what the lookup methods match; ObjectStyleId and GraphicsStyleId are the two ids
        /// they may return.
        /// </summary>
        internal string Name;
        internal ElementId ObjectStyleId,
                            GraphicsStyleId;

        /// <summary>
        /// CTOR for Revit drafting line style.
        /// </summary>
        /// <param name="name">Name for line style.</param>
        /// <param name="objStyle">Revit object style ElementId.</param>
        /// <param name="gStyle">Revit graphics style ElementId.</param>
        internal RevitLineStyle(string name, ElementId objStyle, ElementId gStyle)
        {
            Name = name;
            ObjectStyleId = objStyle;
            GraphicsStyleId = gStyle;
        }

        /// <summary>
        /// Get the ElementId for a line style by its name.
        /// </summary>
        /// <param name="drafting_line_styles">Set of drafting line styles for lookup.</param>
        /// <param name="style_name">Name of line style, "Thin Lines", "Wide Lines", "<Overwrite Blank Cell>".</param>
        /// <returns>ElementId of drafting line element with the provided line style name.</returns>
        internal static ElementId GetElementIDforLineStyleWithName(List<RevitLineStyle> drafting_line_styles, string style_name)
        {
            // Returns the object style id of the first case-insensitive name match, or
            // InvalidElementId if nothing matches.
            ElementId line_id = ElementId.InvalidElementId;

            foreach (RevitLineStyle dls in drafting_line_styles)
            {
                if (dls.Name.Equals(style_name, StringComparison.InvariantCultureIgnoreCase))
                {
                    line_id = dls.ObjectStyleId;
                    break;
                }
            }

            return line_id;
        }

        /// <summary>
        /// Get the ElementId for a line style by its graphics style id.
        /// </summary>
        /// <param name="drafting_line_styles">Set of drafting line styles for lookup.</param>
        /// <param name="style_id">ElementId for Line Style.</param>
        /// <returns>ElementId of drafting line element with the provided graphics style id.</returns>
        internal static ElementId GetElementIDforLineStyleId(List<RevitLineStyle> drafting_line_styles, ElementId style_id)
        {
            ElementId line_id = ElementId.InvalidElementId;

            // An invalid id is never matched, so InvalidElementId comes back without any search.
            if (!style_id.Equals(ElementId.InvalidElementId))
            {
                foreach (RevitLineStyle dls in drafting_line_styles)
                {
                    // The lookup matches on the graphics style id but returns the object style id.
                    if (dls.GraphicsStyleId.Equals(style_id))
                    {
                        line_id = dls.ObjectStyleId;
                        break;
                    }
                }
            }

            return line_id;
        }

        /// <summary>
        /// Get the ElementId for a line style by a fuzzy match to its name.
        /// </summary>
        /// <param name="drafting_line_styles">Set of drafting line styles for lookup.</param>
        /// <param name="style_name">Fuzzy name of line style, "Thin Lines", "Wide Lines", "<Overwrite Blank Cell>".</param>
        /// <returns>Graphics style ElementId of the line style with the provided name.</returns>
        internal static ElementId GetElementIDforBorderStyle(List<RevitLineStyle> drafting_line_styles, string style_name)
        {
            ElementId line_id = ElementId.InvalidElementId;

            foreach (RevitLineStyle dls in drafting_line_styles)
            {
                // A name matches either after the cut and projection markers are removed or as it
                // stands, both ignoring case, so a style name without those markers still finds
                // its line style.
                if (dls.Name.Replace(Resources.DRAFTING_LINE_CUT, "").Replace(Resources.DRAFTING_LINE_PROJECT, "").Equals(style_name, StringComparison.InvariantCultureIgnoreCase) ||
                    dls.Name.Equals(style_name, StringComparison.InvariantCultureIgnoreCase))
                {
                    // This method returns the graphics style id, while the other two lookups
                    // return the object style id.
                    line_id = dls.GraphicsStyleId;
                    break;
                }
            }

            return line_id;
        }

        /// <summary>
        /// Maps a cell border to a drafting line style name; an empty string means no line should
        /// be drawn.
        /// </summary>
        internal static string GetBorderStyleNameForSpreadsheetGearBorder(SpreadsheetGear.IBorder border)
        {
            string border_style = string.Empty;

            switch (border.LineStyle)
            {
                case SpreadsheetGear.LineStyle.None:
                    border_style = string.Empty;
                    break;
                case SpreadsheetGear.LineStyle.Continuous: // Solid lines
                    // ExtraThin and Thin both map to thin lines; any weight not listed here leaves
                    // the result empty.
                    if (border.Weight == SpreadsheetGear.BorderWeight.ExtraThin)
                    {
                        border_style = Resources.DRAFTING_LINE_THIN;
                    }
                    else if (border.Weight == SpreadsheetGear.BorderWeight.Thin)
                    {
                        border_style = Resources.DRAFTING_LINE_THIN;
                    }
                    else if (border.Weight == SpreadsheetGear.BorderWeight.Medium)
                    {
                        border_style = Resources.DRAFTING_LINE_WIDE;
                    }
                    else if (border.Weight == SpreadsheetGear.BorderWeight.Thick)
                    {
                        border_style = Resources.DRAFTING_LINE_EXTRA_WIDE;
                    }
                    break;
                // Both dash-dot variants map to broken lines, while dot, dash-dot-dot and dash map
                // to dashed lines.
                case SpreadsheetGear.LineStyle.SlantDashDot: // Dash lines
                case SpreadsheetGear.LineStyle.DashDot:
                    border_style = Resources.DRAFTING_LINE_BROKEN;
                    break;
                case SpreadsheetGear.LineStyle.Dot:
                case SpreadsheetGear.LineStyle.DashDotDot:
                case SpreadsheetGear.LineStyle.Dash:
                    border_style = Resources.DRAFTING_LINE_DASHED;
                    break;
                // A double border has no double line equivalent and is drawn as an extra-wide
                // line.
                case SpreadsheetGear.LineStyle.Double:
                    border_style = Resources.DRAFTING_LINE_EXTRA_WIDE;
                    break;
            }

            return border_style;
        }
    }
}
