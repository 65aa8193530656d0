/*
 * Holds the top-level drawing and label settings and converts them to and from indented JSON with
 * Json.NET. Save writes to a given file and creates its folder first, while AutoSave always writes
 * to one fixed file in the temp folder. TryLoad and TryDeserialize report failure as false with a
 * null result. LoadAutoOrDefault falls back to fresh defaults when the autosave file is missing or
 * cannot be read.
 */
using TELBEZO.C3D.Shared.Classes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.IO;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    partial class SettingsFile : SettingsBase
    {
        private static readonly string AutosavePath = Path.Combine(Path.GetTempPath(), SETTINGS_FILE_NAME);

        /// <summary>
        /// Json.NET calls this constructor before filling in properties, so a key missing from the
        /// JSON keeps this default instance rather than leaving null.
        /// </summary>
        public SettingsFile()
        {
            DrawingSettings = new DrawingSettings();
            LabelSettings = new LabelSettings();
        }

        [JsonProperty]
        public DrawingSettings DrawingSettings
        {
            get;
            set;
        }

        [JsonProperty]
        public LabelSettings LabelSettings
        {
            get;
            set;
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public void Save(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Serialize());
        }

        public void AutoSave()
        {
            Save(AutosavePath);
        }

        /// <summary>
        /// For example, on a first run with no autosave file, TryLoad returns false and a new
        /// SettingsFile with default sub-settings is returned.
        /// </summary>
        public static SettingsFile LoadAutoOrDefault()
        {
            if(TryLoad(AutosavePath, out var settings))
            {
                return settings;
            }
            return new SettingsFile();
        }

        /// <summary>
        /// A missing file skips reading entirely. Only IOException and UnauthorizedAccessException
        /// from reading are caught here, and bad JSON is handled inside TryDeserialize.
        /// </summary>
        public static bool TryLoad(string file, out SettingsFile settings)
        {
            if(File.Exists(file))
            {
                try
                {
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

        /// <summary>
        /// Catches every exception, so malformed JSON returns false. JSON that deserializes to
        /// null, such as the literal null, also returns false.
        /// </summary>
        public static bool TryDeserialize(string json, out SettingsFile settings)
        {
            try
            {
                settings = JsonConvert.DeserializeObject<SettingsFile>(json);
                if(settings != null)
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
