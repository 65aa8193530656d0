using System;

namespace TELBEZO.C3D.Shared.Enums
{
    /// <summary>
    /// Each member is a distinct single bit, so fields combine with bitwise OR and are tested with
    /// HasFlag or a mask.
    /// </summary>
    [Flags]
    public enum FilterFields
    {
        /// <summary>
        /// Zero sets no bit; HasFlag(None) is always true, so test None by equality.
        /// </summary>
        None = 0,
        Layer = 0b0000_0001,
        LayerDesc = 0b0000_0010,
        RawDesc = 0b0000_0100,
        FullDesc = 0b0000_1000,
        PointGroup = 0b0001_0000,
        ObjectName = 0b0010_0000,
        ObjectDesc = 0b0100_0000,
        ObjectStyle = 0b1000_0000,
        HatchPattern = 0b1_0000_0000,
        Site = 0b10_0000_0000,
        PipeNetwork = 0b100_0000_0000,
        PressureNetwork = 0b1000_0000_0000,
        All = 0b1111_1111_1111
    }

    /// <summary>
    /// Describes the relationship between a check point and a shape.
    /// </summary>
    public enum PointContainment
    {
        /// <summary>
        /// Indicates that the check point lies inside the shape.
        /// </summary>
        Inside,

        /// <summary>
        /// Indicates that the check point lies outside the shape.
        /// </summary>
        Outside,

        /// <summary>
        /// The check point lies exactly on the shape's edge, neither inside nor outside.
        /// </summary>
        OnBoundary
    }
}
