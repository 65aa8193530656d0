namespace TELBEZO.RET.ViewCreator
{
    /// <summary>Accessor of hidden strings: gives a stand-in text made from the id alone.</summary>
    internal static class StringDecryptionHelper
    {
        internal static string DecryptString(int id) => id.ToString();
    }
}
