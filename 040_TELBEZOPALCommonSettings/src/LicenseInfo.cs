/*
 * Loads the license file once, in the constructor, from a private folder beside the shared
 * settings folder, migrating it from an older location the way Common does for its folder. The
 * file is read while other processes may keep it open for writing. Its JSON is parsed into
 * CurrentLicense, and IsValidFormat records whether that load succeeded. Both are plain settable
 * properties afterward, and this class does not reread the file.
 */
using TELBEZO.PAL.Shared;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.CommonSettings
{
    public class LicenseInfo
    {
        private LicenseData _currentLicense = null;
        private bool _isValidFormat = false;

        public LicenseData CurrentLicense
        {
            get
            {
                return _currentLicense;
            }

            set
            {
                _currentLicense = value;
            }
        }

        /// <summary>
        /// IsValidFormat is true once the file exists and deserializes without throwing. An empty
        /// or unreadable file reads as empty text and also yields true, with CurrentLicense left
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LicenseInfo()
        {
            string fileName = Path.Combine(GetPrivatePath(), LicensingConstants.LICENSEFILE);
            IsValidFormat = ValidateLicenseData(fileName);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid format.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid format; otherwise, <c>false</c>.
        /// </value>
        public bool IsValidFormat
        {
            get
            {
                return _isValidFormat;
            }

            set
            {
                _isValidFormat = value;
            }
        }

        /// <summary>
        /// Follows the same resolve, migrate and create steps as Common.GetSettingsFolder, but for
        /// the Private folder and its older counterpart under common application data. On failure,
        /// the license is looked for in the system temp folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPrivatePath()
        {
            string tempFolder = string.Empty;
            tempFolder = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)), @"TelbezoData\Hive\Pal"), "Private");
            if (!Directory.Exists(tempFolder))
            {
                string previousPath=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TELBEZO\Hive\Private");
                if (Directory.Exists(previousPath))
                {
                    try
                    {
                        Directory.Move(previousPath, tempFolder);
                    }
                    catch
                    {
                        try
                        {
                            Common.CopyDirectory(previousPath, tempFolder, true);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            if (!Directory.Exists(tempFolder))
            {
                try
                {
                    Directory.CreateDirectory(tempFolder);
                }
                catch
                {
                    tempFolder = Path.GetTempPath();
                }
            }
            return tempFolder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateLicenseData(String licensePath)
        {
            try
            {
                LicenseData parsedLicense = null;

                // A missing file returns false before CurrentLicense is touched, so it stays null.
                if (!File.Exists(licensePath))
                    return false;

                string fileContents = ReadLicenseFile(licensePath);
                // Empty text skips parsing, so CurrentLicense is set to null and true is still
                // returned; callers need to check CurrentLicense as well.
                if (fileContents != "")
                {

                    // A malformed file throws here and the catch returns false, leaving
                    // CurrentLicense as it was.
                    parsedLicense = JsonConvert.DeserializeObject<LicenseData>(fileContents);
                }

                CurrentLicense = parsedLicense;
                return true;
            }
            catch
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        String ReadLicenseFile(String file)
        {
            string contentOutput = string.Empty;

            // Allow write access by other processes.
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    if (fs != null)
                    {
                        using (StreamReader reader = new StreamReader(fs))
                        {
                            // An empty file leaves contentOutput empty, and an open or read
                            // failure also returns empty text rather than throwing.
                            if (!reader.EndOfStream)
                            {
                                contentOutput = reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
            catch
            {
                contentOutput = string.Empty;
            }
            return contentOutput;
        }
    }
}
