/*
 * Bit flags naming the fields a filter can match; each member is its own power of two, so members
 * combine with bitwise OR.
 */
using System;

namespace TELBEZO.C3D.Shared.Enums
{
    [Flags()]
    internal enum FilterFields
    {
        /// <summary>
        /// Zero sets no bit, so it means no field is selected.
        /// </summary>
        None = 0,
        Layer = 1,
        LayerDesc = 2,
        RawDesc = 4,
        FullDesc = 8,
        PointGroup = 16,
        ObjectName = 32,
        ObjectDesc = 64,
        ObjectStyle = 128,
        HatchPattern = 256,
        Site = 512,
        PipeNetwork = 1024,
        PressureNetwork = 2048
    }
}
