/*
 * Lists five actions, each with a Description attribute text identical to its member name.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum ActionEnum
    {
        /// <summary>
        /// Numbering starts at one, so zero, the default value, matches no member.
        /// </summary>
        [Description("ReplaceAll")]
        ReplaceAll = 1,
        [Description("AddAll")]
        AddAll = 2,
        [Description("Trash")]
        Trash = 3,
        [Description("Apply")]
        Apply = 4,
        [Description("Close")]
        Close = 5,
    }
}
