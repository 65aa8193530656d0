/*
 * Sets whether Auto Grader surface operations go before or after other surface operations;
 * LoadAfterManual has the same underlying value as PlaceAfter.
 */
using System.Windows;
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum SurfaceBuildOrderSelectionEnum
    {
        [Description("Place before non-Auto Grader surface operations")]
        PlaceBefore,
        [Description("Place after non-Auto Grader surface operations")]
        PlaceAfter,
        // The engine's name for PlaceAfter.
        LoadAfterManual = PlaceAfter,
    }
}
