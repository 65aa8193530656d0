namespace TELBEZO.CIM.StyleManager.Resources
{
    /// <summary>
    /// The grid's fixed addresses, its row filter on a style's Id, the separators of a row's edited columns and the
    /// style kinds with more editable columns (written from their callers; the values are in Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager ResourceManager =
            new System.Resources.ResourceManager("TELBEZO.CIM.StyleManager.Resources.Resources", typeof(Resources).Assembly);

        internal static string ZeroZero => ResourceManager.GetString(nameof(ZeroZero));
        internal static string BearString => ResourceManager.GetString(nameof(BearString));
        internal static string Pattern => ResourceManager.GetString(nameof(Pattern));
        internal static string Quastion => ResourceManager.GetString(nameof(Quastion));
        internal static string StringStyle => ResourceManager.GetString(nameof(StringStyle));
        internal static string BarStyle => ResourceManager.GetString(nameof(BarStyle));
        internal static string EmptyStringComma => ResourceManager.GetString(nameof(EmptyStringComma));
        internal static string EmptyStringCommaNoSpace => ResourceManager.GetString(nameof(EmptyStringCommaNoSpace));
        internal static string HiddenColumn1 => ResourceManager.GetString(nameof(HiddenColumn1));
        internal static string HiddenColumn2 => ResourceManager.GetString(nameof(HiddenColumn2));
        internal static string HiddenColumn3 => ResourceManager.GetString(nameof(HiddenColumn3));
        internal static string HiddenColumn4 => ResourceManager.GetString(nameof(HiddenColumn4));
        internal static string HiddenColumn5 => ResourceManager.GetString(nameof(HiddenColumn5));
        internal static string HiddenColumn6 => ResourceManager.GetString(nameof(HiddenColumn6));
        internal static string HiddenColumn7 => ResourceManager.GetString(nameof(HiddenColumn7));
        internal static string HiddenColumn8 => ResourceManager.GetString(nameof(HiddenColumn8));
        internal static string HiddenColumn9 => ResourceManager.GetString(nameof(HiddenColumn9));
        internal static string HiddenColumn10 => ResourceManager.GetString(nameof(HiddenColumn10));
    }
}
