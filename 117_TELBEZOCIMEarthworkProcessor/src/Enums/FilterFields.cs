/*
 * Bit flags over object fields, combinable with bitwise OR; None (0) selects no field.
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
