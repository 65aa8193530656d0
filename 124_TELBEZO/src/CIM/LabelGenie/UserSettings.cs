/*
 * Persists per-user window and path settings as XML in the application's data directory, keeping
 * one shared instance in a static field. LoadCurrent loads that instance on its first call; later
 * calls return the same object, so edits stay in memory until Save is called on it. Load falls
 * back to defaults when the file is missing or unreadable, and writes the defaults back only when
 * the file is missing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.CIM.LabelGenie
{
    [Serializable()]
    public class UserSettings
    {
        #region Class Members

        static UserSettings _currentSettings;
        /// <summary>
        /// Starts at 1 here and in the constructor, so it is 0 only if a saved file says so; Load
        /// then raises it to 1 and saves.
        /// </summary>
        int _version = 1;

        bool _rememberLastWindowSizeAndPosition = true;
        string _labelSettingsPath;

        double _Left;
        double _Top;
        double _Width;
        double _Height;
        #endregion

        public UserSettings()
        {
            this._version = 1;
            this._rememberLastWindowSizeAndPosition = true;
            this._labelSettingsPath = Common.GetDataDirectory();
        }

        internal static UserSettings LoadCurrent()
        {
            if (_currentSettings == null)
            {
                Load();
            }
            return _currentSettings;
        }

        /// <summary>
        /// XmlSerializer writes the public read/write properties below, not these private fields,
        /// so a new setting needs a matching public property to be stored.
        /// </summary>
        internal void Save()
        {
            string fileName = GetSettingsFileName();
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserSettings));
            TextWriter txtWriter = new StreamWriter(fileName);
            xmlSerializer.Serialize(txtWriter, this);
            txtWriter.Close();
        }

        static void Load()
        {
            string fileName = GetSettingsFileName();
            if (File.Exists(fileName))
            {
                try
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(UserSettings));
                    using (TextReader txtReader = new StreamReader(fileName))
                    {
                        _currentSettings = (UserSettings)xmlS.Deserialize(txtReader);
                    }
                }
                catch (Exception e)
                {
                    // A corrupt file is left in place; defaults apply for this session, and the
                    // file is replaced only on the next Save.
                    e.Message.ToString();
                    //If It Fails - Load Default
                    _currentSettings = new UserSettings();
                }
            }
            else
            {
                _currentSettings = new UserSettings();
                _currentSettings.Save();
            }
            if (_currentSettings.Version == 0)
            {
                _currentSettings.Version = 1;
                _currentSettings.Save();
            }
        }

        static string GetSettingsFileName()
        {
            // For a product name of "Foo", this gives "FooData.xml" inside the data directory.
            string retVal = Path.Combine(Common.GetDataDirectory(), Common.GetProductName() + "Data.xml");
            return retVal;
        }


        public int Version { get { return _version; } set { _version = value; } }
        public bool RememberLastWindowSizeAndPosition { get { return _rememberLastWindowSizeAndPosition; } set { _rememberLastWindowSizeAndPosition = value; } }
        public string LabelSettingsPath { get { return _labelSettingsPath; } set { _labelSettingsPath = value; } }
        public double Left { get { return _Left; } set { _Left = value; } }
        public double Top { get { return _Top; } set { _Top = value; } }
        public double Width { get { return _Width; } set { _Width = value; } }
        public double Height { get { return _Height; } set { _Height = value; } }
    }
}
