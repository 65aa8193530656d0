/*
 * Keeps one process-wide settings object that is loaded lazily from an XML file in the local data
 * folder and written back through XmlSerializer. Get loads it on the first call. Loading creates
 * and saves defaults when no file exists, and keeps unsaved defaults when the file can't be read.
 * It also rewrites a file whose Version is 0.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace TELBEZO.CIM.LinetypeManager {
    [Serializable]
    public class AppSettings
    {
        private static AppSettings sm_Data;

        public AppSettings()
        {
            this.Version = 1;
        }

        static internal AppSettings Get()
        {
            if (null == sm_Data)
            {
                GetTemp();
            }
            return sm_Data;
        }

        /// <summary>
        /// Deletes any existing file first, then serializes this instance to the same path.
        /// </summary>
        internal void Save()
        {
            string path = GetDataFilePath();
            if (File.Exists(path)) 
                File.Delete(path);
            XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
            TextWriter writer = new StreamWriter(path);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        private static void GetTemp()
        {
            string polPath = GetDataFilePath();
            if (File.Exists(polPath))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    using (TextReader reader = new StreamReader(polPath))
                    {
                        sm_Data = (AppSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception ex)
                {
                    // The error is dropped, and defaults stay in memory only, so the unreadable
                    // file remains on disk unchanged.
                    var err = ex.Message;
                    sm_Data = new AppSettings();
                }
            }
            else
            {
                sm_Data = new AppSettings();
                sm_Data.Save();
            }

            // The constructor sets Version to 1 before XML values are applied, so 0 here means the
            // file itself stored 0.
            if (0 == sm_Data.Version)
            {
                sm_Data.Version = 1;
                sm_Data.Save();
            }
        }

        private static string GetDataFilePath()
        {
            return Path.Combine(Common.GetLocalDataFolder(), Common.MyLocalDataFolderPath + "Settings.xml");
        }

        public int Version { get; set; }
    }
}
