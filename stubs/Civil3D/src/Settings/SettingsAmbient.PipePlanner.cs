// Stand-in for Autodesk.Civil.Settings.SettingsAmbient (members PipePlanner reads): the units of dimensions, elevations,
// coordinates, angles, time and stations, and how stations are written.
namespace Autodesk.Civil.Settings
{
    public partial class SettingsAmbient
    {
        public SettingsUnitNumber<LinearUnitType> Dimension { get; set; } = new SettingsUnitNumber<LinearUnitType>(LinearUnitType.Inch);
        public SettingsUnitNumber<LinearUnitType> Elevation { get; set; } = new SettingsUnitNumber<LinearUnitType>(LinearUnitType.Foot);
        public SettingsUnitNumber<LinearUnitType> Coordinate { get; set; } = new SettingsUnitNumber<LinearUnitType>(LinearUnitType.Foot);
        public SettingsUnitFormatNumber<AngleUnitType, AngleFormatType> Angle { get; set; } = new SettingsUnitFormatNumber<AngleUnitType, AngleFormatType>(AngleUnitType.Degrees);
        public SettingsUnitNumber<TimeUnitType> Time { get; set; } = new SettingsUnitNumber<TimeUnitType>(TimeUnitType.Minurtes);
        public SettingsStationNumber Station { get; set; } = new SettingsStationNumber();

        public class SettingsUnitFormatNumber<TUnit, TFormat> : SettingsUnitNumber<TUnit>
        {
            public SettingsUnitFormatNumber() { }
            public SettingsUnitFormatNumber(TUnit unit) : base(unit) { }

            public Property<TFormat> Format { get; set; } = new Property<TFormat>();
        }

        /// <summary>How stations are written: unit, format, precision and the delimiter.</summary>
        public class SettingsStationNumber : SettingsUnitFormatNumber<LinearUnitType, StationFormatType>
        {
            public SettingsStationNumber() : base(LinearUnitType.Foot) { }

            public Property<StationDelimiterCharacterType> StationDelimiterCharacter { get; set; } = new Property<StationDelimiterCharacterType>(StationDelimiterCharacterType.PlusSign);
            public Property<StationDelimiterPositionType> StationDelimiterPosition { get; set; } = new Property<StationDelimiterPositionType>(StationDelimiterPositionType.Behind);
        }
    }
}
