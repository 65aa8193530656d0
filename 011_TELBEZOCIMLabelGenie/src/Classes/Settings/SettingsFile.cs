/*
 * Holds the drawing and label settings as one JSON document and moves it to and from disk. Save
 * writes indented JSON. AutoSave and LoadAutoOrDefault share one fixed file in the system temp
 * folder. Loading falls back to fresh default settings when that file is missing, unreadable or
 * not valid JSON.
 */
using Newtonsoft.Json;
using System;
using System.IO;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class SettingsFile : SettingsBase
    {
        private DrawingSettings _DrawingSettings;
        private LabelSettings _LabelSettings;

        [JsonProperty]
        public DrawingSettings DrawingSettings
        {
            get { return _DrawingSettings; }
            set { _DrawingSettings = value; }
        }

        [JsonProperty]
        public LabelSettings LabelSettings
        {
            get { return _LabelSettings; }
            set { _LabelSettings = value; }
        }

        public SettingsFile()
        {
            _DrawingSettings = new DrawingSettings();
            _LabelSettings = new LabelSettings();
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public void Save(string file)
        {
            // The folder is created first so that saving into a new folder succeeds; a bare file
            // name yields no folder part, and CreateDirectory rejects that.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, this.Serialize());
        }

        private static readonly string AutosavePath = Path.Combine(Path.GetTempPath(), "TELBEZO_LabelGenie_Settings.json");

        public void AutoSave()
        {
            this.Save(AutosavePath);
        }

        public static SettingsFile LoadAutoOrDefault()
        {
            if (TryLoad(AutosavePath, out var settings))
            {
                return settings;
            }
            else
            {
                return new SettingsFile();
            }
        }

        public static bool TryLoad(string file, out SettingsFile settings)
        {
            if (File.Exists(file))
            {
                try
                {
                    // Only I/O and access errors from reading are caught here, while parse errors
                    // are handled inside TryDeserialize.
                    return TryDeserialize(File.ReadAllText(file), out settings);
                }
                catch (IOException)
                {

                }
                catch (UnauthorizedAccessException)
                {

                }
            }
            settings = null;
            return false;
        }

        public static bool TryDeserialize(string json, out SettingsFile settings)
        {
            try
            {
                settings = JsonConvert.DeserializeObject<SettingsFile>(json);
                // JSON text such as null deserializes to a null object, and that is reported as a
                // failure just like a parse error.
                if (settings != null)
                {
                    return true;
                }
            }
            catch (Exception)
            {

            }
            settings = null;
            return false;
        }
    }
}
