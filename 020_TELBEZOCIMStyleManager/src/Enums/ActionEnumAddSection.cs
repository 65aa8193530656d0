/*
 * Defines four placement choices, each with a Description text matching its name; values count up
 * from zero.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.StyleManager.Enums
{
    public enum ActionEnumAddSection
    {
        [Description("Asaprefix")]
        Asaprefix,
        [Description("Asasuffix")]
        Asasuffix,
        [Description("Beforetext")]
        Beforetext,
        [Description("Aftertext")]
        Aftertext
    }
}
