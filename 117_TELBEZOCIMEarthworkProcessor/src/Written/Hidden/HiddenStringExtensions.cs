namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Accessor of the hidden strings the callers read by id (3846.Gc1BIpJj7RJM()); the real texts are not in the
    /// tree. Each id gives a stand-in text made from the id alone.
    /// </summary>
    internal static class HiddenStringExtensions
    {
        internal static string Gc1BIpJj7RJM(this int id) => id.ToString();
    }
}
