namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// Accessor of the wizards' hidden strings: gives a stand-in text made from the id alone.
    /// </summary>
    internal static class Translate
    {
        internal static string Text(int id)
        {
            return id.ToString();
        }
    }
}
