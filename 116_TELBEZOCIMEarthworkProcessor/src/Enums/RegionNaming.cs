/*
 * Picks whether a region is named after the source object's layer or after its name.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum RegionNaming
    {
        [Description("Use object layer")]
        UseObjectLayer,

        [Description("Use object name")]
        UseObjectName
    }
}
