namespace DBTextLite
{
    /// <summary>
    /// The texts ViewModelBase shows and the names of the properties it raises changes for (written from its callers:
    /// the status text "Ready" is also the name of its Ready property).
    /// </summary>
    internal static class TextLiteE
    {
        internal const string StatusReady = "Ready";
        internal const string LicenseInvalid = "Data Wizard has no valid license on this computer.";
        internal const string ProgressStateName = "IsProgressBarIndeterminate";
        internal const string ProgressValueName = "ProgressPercent";
        internal const string ProgressBarName = "ProgressBarVisibility";
        internal const string CancelName = "CancelVisibility";
        internal const string MessageName = "ProgressMessage";
        internal const string DetailName = "ProgressDetail";
        internal const string BooleanTargetError = "The target must be a boolean";
    }
}
