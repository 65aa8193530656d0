namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Fixed names and texts of the earthwork processor (written from its callers): the drawing storage entries, the
    /// converters' parameters and the label layout.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The storage dictionary that holds the earthwork sets.</summary>
        internal const string Nod = "EarthworkSets";

        /// <summary>The storage dictionary of earlier versions, read once and then removed.</summary>
        internal const string HiveNod = "HiveEarthworkSets";

        /// <summary>The entry of a storage dictionary that holds the sets as JSON.</summary>
        internal const string Entry = "Data";

        /// <summary>Put between a field's name and its value on a label line.</summary>
        internal const string LabelFieldSeparator = ": ";

        internal static class Commands
        {
            internal const string Send = "working in the drawing";
        }

        internal static class Settings
        {
            /// <summary>The precision setting that means the drawing's own precision.</summary>
            internal const string Default = "Default";
        }

        internal static class Converters
        {
            internal const string Elevation = "Elevation";
            internal const string Length = "Length";
            internal const string NumberFormatBase = "F";
            internal const string Type = "$regionType";
            internal const string ExceptionWithType = "The stored region names a region type that does not exist.";
        }
    }
}
