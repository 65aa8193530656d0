// Stands in for the assembly's hidden-string accessor: gives a stand-in text made from the id alone.
namespace TELBEZO.Forge.AuthenticationManager
{
    internal static class ObfuscatedStrings
    {
        internal static string Get(int id)
        {
            return id.ToString();
        }
    }
}
