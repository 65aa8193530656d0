namespace TELBEZO.CIM.PipePlanner
{
    public partial class UserSettings
    {
        /// <summary>
        /// Whether the import window opens where and as large as it was last closed (the options window's check box,
        /// when the import window opened it).
        /// </summary>
        public bool RememberLastPPImportFormWindowSizeAndPosition { get; set; } = true;
    }
}
