namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// The label layer settings that name no layer of their own (written from its callers).
    /// </summary>
    internal static class LayerNames
    {
        internal const string LayerNameZero = "0";
        internal const string LayerNameActive = "<Active>";
    }
}
