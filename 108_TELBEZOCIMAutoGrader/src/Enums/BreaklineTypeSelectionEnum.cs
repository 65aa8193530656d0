using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum BreaklineTypeSelectionEnum
    {
        [Description("Standard")]
        Standard,
        [Description("Proximity")]
        Proximity,
        /// <summary>
        /// The member name is spelled differently from its label. Callers reference the name, so
        /// correcting the spelling breaks them.
        /// </summary>
        [Description("Non-destructive")]
        NonDesctructive,
        // The engine's name for Standard: standard breaklines with the mid-ordinate distance.
        StandardMidpoint = Standard
    }
}
