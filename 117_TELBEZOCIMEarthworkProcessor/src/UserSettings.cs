/*
 * Holds per-user settings for the main window and the offset form in one lazily loaded static
 * instance, stored as XML in the add-in's user settings folder. GetCurrent loads the file on first
 * use, and every alias returns that same instance. Load falls back to defaults when the file is
 * missing or cannot be deserialized; only the missing case writes a new file. A stored version of
 * 0 is raised to 1 and saved. An inverse boolean converter for bindings and the offset form's
 * window-placement settings sit alongside.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Serialization;

namespace TELBEZO.CIM.EarthworkProcessor
{
    [Serializable]
    public class UserSettings
    {
        /// <summary>
        /// Null until the first GetCurrent call; Load assigns it on each of its paths.
        /// </summary>
        private static UserSettings current = null;

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before reading stored values, so
        /// these are the values kept for any element missing from the file.
        /// </summary>
        public UserSettings()
        {
            version = 1;
            rememberLastWindowSizeAndPosition = true;
            this.EarthworkProcessorSettings = new EarthworkProcessorSettings(true);
            this.OffsetFormSettings = new OffsetFormSettings();
        }
        private int version;
        public int Version { get => version; set => version = value; }
        public EarthworkProcessorSettings EarthworkProcessorSettings;
        public OffsetFormSettings OffsetFormSettings;

        private bool rememberLastWindowSizeAndPosition;
        public bool RememberLastWindowSizeAndPosition { get => rememberLastWindowSizeAndPosition; set => rememberLastWindowSizeAndPosition = value; }
        private double left;
        public double Left { get => left; set => left = value; }
        private double top;
        public double Top { get => top; set => top = value; }
        private double width;
        public double Width { get => width; set => width = value; }
        private double height;
        public double Height { get => height; set => height = value; }
        /// <summary>
        /// Filled by the custom data grid with one entry per column, in column order. It is null in
        /// fresh defaults.
        /// </summary>
        private ObservableCollection<ColumnInfo> columnInformation;
        public ObservableCollection<ColumnInfo> ColumnInformation { get => columnInformation; set => columnInformation = value; }

        /// <summary>
        /// Only the first call reads the file. Later calls return the cached instance, so edits
        /// made to the file afterwards are not seen.
        /// </summary>
        internal static UserSettings GetCurrent()
        {
            if (current == null)
            {
                Load();
            }
            return current;
        }

        // The callers read the same shared instance under these names.
        internal static UserSettings Current => GetCurrent();
        internal static UserSettings Default => GetCurrent();
        internal static UserSettings Instance => GetCurrent();
        internal static UserSettings Settings => GetCurrent();
        internal static UserSettings Get() => GetCurrent();
        internal static UserSettings GetInstance() => GetCurrent();
        internal static UserSettings GetSettings() => GetCurrent();
        internal static UserSettings LoadTelbezoUserSettings() => GetCurrent();
        internal static UserSettings SharedInstance() => GetCurrent();
        /// <summary>
        /// Replaces the settings file with an XML serialization of this instance. That includes its
        /// public fields and read/write properties, so the two nested settings objects are written
        /// too.
        /// </summary>
        internal void Save()
        {
            string filename = GetSettingsFilePath();
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
            XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
            TextWriter writer = new StreamWriter(filename);
            serializer.Serialize(writer, this);
            writer.Close();
        }

        private static void Load()
        {
            string filename = GetSettingsFilePath();
            if (File.Exists(filename))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(UserSettings));
                    using (TextReader reader = new StreamReader(filename))
                    {
                        current = (UserSettings)serializer.Deserialize(reader);
                    }
                }
                catch (Exception)
                {
                    // A corrupt or incompatible file gives defaults in memory, but the file stays
                    // on disk until a later Save overwrites it.
                    current = new UserSettings();
                }
            }
            else
            {
                current = new UserSettings();
                // A missing file is created at once from the defaults.
                current.Save();
            }
            // Reached on every path. A file without a Version element keeps the constructor's 1,
            // so only an explicitly stored 0 is raised to 1 and rewritten.
            if (current.Version == 0)
            {
                current.Version = 1;
                current.Save();
            }
            return;
        }
        /// <summary>
        /// Builds the path as the add-in environment's UserSettingsFolder joined with its
        /// ApplicationDisplayName plus ".usettings".
        /// </summary>
        private static string GetSettingsFilePath() {
            return Path.Combine(((TELBEZO.Wpf.Shared.AddIn)(TELBEZO.CIM.EarthworkProcessor.Commands.GetAddIn())).Environment.UserSettingsFolder, ((TELBEZO.Wpf.Shared.AddIn)(TELBEZO.CIM.EarthworkProcessor.Commands.GetAddIn())).Environment.ApplicationDisplayName + ".usettings");
        }
    }

    /// <summary>
    /// Negates a bool in both directions, so one instance serves two-way bindings. Any target type
    /// other than bool throws, and a null or non-bool value fails at the cast.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    internal class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(bool))
                throw new InvalidOperationException("The target must be a boolean");

            return !(bool)value;
        }
    }

    /// <summary>
    /// Window placement for the offset form, serialized as a nested element of UserSettings.
    /// Remembering size and position is on by default.
    /// </summary>
    public class OffsetFormSettings
    {
        public OffsetFormSettings()
        {
            rememberLastWindowSizeAndPosition = true;
        }
        private bool rememberLastWindowSizeAndPosition;
        public bool RememberLastWindowSizeAndPosition { get => rememberLastWindowSizeAndPosition; set => rememberLastWindowSizeAndPosition = value; }
        private double left;
        public double Left { get => left; set => left = value; }
        private double top;
        public double Top { get => top; set => top = value; }
        private double width;
        public double Width { get => width; set => width = value; }
        private double height;
        public double Height { get => height; set => height = value; }

    }
}
