/*
 * Keeps the user's window placement, the scale and the last opened file, stored as XML in the
 * application's settings folder. GetInstance loads one shared object on its first call and returns
 * that same object afterwards. Changes made through the properties reach disk only when Save is
 * called. Load reads the file when it exists and falls back to defaults when it is missing or
 * unreadable. It writes the file back when the file was missing or stored version zero.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// Contains last-used UI preferences
    /// </summary>
    [Serializable()]
    public class UserSettings
    {
        /// <summary>
        /// The shared object that GetInstance returns. It is static and private, so XmlSerializer,
        /// which writes public read/write members, does not store it.
        /// </summary>
        private static UserSettings instance;
        /// <summary>
        /// Schema number of the stored file. The constructor sets 1, and Load raises a stored 0 to
        /// 1.
        /// </summary>
        private int version;
        private bool rememberLastWindowSizeAndPosition;
        /// <summary>
        /// Main window placement and size. The constructor leaves these at 0 until a caller or the
        /// stored file sets them.
        /// </summary>
        private double left;
        private double top;
        private double linetypeWindowWidth;
        private double linetypeWindowHeight;
        private double linetypeWindowLeft;
        private double linetypeWindowTop;
        private double width;
        private double height;
        private double scale;
        private string lastOpenedFile;

        /// <summary>
        /// XmlSerializer creates objects through this parameterless constructor before it applies
        /// the stored elements. Any element missing from the file therefore keeps these defaults;
        /// for example, Scale stays 20.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettings()
        {
            version = 1;
            rememberLastWindowSizeAndPosition = true;
            scale = 20.0;
            lastOpenedFile = string.Empty;
        }

        #region Methods
        /// <summary>
        /// Loads on the first call only. Each later call returns the same object, even if the file
        /// changed on disk in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UserSettings GetInstance()
        {
            if (instance == null)
            {
                Load();
            }
            return instance;
        }

        /// <summary>
        /// Replaces any existing file: the old one is deleted, then this object's public properties
        /// are written as new XML.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Save()
        {
            string filePath = GetSettingsFilePath();
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            XmlSerializer x = new XmlSerializer(typeof(UserSettings));
            TextWriter w = new StreamWriter(filePath);
            x.Serialize(w, this);
            w.Close();
        }

        /// <summary>
        /// Every path leaves instance set. A missing file gives defaults that are saved at once, so
        /// the next start finds a file. An unreadable file gives defaults in memory only and stays
        /// on disk until the next Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Load()
        {
            var path = GetSettingsFilePath();
            if (File.Exists(path))
            {
                try
                {
                    XmlSerializer x = new XmlSerializer(typeof(UserSettings));
                    using (TextReader r = new StreamReader(path))
                    {
                        instance = (UserSettings)x.Deserialize(r);
                    }
                }
                catch (Exception)
                {
                    instance = new UserSettings();
                }
            }
            else
            {
                instance = new UserSettings();
                instance.Save();
            }
            // A deserialized instance can have Version 0 only if the file stored 0, because the
            // constructor sets 1. That case is raised to 1 and written back.
            if (instance.Version == 0)
            {
                instance.Version = 1;
                instance.Save();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetSettingsFilePath()
        {
            // The file name is the application name plus a fixed suffix, placed in the folder
            // returned by Common.GetSettingsFolder.
            return Path.Combine(Common.GetSettingsFolder(), Common.GetApplicationName() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5168));
        }
        #endregion Methods
        #region Properties
        /// <summary>
        /// Property UserSettings.Version (int)
        /// </summary>
        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { version = value; }
        }

        public bool RememberLastWindowSizeAndPosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return rememberLastWindowSizeAndPosition; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { rememberLastWindowSizeAndPosition = value; }
        }

        public double Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return left; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { left = value; }
        }

        public double Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return top; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { top = value; }
        }

        public double LinetypeWindowWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return linetypeWindowWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { linetypeWindowWidth = value; }
        }

        public double LinetypeWindowHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return linetypeWindowHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { linetypeWindowHeight = value; }
        }

        public double LinetypeWindowLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return linetypeWindowLeft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { linetypeWindowLeft = value; }
        }

        public double LinetypeWindowTop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return linetypeWindowTop; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { linetypeWindowTop = value; }
        }

        public double Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return width; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { width = value; }
        }

        public double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { height = value; }
        }

        /// <summary>
        /// Defaults to 20.0 in the constructor. No range is checked here, so a zero or negative
        /// value is kept as given.
        /// </summary>
        public double Scale
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return scale; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { scale = value; }
        }

        public string LastOpenedFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lastOpenedFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { lastOpenedFile = value; }
        }
        #endregion Properties
    }
}
