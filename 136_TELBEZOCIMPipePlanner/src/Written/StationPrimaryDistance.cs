namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// How far apart a station's delimiter falls: 1+00 in feet, 1+000 in meters. The digits after "Distance_" are what
    /// the station format counts.
    /// </summary>
    internal enum StationPrimaryDistance
    {
        Distance_100,
        Distance_1000
    }
}
