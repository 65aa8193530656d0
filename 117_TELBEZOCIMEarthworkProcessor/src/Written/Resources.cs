namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Texts of the earthwork processor's messages (written from its callers).
    /// </summary>
    internal static class Resources
    {
        internal const string ProcessEarthworkSetException = "processing the earthwork set {0}";
    }
}
