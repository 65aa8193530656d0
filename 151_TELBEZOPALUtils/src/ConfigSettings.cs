using System;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using TELBEZO.Util.LoggingTools;
using TELBEZO.PAL.CommonSettings;
using System.Threading;
using TELBEZO.PAL.Models;

namespace TELBEZO.PAL.Utils
{
    /// <summary>
    /// Registration settings round-tripped through XmlSerializer, which needs the public
    /// parameterless constructor and public read/write properties; every public property with a
    /// setter is written to the file.
    /// </summary>
    public class ConfigSettings
    {
        // Data members
        PALLogger logger;

        readonly string _settingsFilePath;
        int _version;   // config file version
        string _companyId;
        string _serialNumber;
        string _expirationDate;
        bool _settingsFileExists = false;

        #region Constructor

        /// <summary>
        /// Starts unregistered at version 0; the file is only probed here, not read, so
        /// LoadSettings must be called to get the stored values.
        /// </summary>
        public ConfigSettings()
        {
            _settingsFilePath = string.Empty;
            _settingsFilePath = Common.GetApplicationSettingsFolder(Constants.APP_NAME);
            CompanyId = Constants.UNREGISTERED;
            Version = 0;

            // if the file doesn't exist we assume trial version because the installer sets a free version of the settings file.
            if (!File.Exists(SettingsFullFileName))
            {
                _settingsFileExists = false;
                return;
            }

            _settingsFileExists = true;
        }

        #endregion

        #region Public Properties

        public int Version
        {
            get { return _version; }
            set
            {
                _version = value;
            }
        }
        public string CompanyId
        {
            get { return _companyId; }
            set
            {
                _companyId = value;
            }
        }
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                _serialNumber = value;
            }
        }
        public string ExpirationDate
        {
            get { return _expirationDate; }
            set
            {
                _expirationDate = value;
            }
        }

        public string SettingsFullFileName
        {
            // Both settings classes name their file pal.config, so if their folders resolve to the
            // same place they share one file.
            get { return _settingsFilePath + @"\pal.config"; }
        }
        public bool SettingsFileExists
        {
            get { return _settingsFileExists; }
            set
            {
                _settingsFileExists = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Any failure to delete is swallowed, so callers get no signal whether the file is gone.
        /// </summary>
        public void DeleteSettingsFile()
        {
            try
            {
                File.Delete(this.SettingsFullFileName);
            }
            catch
            {

            }
        }

        public void LoadSettings()
        {
            // If it doesn't exist, there's a chance we are doing an upgrade from 2017 and data is in the
            // old application data folder, so we will attempt to move that file to the new location, and then use it.
            if (!File.Exists(this.SettingsFullFileName))
            {
                // This folder is built the same way as the one used in the constructor, so the
                // copy only happens if the two resolve to different paths.
                string oldAppData = Common.GetApplicationSettingsFolder(Constants.APP_NAME);
                oldAppData += @"\pal.config";
                if (File.Exists(oldAppData))
                {
                    File.Copy(oldAppData, this.SettingsFullFileName);
                    // Waits a second after the copy, then deletes the old file only if the new one
                    // is present, so a failed copy leaves the source in place.
                    Thread.Sleep(1000);
                    if (File.Exists(this.SettingsFullFileName))
                    {
                        File.Delete(oldAppData);
                    }
                }
            }

            // if the file doesn't exist it would be because a trial version of the app was installed
            if (!File.Exists(this.SettingsFullFileName))
            {
                // file does not exist, so:
                _settingsFileExists = false;
                // A missing file resets the company to unregistered but leaves the other fields as
                // they were.
                CompanyId = Constants.UNREGISTERED;
                return;
            }

            // if the file exists we load it.
            XmlSerializer serializer = null;
            FileStream fs = null;
            try
            {
                // Deserializing runs the parameterless constructor on the temporary instance, so
                // fields absent from the file come back as that constructor's defaults.
                serializer = new XmlSerializer(typeof(ConfigSettings));

                FileInfo fileInfo = new FileInfo(this.SettingsFullFileName);
                if (fileInfo.Exists)
                {
                    // Open the file and deserialize 
                    fs = fileInfo.OpenRead();
                    ConfigSettings temp = (ConfigSettings)serializer.Deserialize(fs);

                    Version = temp.Version;
                    string tempId = temp.CompanyId;
                    // Throws if the file has no CompanyId element; the catch below then leaves
                    // Version already copied and the rest of the fields unchanged.
                    CompanyId = tempId.ToString();
                    SerialNumber = temp.SerialNumber;
                    ExpirationDate = temp.ExpirationDate;
                    _settingsFileExists = true;

                }
                else
                {
                    _settingsFileExists = false;
                    CompanyId = Constants.UNREGISTERED;
                }
            }
            catch (Exception ex)
            {
                // The logger is never assigned in this class, so load errors are only logged if it
                // is set by other means.
                if (logger != null)
                    logger.AddToLog("Problem doing ConfigSettings.LoadSettings():      " + ex.Message, true, false);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }
        /// <summary>
        /// Returns false when the file could not be written.
        /// </summary>
        public bool SaveSettings()
        {
            StreamWriter writer = null;
 
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(ConfigSettings));
                writer = new StreamWriter(this.SettingsFullFileName, false);

                ser.Serialize(writer, this);
            }
            catch
            {
                // File could not be created
                return false;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

            return true;
        }

        #endregion
    }
}
