/*
 * Two reference frames, View (0) and World (1), each with a display label.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Orientation
    {
        [Description("View")]
        View,

        [Description("World")]
        World,
    }
}
