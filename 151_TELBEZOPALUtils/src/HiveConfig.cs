/*
 * Reads a company identity (version, company id and company GUID) from an XML config file in the
 * shared licensing folder. The constructor only records whether that file exists. LoadSettings
 * must be called to fill the properties, and when the file is absent it sets CompanyId to
 * Common.BehindFirewallCompanyId instead.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using TELBEZO.Util.LoggingTools;
using TELBEZO.PAL.CommonSettings;

namespace TELBEZO.PAL.Utils
{
    public class HiveConfig
    {
        public HiveConfig()
        {
            _mFileName = string.Empty;
            _mFileName = Common.GetApplicationLicenseFolder();

            // Stays 0 until LoadSettings reads a file.
            Version = 0;

            if (!File.Exists(SettingsFullFileName))
            {
                SettingsFileExists = false;
                return;
            }
            SettingsFileExists = true;
        }

        /// <summary>
        /// Copies Version, CompanyId and CompanyGuid from the file into this instance. If reading
        /// fails, the properties that were not yet assigned keep their prior values,
        /// SettingsFileExists is left unchanged, and the error is logged only when a logger is set.
        /// </summary>
        public void LoadSettings()
        {
            if (File.Exists(SettingsFullFileName))
            {
                XmlSerializer reader = null;
                FileStream fileIn = null;

                try
                {
                    reader = new XmlSerializer(typeof(HiveConfig));

                    FileInfo fInfo = new FileInfo(SettingsFullFileName);

                    // Checked again because the file can disappear between the outer File.Exists
                    // and this point. That case takes the same fallback as a missing file.
                    if (fInfo.Exists)
                    {
                        fileIn = fInfo.OpenRead();

                        var settings = (HiveConfig)reader.Deserialize(fileIn);
                        Version = settings.Version;
                        var iCompanyId = settings.CompanyId;
                        // A file without a CompanyId element leaves settings.CompanyId null, so
                        // this call throws and the catch runs with Version already updated.
                        CompanyId = iCompanyId.ToString();
                        CompanyGuid = settings.CompanyGuid;

                        SettingsFileExists = true;
                    }
                    else
                    {
                        SettingsFileExists = false;
                        CompanyId = TELBEZO.PAL.Utils.Common.BehindFirewallCompanyId;
                    }
                }
                catch
                {
                    if (_mLogger != null)
                    {
                        _mLogger.AddToLog("Failed to load settings from HiveConfig.config file.", true, false);
                    }
                }
                finally
                {
                    if (fileIn != null)
                    {
                        fileIn.Close();
                    }
                }
            }
            else
            {
                SettingsFileExists = false;
                CompanyId = TELBEZO.PAL.Utils.Common.BehindFirewallCompanyId;
                return;
            }
        }

        private PALLogger _mLogger;

        private bool _mSettingsFileExists;

        public bool SettingsFileExists
        {
            get { return _mSettingsFileExists; }
            set { _mSettingsFileExists = value; }
        }

        #region Property: SettingsFullFileName

        /// <summary>
        /// Holds the licensing folder path, assigned once in the constructor.
        /// </summary>
        readonly string _mFileName = string.Empty;

        public string SettingsFullFileName
        {
            // GetApplicationLicenseFolder returns a path that ends in a backslash, which is why
            // the file name can be appended here without a separator.
            get { return _mFileName + "PALHiveConfig.config"; }
        }

        #endregion

        #region Property: Version

        private int _mVersion;

        public int Version
        {
            get { return _mVersion; }
            set { _mVersion = value; }
        }

        #endregion

        #region Property: CompanyId

        private string _mCompanyId;

        public string CompanyId
        {
            get { return _mCompanyId; }
            set { _mCompanyId = value; }
        }

        #endregion

        #region Property: CompanyGuid

        private string _mCompanyGuid;

        public string CompanyGuid
        {
            get { return _mCompanyGuid; }
            set { _mCompanyGuid = value; }
        }

        #endregion
    }
}
