/*
 * Whether alignment follows the current view or world coordinates.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum Orientation
    {
        [Description("View")]
        View,

        [Description("World")]
        World
    }
}
