using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// The user's fire-rating settings, kept in an XML file in the product's application data folder
    /// (defaults when the file is missing or unreadable). The options dialog edits the browsable ones.
    /// </summary>
    public class UserSettings
    {
        private static UserSettings defaultInstance;

        internal static UserSettings Default => defaultInstance ?? (defaultInstance = Load());

        [Browsable(false)]
        public RevitParameter FireRatingParameter { get; set; } = new RevitParameter { ParameterName = "Fire Rating", ParameterId = (int)BuiltInParameter.FIRE_RATING };

        /// <summary>The instance parameter whose text, when set, stands for the wall's fire rating.</summary>
        [Browsable(false)]
        public RevitParameter FormatParameter { get; set; }

        [Description("Type name suffix for a fire rating: each $ becomes the rating, e.g. \"-$\" gives \"-60\".")]
        public string SuffixFormat { get; set; } = "-$";

        [Description("Setting wall fire ratings copies the wall types under the new name (otherwise renames them).")]
        public bool DuplicateTypes { get; set; } = true;

        [Description("Setting door fire ratings splits the door types by fire rating.")]
        public bool AdhereDoorTypeNaming { get; set; } = true;

        [Description("Graphics include wall tags.")]
        public bool ExportWallTags { get; set; } = true;

        [Description("Distance between wall tags (0: one tag in the middle of the wall).")]
        public double DeltaLength { get; set; }

        [Description("Least distance of a wall tag from the wall's ends.")]
        public double WallMinLength { get; set; }

        [Description("Wall tag orientation: 0 horizontal, 1 vertical, 2 approximately normal to the wall.")]
        public int WallTagOrientation { get; set; }

        [Description("How removing graphics recognises them (4: detail components by family name on the walls).")]
        public int GraphicsRecognitionOption { get; set; }

        [Description("Removing graphics removes detail lines of the mapped line styles.")]
        public bool ExportLineStyle { get; set; } = true;

        [Description("Removing graphics removes only what lies on the walls.")]
        public bool ExportDetailComponents { get; set; } = true;

        [Description("Removing graphics removes detail lines only where the line style matches the wall's fire rating.")]
        public bool MatchLineStyleNaming { get; set; }

        [Description("Removing graphics removes only what Fire Rating created in the view.")]
        public bool FilterOnVisibilityGraphicsSetting { get; set; } = true;

        [Description("Removing graphics removes wall tags only where the tag type matches the wall's fire rating.")]
        public bool MatchWallTagNaming { get; set; }

        internal static string SettingsFile => Path.Combine(Common.GetAppDataFolder(), "UserSettings.xml");

        internal void Save()
        {
            using (StreamWriter writer = new StreamWriter(SettingsFile))
            {
                new XmlSerializer(typeof(UserSettings)).Serialize(writer, this);
            }
        }

        private static UserSettings Load()
        {
            try
            {
                using (StreamReader reader = new StreamReader(SettingsFile))
                {
                    return (UserSettings)new XmlSerializer(typeof(UserSettings)).Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return new UserSettings();
            }
        }
    }
}
