// Stands in for the hidden-string accessor of this assembly: gives a stand-in text made from the id alone.
namespace TELBEZO.Authentication.Data.Resources
{
    internal static class ResourceStrings
    {
        internal static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
