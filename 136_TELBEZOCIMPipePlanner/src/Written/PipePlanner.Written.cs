namespace TELBEZO.CIM.PipePlanner
{
    partial class PipePlanner
    {
        /// <summary>
        /// The keys the edit window's settings are kept under in the drawing's summary info: the current key, and the key
        /// older versions kept them under (read once and then deleted).
        /// </summary>
        internal static class SettingsStorage
        {
            internal const string Key = "TELBEZO.PipePlanner.Settings";
            internal const string HiveKey = "TELBEZO.PipePlanner.HiveSettings";
        }
    }
}
