using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The eight compass directions a pipe can leave a structure in; each description is its label.
    /// </summary>
    public enum BearingEnum
    {
        [Description("N")] North,
        [Description("NE")] Northeast,
        [Description("E")] East,
        [Description("SE")] Southeast,
        [Description("S")] South,
        [Description("SW")] Southwest,
        [Description("W")] West,
        [Description("NW")] Northwest
    }
}
