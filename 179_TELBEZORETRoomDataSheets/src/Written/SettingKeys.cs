using System.Globalization;

namespace TELBEZO.RET.RoomDataSheets
{
    /// <summary>
    /// Accessor of the settings' hidden key strings: gives a stand-in text made from the id alone.
    /// </summary>
    internal static class SettingKeys
    {
        internal static string KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(int id) => id.ToString(CultureInfo.InvariantCulture);
    }
}
