// The names the form and the options form give UserSettings' instance and saving.
using System;

namespace TELBEZO.RET.ParameterJammer
{
    public partial class UserSettings
    {
        internal static UserSettings GetCurrentUserSettings() => Get();
        internal static UserSettings Instance => Get();

        internal void SaveSettings() => Save();

        /// <summary>Saves, leaving the settings as they were on disk when that fails.</summary>
        internal void SaveSettingsSilent()
        {
            try
            {
                Save();
            }
            catch (Exception)
            {
            }
        }
    }
}
