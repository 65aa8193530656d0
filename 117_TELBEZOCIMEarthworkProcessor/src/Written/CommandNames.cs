namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The kinds of surface processing makes for an earthwork set, which also end the surfaces' names, and the
    /// progress text of processing (written from its callers).
    /// </summary>
    internal static class CommandNames
    {
        internal const string SUBGRADE_DEPTH_TIN_SURFACE = "SUBGRADE DEPTH (TIN)";
        internal const string SUBGRADE_VOL_VOLUME_SURFACE = "SUBGRADE (VOL)";
        internal const string STRIPPED_SURFACE_TIN = "SUBGRADE (TIN)";
        internal const string STRIPPING_DEPTH_TIN_SURFACE = "STRIPPING DEPTH (TIN)";
        internal const string STRIPPING_DEPTH_VOL_VOLUME_SURFACE = "STRIPPING (VOL)";
        internal const string EARTHWORK_VOL_VOLUME_SURFACE = "EARTHWORK (VOL)";
        internal const string ProcessingEarthworkSets = "Processing earthwork sets...";
    }
}
