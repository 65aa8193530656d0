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

        public class SettingsUnitFormatNumber<TUnit, TFormat> : SettingsUnitNumber<TUnit>
        {
            public SettingsUnitFormatNumber() { }
            public SettingsUnitFormatNumber(TUnit unit) : base(unit) { }

            public Property<TFormat> Format { get; set; } = new Property<TFormat>();
        }

        /// <summary>How stations are written: also their unit, format and precision.</summary>
        public partial class SettingsStation : SettingsUnitFormatNumber<LinearUnitType, StationFormatType>
        {
            public SettingsStation() : base(LinearUnitType.Foot) { }
        }
    }
}
