// Stands in for the assembly's hidden-string accessor: gives a stand-in text made from the id alone.
namespace TELBEZO.Authentication.StringLookup
{
    internal static class StringResolver
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
