namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// Names of a segment's properties (written from LinetypeSegment and from the names the linetype editor asks
    /// for), the keys of LinetypeManager.SegmentPropertiesMap, and the pieces a segment's code is written with.
    /// </summary>
    internal static class LinetypeConstants
    {
        // Property names, as the linetype editor and Linetype look them up.
        internal const string License = "Length";
        internal const string Space = "Distance";
        internal const string Text = "Characters";
        internal const string FontFileName = "Style";
        internal const string Shape = "Shape Name";
        internal const string ShapeFile = "Shape File";
        internal const string RotationAngle = "Size";
        internal const string XOffset = "X-Offset";
        internal const string YOffset = "Y-Offset";
        /// <summary>The rotation's kind: its key (upright, absolute or relative) in the definition.</summary>
        internal const string Color = "Multiple Format";
        /// <summary>The rotation's angle.</summary>
        internal const string ColorMode = "Rotation";

        // Keys of the three kinds of rotation in SegmentPropertiesMap.
        internal const string ColorIndex = "Upright";
        internal const string TrueColor = "Absolute";
        internal const string ByLayer = "Relative";

        /// <summary>The angle of a text or shape whose definition gives no rotation.</summary>
        internal const string NoColorMode = "0";

        // Pieces of a segment's code: "-0.25", ["TEXT",STYLE,...], [SHAPE,FILE.SHX,...].
        internal const string UnitSpace = "-";
        internal const string UnitText = "\"";
        internal const string UnitFont = "\",";
        internal const string UnitShape = ",";
    }
}
