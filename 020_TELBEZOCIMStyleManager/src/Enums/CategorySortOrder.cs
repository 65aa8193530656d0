/*
 * Offers two category orderings; only the second's Description replaces underscores with spaces.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum CategorySortOrder
    {
        [Description("Alphabetically")]
        Alphabetically,
        [Description("Match Civil 3D toolspace")]
        Match_Civil_3D_toolspace
    }
}
