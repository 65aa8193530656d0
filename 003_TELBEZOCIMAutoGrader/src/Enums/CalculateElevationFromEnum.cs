using System.ComponentModel;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    /// <summary>
    /// Parent takes the elevation from a station on the parent feature line. The other three
    /// members each derive one value from the adjacent feature lines: the highest, the lowest or
    /// the mean.
    /// </summary>
    public enum CalculateElevationFromEnum
    {
        [Description("Parent feature line station")]
        Parent,
        [Description("High point of adjacent feature lines")]
        HighPoint,
        [Description("Low point of adjacent feature lines")]
        LowPoint,
        [Description("Mean point of adjacent feature lines")]
        MeanPoint,
        [Description("None")]
        None
    }
}
