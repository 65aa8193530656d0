// Part of the stand-in for Autodesk.Civil.Settings.SettingsAmbient: how stations are written (12+34.50: a plus, two
// digits right of it).
namespace Autodesk.Civil.Settings
{
    public partial class SettingsAmbient
    {
        public SettingsStation Station { get; } = new SettingsStation();

        public partial class SettingsStation
        {
            public Property<StationDelimiterCharacterType> StationDelimiterCharacter { get; } = new Property<StationDelimiterCharacterType>(StationDelimiterCharacterType.PLUS);
            public Property<StationDelimiterPositionType> StationDelimiterPosition { get; } = new Property<StationDelimiterPositionType>(StationDelimiterPositionType.HUNDRED);
        }
    }
}
