/*
 * Lists the two naming choices, each with a description for display.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum NamingConvetionEnum
    {
        [Description("Component Name")]
        ComponentName = 0,
        [Description("Custom Name")]
        CustomName = 1,
    }
}
