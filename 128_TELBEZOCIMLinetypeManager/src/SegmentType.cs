namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// Enumeration of segment types
    /// </summary>
    enum SegmentType
    {
        /// <summary>
        /// Straight Line segment or Dot
        /// </summary>
        LineOrDot,

        /// <summary>
        /// Blank segment (space)
        /// </summary>
        Space,

        /// <summary>
        /// Text segment
        /// </summary>
        Text,

        /// <summary>
        /// Shape segment
        /// </summary>
        Shape
    };
}
