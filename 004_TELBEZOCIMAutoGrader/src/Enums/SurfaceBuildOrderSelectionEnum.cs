/*
 * Places Auto Grader surface operations before or after other surface operations; descriptions
 * supply display text.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum SurfaceBuildOrderSelectionEnum
    {
        [Description("Place before non-Auto Grader surface operations")]
        PlaceBefore = 0,
        [Description("Place after non-Auto Grader surface operations")]
        PlaceAfter = 1,
    }
}
