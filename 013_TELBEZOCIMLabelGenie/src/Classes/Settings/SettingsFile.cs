/*
 * Bundles drawing settings and label settings into one JSON document that is saved to and loaded
 * from disk. AutoSave writes to a fixed "_Auto.lg" file in the temp folder, and LoadAutoOrDefault
 * reads it back. When that file is missing, unreadable or invalid, LoadAutoOrDefault falls back to
 * a new instance with default settings. Loading goes from TryLoad to TryDeserialize, which turns
 * every failure into false and a null result.
 */
using System.IO;
using System.Reflection;
using System;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class SettingsFile : TELBEZO.C3D.Shared.Classes.SettingsBase
    {
        /// <summary>
        /// Computed once per process from the user's temp path.
        /// </summary>
        private static readonly string AutosavePath = Path.Combine(Path.GetTempPath(), "_Auto.lg");
        [JsonProperty]
        public DrawingSettings DrawingSettings { get; set; } = new DrawingSettings();
        [JsonProperty]
        public LabelSettings LabelSettings { get; set; } = new LabelSettings();

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Creates the target folder first so a new path can be written. Any existing file is
        /// replaced.
        /// </summary>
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
        /// Never returns null. A failed load gives a fresh instance with new DrawingSettings and
        /// LabelSettings.
        /// </summary>
        public static SettingsFile LoadAutoOrDefault()
        {
            if (TryLoad(AutosavePath, out var settings))
            {
                return settings;
            }
            return new SettingsFile();
        }
        /// <summary>
        /// A missing file and read errors such as a locked file give false, as a file that does not
        /// parse does.
        /// </summary>
        public static bool TryLoad(string file, out SettingsFile settings)
        {
            if (File.Exists(file))
            {
                try
                {
                    return TryDeserialize(File.ReadAllText(file), out settings);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
            settings = null;
            return false;
        }

        /// <summary>
        /// Catches every exception from Json.NET. JSON that yields null, such as the literal null,
        /// also returns false.
        /// </summary>
        public static bool TryDeserialize(string json, out SettingsFile settings)
        {
            try
            {
                settings = JsonConvert.DeserializeObject<SettingsFile>(json);
                if (settings != null)
                {
                    return true;
                }
            }
            catch (Exception) { }
            settings = null;
            return false;
        }
    }
}
