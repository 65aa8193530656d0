using System.IO;

namespace TELBEZO.RET.ModelCompare
{
    // The names Common and the forms give the settings' life cycle (written from their callers): the settings are the
    // ini file beside the add-in, shared by its users.
    public partial class DeployableModelCompareSettings
    {
        internal static DeployableModelCompareSettings CreateInstance() => new DeployableModelCompareSettings();

        /// <summary>Reads the ini file (made with the defaults when missing) into these settings.</summary>
        internal void LoadSettings()
        {
            DeployableModelCompareSettings loaded = LoadFromIniFile();
            foreach (System.Reflection.PropertyInfo property in typeof(DeployableModelCompareSettings).GetProperties())
                if (property.CanRead && property.CanWrite) property.SetValue(this, property.GetValue(loaded));
        }

        internal void Save() => SaveToIniFile();

        /// <summary>The shared settings may be edited where their folder is writable.</summary>
        internal bool IsAdminDatabase() => Common.VerifyDirWriteable(Path.GetDirectoryName(GetIniFileName()));
    }
}
