namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>The forms save the settings under these names.</summary>
    public partial class UserSettings
    {
        internal void Save() => SaveToFile();

        internal void SaveSettings() => SaveToFile();
    }
}
