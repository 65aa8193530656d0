/*
 * Lists the sides on which a child can be placed; each member's Description attribute gives its
 * readable label.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum ChildSideSelectionEnum
    {
        [Description("Right")]
        Right,
        [Description("Left")]
        Left,
        [Description("Inwards")]
        Inwards,
        [Description("Outwards")]
        Outwards,
        [Description("Automatic")]
        Automatic,
        [Description("Opposite side")]
        OppositeSide
    }
}
