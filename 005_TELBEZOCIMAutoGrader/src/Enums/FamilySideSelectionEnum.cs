/*
 * Picks the right, left or both sides; each member's Description attribute gives its readable
 * label.
 */
using System.Windows;
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum FamilySideSelectionEnum
    {
        [Description("Right")]
        Right,
        [Description("Left")]
        Left,
        [Description("Both")]
        Both,
    }
}
