using System.Windows;
using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    /// <summary>
    /// Picks component naming: the component's own name or user-supplied text.
    /// </summary>
    public enum NamingConvetionEnum
    {
        [Description("Component Name")]
        ComponentName,
        [Description("Custom Name")]
        CustomName,
        // The engine's name for ComponentName: each line is named after its component, numbered after the first.
        GroupAndElevation = ComponentName,
    }
}
