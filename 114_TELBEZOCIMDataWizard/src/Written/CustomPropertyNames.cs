namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// The names under which an object's drawing properties are kept (DBObjectInfo's constructor sets them, the legend's
    /// samples read them): its linetype, linetype scale, lineweight and colour ("R-G-B"), and a hatch's pattern.
    /// </summary>
    internal static class CustomPropertyNames
    {
        internal const string Linetype = "Linetype";
        internal const string LinetypeScale = "Linetype Scale";
        internal const string LineWeight = "Line Weight";
        internal const string Color = "Color";
        internal const string HatchPatternName = "Hatch Pattern";
        internal const string HatchPatternType = "Hatch Pattern Type";
        internal const string HatchPatternScale = "Hatch Pattern Scale";
        internal const string HatchPatternAngle = "Hatch Pattern Angle";
        internal const string HatchStyle = "Hatch Style";
    }
}
