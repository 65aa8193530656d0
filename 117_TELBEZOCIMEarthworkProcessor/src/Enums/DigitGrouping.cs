/*
 * Digit grouping styles whose Description labels show each style applied to 123456789; the last
 * member takes the operating system setting instead.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum DigitGrouping
    {
        [Description("123456789")]
        None,

        [Description("123,456,789")]
        Three,

        [Description("12,34,56,789")]
        ThreeTwo,

        [Description("1,2345,6789")]
        Four,

        [Description("Use Operating System setting")]
        UseOperatingSystemSetting,
    }
}
