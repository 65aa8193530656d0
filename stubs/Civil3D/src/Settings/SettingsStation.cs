// Stand-in for the station format of Civil settings: the position of the station delimiter (digits to its right).
namespace Autodesk.Civil.Settings
{
    public class SettingsStation
    {
        public Property<int> StationDelimiterPosition { get; } = new Property<int> { Value = 2 };
    }
}
