namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Texts the regions show (written from its callers).
    /// </summary>
    internal static class StringConstants
    {
        /// <summary>The subgrade depth of a region whose vertices lie at different elevations.</summary>
        internal const string Undefined = "Undefined";
    }
}
