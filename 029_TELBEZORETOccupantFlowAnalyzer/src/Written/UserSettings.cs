using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    /// <summary>
    /// The user's analysis settings (lengths in feet, Revit's internal unit), kept as XML in the user's data folder.
    /// The callers reach the one instance under several names (GetCurrent, Current, GetCurrentUser, GetInstance,
    /// Constants).
    /// </summary>
    public partial class UserSettings
    {
        private static UserSettings _current;

        public double ImpassableElementOffset { get; set; } = 2.0;

        public double ImpassableElementOffsetPointsMeshSize { get; set; } = 2.0;

        public double PointsMeshSize { get; set; } = 2.0;

        public double StraightWallMeshSize { get; set; } = 2.0;

        public double CurvedWallMeshSize { get; set; } = 3.0;

        public double StairsGeometryMeshSize { get; set; } = 2.0;

        public double NumberOfSegmentsWeight { get; set; }

        public bool ShowMessagesDuringProcess { get; set; } = true;

        /// <summary>Names of the door parameters that mark a fire door (a door that stays closed to occupants).</summary>
        public List<string> FireDoorProperties { get; set; } = new List<string>();

        internal static string FilePath => Path.Combine(Common.GetUserDataFolder(), "UserSettings.xml");

        internal static UserSettings GetCurrent()
        {
            if (_current == null)
            {
                try
                {
                    if (File.Exists(FilePath))
                        using (var stream = File.OpenRead(FilePath))
                            _current = (UserSettings)new XmlSerializer(typeof(UserSettings)).Deserialize(stream);
                }
                catch
                {
                    _current = null;
                }
                if (_current == null) _current = new UserSettings();
            }
            return _current;
        }

        internal static UserSettings Current() => GetCurrent();

        internal static UserSettings GetCurrentUser() => GetCurrent();

        internal static UserSettings GetInstance() => GetCurrent();

        internal static UserSettings Constants() => GetCurrent();

        /// <summary>Sets the settings in use (tests and the options set them; null reads the file again).</summary>
        internal static void SetCurrent(UserSettings settings) => _current = settings;

        internal void Save()
        {
            using (var stream = File.Create(FilePath))
                new XmlSerializer(typeof(UserSettings)).Serialize(stream, this);
        }
    }
}
