// Accessors of the hidden strings this assembly reads by number. The table itself is not in the
// tree: each accessor returns a stand-in text made from the id alone, so different ids differ.
namespace StringTable
{
    internal static class StringTable
    {
        internal static string Get(int id) => id.ToString(System.Globalization.CultureInfo.InvariantCulture);

        internal static string GetString(int id) => Get(id);
    }
}
