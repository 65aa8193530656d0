// Stand-in for Autodesk.Civil.Settings.SettingsAmbient: how the drawing shows volumes, areas and distances
// (unit, sign and precision of each).
namespace Autodesk.Civil.Settings
{
    public partial class SettingsAmbient
    {
        public SettingsUnitNumber<VolumeUnitType> Volume { get; set; } = new SettingsUnitNumber<VolumeUnitType>(VolumeUnitType.CubicYard);
        public SettingsUnitNumber<AreaUnitType> Area { get; set; } = new SettingsUnitNumber<AreaUnitType>(AreaUnitType.SquareFoot);
        public SettingsUnitNumber<LinearUnitType> Distance { get; set; } = new SettingsUnitNumber<LinearUnitType>(LinearUnitType.Foot);

        public class SettingsUnitlessNumber
        {
            public Property<SignType> Sign { get; set; } = new Property<SignType>(SignType.SignNegative);
            public Property<int> Precision { get; set; } = new Property<int>(2);
        }

        public class SettingsUnitNumber<T> : SettingsUnitlessNumber
        {
            public SettingsUnitNumber() { }
            public SettingsUnitNumber(T unit) { Unit = new Property<T>(unit); }

            public Property<T> Unit { get; set; } = new Property<T>();
        }
    }
}
