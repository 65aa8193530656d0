namespace TELBEZO.CIM.EarthworkProcessor
{
    /// <summary>
    /// Texts of the shade settings (written from its callers); the first two are the names of the properties that
    /// carry a shade's range errors.
    /// </summary>
    internal static class Localizer
    {
        internal const string ShadeSettingsViewModel_0 = "RangeStart";
        internal const string ShadeSettingsViewModel_2 = "RangeEnd";
        internal const string ShadeSettingsViewModel_5 = "Another shade has the same range.";
        internal const string ShadeSettingsViewModel_6 = "Shade Settings";
        internal const string ShadeSettingsViewModel_7 = "validating the shade";
        internal const string ShadeSettingsViewModel_8 = "Two shades have the same range.";
        internal const string ShadeSettingsViewModel_9 = "validating the shades";
    }
}
