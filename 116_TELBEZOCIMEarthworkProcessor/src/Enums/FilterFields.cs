/*
 * Bit flags for the object fields a filter tests; they combine by OR, e.g. Layer | Site gives 33.
 */
using System;

namespace TELBEZO.CIM.EarthworkProcessor.Enums
{
    [Flags]
    internal enum FilterFields
    {
        None = 0,
        Layer = 1,
        LayerDesc = 4,
        ObjectName = 8,
        ObjectStyle = 16,
        Site = 32
    }
}
