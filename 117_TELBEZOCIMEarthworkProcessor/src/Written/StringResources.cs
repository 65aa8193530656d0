namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Accessor of the hidden strings the callers read by id; the real texts are not in the tree. Each id gives a
    /// stand-in text made from the id alone.
    /// </summary>
    internal static class StringResources
    {
        internal static string Get(int id) => id.ToString();
    }
}
