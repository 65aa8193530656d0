/*
 * Loads and stores one ScheduleXLOptions instance as XML at the path from Common.GetIniPath.
 * Open() returns a fresh default instance when the file is absent or cannot be deserialized.
 * Open(out err) also writes the loaded result back and reports a failed write through err. The
 * private Save creates the folder before serializing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.ScheduleXL
{
    [Serializable]
    public partial class ScheduleXLOptions
    {
        public bool EnableAutoUpdates;

        #region Serialize From PIFS

        /// <summary>
        /// err is cleared first, so it ends up true only when writing the just-loaded options back
        /// throws; the options are returned either way.
        /// </summary>
        internal static ScheduleXLOptions Open(out bool err)
        {
            err = false;
            ScheduleXLOptions sOptions = Open();
            string path = Common.GetIniPath();
            try
            {
                Save(path, sOptions);
            }
            catch
            {
                err = true;
            }
            return sOptions;
        }

        internal static ScheduleXLOptions Open()
        {

            string path = Common.GetIniPath();
            ScheduleXLOptions s2 = new ScheduleXLOptions();
            // With no file, or if Deserialize throws, s2 keeps the default instance, so
            // EnableAutoUpdates is false.
            if (File.Exists(path))
            {
                StreamReader st = new StreamReader(path);
                try
                {
                    XmlSerializer format = new XmlSerializer(typeof(ScheduleXLOptions));
                    s2 = (ScheduleXLOptions) format.Deserialize(st);
                }
                catch
                {
                }
                finally
                {
                    st.Close();
                }
            }

            return s2;
        }

        internal static void Save(ScheduleXLOptions value)
        {
            string path = Common.GetIniPath();
            try
            {
                Save(path, value);
            }
            catch
            {
            }
        }

        static void Save(string path, ScheduleXLOptions value)
        {
            // A failure to create the folder is ignored here, so the StreamWriter below raises the
            // error to the caller instead.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }
                catch
                {
                }
            }
            var xs = new XmlSerializer(typeof(ScheduleXLOptions));
            var writer = new StreamWriter(path);
            xs.Serialize(writer, value);
            writer.Close();
        }

        #endregion
    }
}
