namespace TELBEZO.C3D.Shared
{
    /// <summary>
    /// Accessor of the hidden strings the providers read (prompts, filter operators, messages): a
    /// stand-in text made from the id alone.
    /// </summary>
    internal static class Converter
    {
        internal static string ToUnicode(int id) => id.ToString();
    }
}
