/*
 * Returns the dataset's settings information row, creating it on first use; only the first row of
 * the table is ever read. A new row records the current time, the number 2 and the current
 * culture's LCID and English name. It also records the Revit application's language as number and
 * name, and its version number and build. The new row is not committed here, so it stays an added
 * row.
 */
using System;
using Autodesk.Revit.DB;
using TELBEZO.RET.SpreadsheetLink.Properties;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SettingsInfoTableFunctions
    {

        internal static UserSettings2DS.SettingsInfoRow GetSettingsInfoRow(Document doc, UserSettings2DS userSettingsDS)
        {

            if (doc == null) { throw new ArgumentNullException(Resources.TXT_E_Document_Is_NULL); }
            if (userSettingsDS == null) { throw new ArgumentNullException(Resources.TXT_E_UserSettingsDS_Null); }
             

            UserSettings2DS.SettingsInfoRow settingsInfoRow = null;

            if (userSettingsDS.SettingsInfo.Count > 0)
            {
                settingsInfoRow = userSettingsDS.SettingsInfo[0];
            }
            else
            {
                settingsInfoRow = userSettingsDS.SettingsInfo.AddSettingsInfoRow(DateTime.Now, 2,
                                                            System.Globalization.CultureInfo.CurrentCulture.LCID,
                                                            System.Globalization.CultureInfo.CurrentCulture.EnglishName,
                                                            (int)doc.Application.Language, doc.Application.Language.ToString(),
                                                            doc.Application.VersionNumber, doc.Application.VersionBuild);
            }
            return settingsInfoRow;
        }

    }
}
