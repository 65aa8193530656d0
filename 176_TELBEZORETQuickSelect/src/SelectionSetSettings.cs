/*
 * A serializable list of SettingsDS entries that AddIfNotAlreadyInTheList keeps free of entries
 * whose XML serialization is identical.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.QuickSelect
{
    [System.Serializable]
    public class SelectionSetSettings : List<SettingsDS>
    {
        public void AddIfNotAlreadyInTheList(SettingsDS settingsDS)
        {
            if (settingsDS == null)
            {
                throw new ArgumentNullException("settingsDS");
            }

            // Equality is by full XML text, so each call re-serializes every item already in the
            // list.
            string xmlString = SettingsDSFunctions.SettingsXmlString(settingsDS);
            foreach (var item in this)
            {
                if (SettingsDSFunctions.SettingsXmlString(item) == xmlString)
                {
                    return;
                }
            }
            this.Add(settingsDS);
        }
    }
}
