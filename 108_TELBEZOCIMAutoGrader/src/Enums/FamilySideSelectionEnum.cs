/*
 * Right, left or both sides for a family, each with a Description label.
 */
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
        Both
    }
}
