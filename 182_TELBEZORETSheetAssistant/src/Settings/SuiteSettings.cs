/*
 * Creates one SuiteSettingsDAL on the first call and returns that cached object on every later
 * call. It is built from "Suite.xml" and a folder path.
 */
using System.Reflection;
using System.IO;
using System.Windows.Controls;
using TELBEZO.RET.SuiteSettingsDAL;

namespace TELBEZO.RET.SheetAssistant.Settings
{
    internal class SuiteSettings
    {
        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL _dalSuite = null;

        internal static TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL GetSuiteSettings()
        {
            // Load the suite settings if they have not already been loaded.
            if (_dalSuite == null)
            {
                // The folder is the directory of the assembly that holds this code, not the
                // process working directory.
                _dalSuite = new TELBEZO.RET.SuiteSettingsDAL.SuiteSettingsDAL("Suite.xml", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
            return _dalSuite;
        }
    }
}
