using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    /// <summary>
    /// XML-serialized settings kept as one shared instance; the public setters and parameterless
    /// constructor are what XmlSerializer needs to read it back.
    /// </summary>
    public class TELBEZOSupportSettings
    {
        private static TELBEZOSupportSettings _defaultInstance;
        private int _Version = 1;

        private bool _TELBEZOSupportButtonVisible = true;

        private string _TELBEZOSupportURL = "https://www.vendor.example/support";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TELBEZOSupportSettings()
        {
            // Version always needs to be '1' for backwards compatibility to work correctly:
            this._Version = 1;

            // Field initializers already set these; the constructor repeats the same defaults.
            this._TELBEZOSupportButtonVisible = true;
            this._TELBEZOSupportURL = "https://www.vendor.example/support";
        }

        

        public static TELBEZOSupportSettings Default
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Loaded once on first access and then kept; the file is not re-read afterwards in
                // this process.
                if (_defaultInstance == null)
                {
                    LoadSettings();
                }
                return _defaultInstance;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Save()
        {
            // (Public folder)/TELBEZO/WallLegends/WallLegendsSettings.xml:
            string path = GetTELBEZOAppSettingsFilepath();

            // Clear out the old (if needed so we dont' get stale '\r' causing problems...):
            if (File.Exists(path))
            {
                // Deleting first means the new file never keeps leftover content from a longer old
                // file.
                File.Delete(path);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(TELBEZOSupportSettings));

            // The writer is only closed on success; if Serialize throws, the file handle stays
            // open until collected.
            TextWriter writer = new StreamWriter(path);

            serializer.Serialize(writer, this);

            writer.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void LoadSettings()
        {
            string path = GetTELBEZOAppSettingsFilepath();
            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TELBEZOSupportSettings));
                    // The reader is closed even if Deserialize throws.
                    using (TextReader reader = new StreamReader(path))
                    {
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        // DTDs are refused and no resolver is set, so the file cannot pull in
                        // external entities or files.
                        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                        readerSettings.XmlResolver = null;
                        using (XmlReader xmlReader = XmlReader.Create(reader, readerSettings))
                        {
                            _defaultInstance = (TELBEZOSupportSettings)serializer.Deserialize(xmlReader);
                        }
                    }
                }
                catch (Exception)
                {
                    // An unreadable or malformed file falls back to built-in defaults in memory
                    // without overwriting the file.
                    _defaultInstance = new TELBEZOSupportSettings();
                }
            }
            else
            {
                // A missing file is created with defaults so there is a file on disk to edit.
                _defaultInstance = new TELBEZOSupportSettings();
                _defaultInstance.Save();
            }

            // A file with Version 0 is raised to 1 and written back; other versions are kept as
            // read.
            if(_defaultInstance.Version == 0)
            {
                _defaultInstance.Version = 1;
                _defaultInstance.Save();
            }
        }

        /// <summary>
        /// Returns the path for the TELBEZO AppData Settings
        /// Parent of Common Documents/TELBEZO/WallLegends (C:\Users\Public\TELBEZO\WallLegends)
        /// Falls back to the temp folder if it cannot be created.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetAppDataPath()
        {
            // The parent of Common Documents is used, e.g. C:\Users\Public\Documents gives
            // C:\Users\Public\TELBEZO\WallLegends. Where the machine gives no common documents
            // folder, the shared application data folder is used.
            string commonDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string loopsFolder = Path.Combine(Path.Combine(commonDocumentsFolder.Length > 0 ? Path.GetDirectoryName(commonDocumentsFolder) : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO"), "WallLegends");

            // Make sure it exists first, since this is where the settings file will be stored:
            if (!Directory.Exists(loopsFolder))
            {
                try
                {
                    Directory.CreateDirectory(loopsFolder);
                }
                catch
                {
                    // If the folder cannot be created, the settings file goes to the temp folder
                    // instead.
                    loopsFolder = Path.GetTempPath();
                }
            }
            return loopsFolder;
        }

        /// <summary>
        /// Returns the full path to the TELBEZO AppDataSettings File
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetTELBEZOAppSettingsFilepath()
        {
            // Resolving the path may also move a settings file from the older ProgramData
            // location.
            string path = Path.Combine(GetAppDataPath(), "WallLegendsSettings.xml");

            // See if the file exists, and if not, see if 'old' file exists, Move the settings file to the updated format:
            if (!File.Exists(path))
            {
                // Check for the 'old' folder that is under ProgramData:
                string oldPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TELBEZO"), "WallLegends"), "WallLegendsSettings.xml");

                if (File.Exists(oldPath))
                {
                    // Move the settings file out of ProgramData and put it in the right spot:
                    try
                    {
                        // Move is tried first so the old file does not remain; if that fails a
                        // copy is tried, and any failure leaves the old file where it is and a
                        // fresh default may be created.
                        File.Move(oldPath, path);
                    }
                    catch
                    {
                        try
                        {
                            File.Copy(oldPath, path);
                        }
                        catch
                        {
                            // nothing...
                        }
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Version is always 1 (DO NOT CHANGE) for backwards compatiblity: legacy code support.
        /// </summary>
        public int Version
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Version;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._Version = value;
            }
        }

        public bool TELBEZOSupportButtonVisible
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._TELBEZOSupportButtonVisible;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._TELBEZOSupportButtonVisible = value;
            }
        }

        /// <summary>
        /// User Replaceable URL
        /// </summary>
        public string TELBEZOSupportURL
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._TELBEZOSupportURL;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._TELBEZOSupportURL = value;
            }
        }
    }
}
