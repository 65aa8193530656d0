namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// One stretch of alignment between station equations; distance, raw station and displayed
    /// station all vary linearly across it.
    /// </summary>
    internal class C3DAlignmentSegment
    {
        // C3D alignments have "stations" and "station equations."  C3D alignments are organized by a distance and
        // and the station value at that distance.  Whenever there is a station equation, it is recorded as a match
        // between a "forward" station (the station value after the equation) and a "back" station (the station after
        // the equation).  Interestingly the back, or raw station is less real to us and reported in API as a value
        // relative to the first station equation.
        //
        // Say we have a station equation that appears at 25 + 50.  It is registered at 25 + 50, but in effect all after
        // 25 + 50 is added to 25 + 50 so 25 + 50 back becomes 50 + 25 forward.  Another station equation at 105 forward
        // would appear at 55 + 25 back (105 - (50 - 25)) = 55 + 25).  If the 50 + 00 station is not at the start of the alignment
        // (like 1000 + 00 for example) a back station of 55 + 25 would appear at 1050 + 25.  If the main alignment started
        // at 0 the raw value is shown as 50 + 25.
        //
        // Some instances are better solved using the back station, and others the forward station.  The back station (raw station)
        // has a continuous relationship to distance, so when working with 25 + 50 RAW, you would find where 25 + 50 lies in one segmnet and
        // apply a fraction of the distance range by the station range.  If the project is being expressed in forward stations, a different
        // method is used.
        internal ClosedRange DistanceRange;
        internal ClosedRange RawStationRange;
        internal ClosedRange StationRange;

        internal C3DAlignmentSegment(double minDistance, double maxDistance, double minRawStation, double maxRawStation, double minStation, double maxStation)
        {
            DistanceRange = new ClosedRange(minDistance, maxDistance);
            RawStationRange = new ClosedRange(minRawStation, maxRawStation);
            StationRange = new ClosedRange(minStation, maxStation);
        }

        /// <summary>
        /// Linear map from distance to displayed station within this segment; e.g. distance 0..500
        /// over station 1000..1500 gives 250 -&gt; 1250.
        /// </summary>
        internal double GetStationValue(double distance)
        {
            return DistanceRange.Map(distance, this.StationRange);
        }
        /// <summary>
        /// Inverse of GetStationValue; it assumes the station already lies in or near this
        /// segment's StationRange.
        /// </summary>
        internal double GetDistance(double stationWithEquations)
        {
            return StationRange.Map(stationWithEquations, this.DistanceRange);
        }
    }
}
