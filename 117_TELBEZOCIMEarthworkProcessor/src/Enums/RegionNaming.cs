/*
 * Chooses whether region names come from an object's layer or from its name.
 */
using System.ComponentModel;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    internal enum RegionNaming
    {
        [Description("Use object layer")]
        UseObjectLayer,

        [Description("Use object name")]
        UseObjectName,
    }
}
