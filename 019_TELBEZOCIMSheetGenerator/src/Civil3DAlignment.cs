/*
 * Models a Civil 3D alignment as segments cut at each station equation, so distance along the
 * alignment, raw station and equation-adjusted station can be converted into one another. The
 * constructor walks the equations in order to build the segments. It also reads the drawing's
 * station delimiter setting into MajorStationSpacing, which the station string conversions use.
 * Lookups first find the segment that holds a distance or station, then let that segment do the
 * mapping. Raw station and distance differ only by the raw start station.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class Civil3DAlignment : NamedDBObject
    {
        internal string StartStationString;
        internal string EndStationString;
        internal double MajorStationSpacing;
        internal double Length;
        /// <summary>
        /// Raw station at distance zero; the raw/distance conversions below are a plain offset by
        /// this value.
        /// </summary>
        private readonly double _RawStartStation;
        private readonly List<C3DAlignmentSegment> _Segments;
        internal IReadOnlyCollection<C3DAlignmentSegment> Segments
        {
            get { return _Segments.AsReadOnly(); }
        }

        internal string Name
        {
            get { return _LocalName; }
        }

        internal Civil3DAlignment(DatabaseInfo database, Alignment alignment)
            : base(database, alignment.Id, alignment.Name)
        {
            DatabaseInfo = database;
            Length = alignment.Length;
            _RawStartStation = alignment.StartingStation;

            _Segments = new List<C3DAlignmentSegment>();

            // It could be messy to dig through lots of station equations
            // Ultimately we need to be able to convert a distance along 
            // alignment into the matching value using station equation settings.
            // The sections between station equations have a linear (A = Bx + C) 
            // formula for finding what a station equation would be base on the
            // distance up to the next station equation.  This class organizes it
            // in a way that there are now seperate distance and station formulas.
            double currentBackDistanceStart = 0;
            // Both running starts begin at the alignment's starting station. After each equation,
            // the raw start carries on from the back station, while the forward start jumps to the
            // ahead station. Example: start 1000, one equation with back 1250 and ahead 1300,
            // length 500, ending station 1500 and ending station with equations 1550. This gives
            // segments distance 0-250 / raw 1000-1250 / station 1000-1250 and distance 250-500 /
            // raw 1250-1500 / station 1300-1550.
            double currentBackRawStart = alignment.StartingStation;
            double currentForwardStationStart = alignment.StartingStation;
            foreach (StationEquation stationEquation in alignment.StationEquations.Cast<StationEquation>())
            {
                // The segment's distance ends where the equation's raw back station lies, measured
                // from the starting station, so distances stay continuous from one segment to the
                // next.
                C3DAlignmentSegment segment = new C3DAlignmentSegment(currentBackDistanceStart, stationEquation.RawStationBack - alignment.StartingStation,
                    currentBackRawStart, stationEquation.RawStationBack,
                    currentForwardStationStart, stationEquation.StationBack);
                _Segments.Add(segment);
                currentBackDistanceStart = segment.DistanceRange.Max;
                currentBackRawStart = segment.RawStationRange.Max;
                currentForwardStationStart = stationEquation.StationAhead;
            }

            // The last segment, which follows the final equation or is the only one when there are
            // none, runs to the full length and the ending stations.
            double endStation = alignment.EndingStationWithEquations;
            _Segments.Add(new C3DAlignmentSegment(currentBackDistanceStart, alignment.Length,
                currentBackRawStart, alignment.EndingStation,
                currentForwardStationStart, endStation));


            try
            {
                // The delimiter position becomes a power of ten: TwoDigitsBehind gives 100,
                // FiveDigitsBehind gives 100000. Any other value, or any exception while reading
                // the Civil document settings, sets the spacing to 100.
                switch (Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument(alignment.Database).Settings.DrawingSettings.AmbientSettings.Station.StationDelimiterPosition.Value)
                {
                    case StationDelimiterPositionType.OneDigitBehind:
                        MajorStationSpacing = 10;
                        break;
                    case StationDelimiterPositionType.TwoDigitsBehind:
                        MajorStationSpacing = 100;
                        break;
                    case StationDelimiterPositionType.ThreeDigitsBehind:
                        MajorStationSpacing = 1000;
                        break;
                    case StationDelimiterPositionType.FourDigitsBehind:
                        MajorStationSpacing = 10000;
                        break;
                    case StationDelimiterPositionType.FiveDigitsBehind:
                        MajorStationSpacing = 100000;
                        break;
                    default:
                        MajorStationSpacing = 100;
                        break;
                }
            }
            catch
            { MajorStationSpacing = 100; }

            StartStationString = GetStationStringWithEquationsAtRawStation(alignment.StartingStation);
            EndStationString = GetStationStringWithEquationsAtRawStation(alignment.EndingStation);

        }


        /// <summary>
        /// Distances at or below zero use the first segment, and those at or beyond Length use the
        /// last, so values off either end are handled by that end segment. Inside, each range is
        /// treated as [Min, Max), so a distance lying exactly on an equation belongs to the later
        /// segment.
        /// </summary>
        private C3DAlignmentSegment GetSegmentContainingDistance(double distance)
        {
            C3DAlignmentSegment matchedSegment = null;

            if (distance <= 0)
            {
                matchedSegment = Segments.First();
            }
            else if (distance >= Length)
            {
                matchedSegment = Segments.Last();
            }
            else
            {
                foreach (C3DAlignmentSegment segment in Segments)
                {
                    if (segment.DistanceRange.Min <= distance && segment.DistanceRange.Max > distance)
                    {
                        matchedSegment = segment;
                        break;
                    }
                }
            }
            return matchedSegment;
        }
        /// <summary>
        /// Tries an exact match first and only then allows a 0.01 tolerance, so a station that
        /// misses a segment end only by rounding still resolves. Returns null if both attempts
        /// fail.
        /// </summary>
        private C3DAlignmentSegment GetSegmentContainingStationWithEquations(double stationWithEquations)
        {
            return GetSegmentContainingStationWithEquations(stationWithEquations, 0)
                ??
                GetSegmentContainingStationWithEquations(stationWithEquations, 0.01);
        }
        private C3DAlignmentSegment GetSegmentContainingStationWithEquations(double stationWithEquations, double tolerance)
        {
            C3DAlignmentSegment matchedSegment = null;

            // first check this segment
            foreach (C3DAlignmentSegment segment in Segments)
            {
                // Accepts the station whether the segment's StationRange runs upward or has Min
                // above Max. The first segment in list order wins, so a station on a shared
                // boundary matches the earlier segment.
                if ((segment.StationRange.Min <= stationWithEquations + tolerance &&
                    segment.StationRange.Max >= stationWithEquations - tolerance)
                    ||
                    (segment.StationRange.Max <= stationWithEquations + tolerance &&
                    segment.StationRange.Min >= stationWithEquations - tolerance))
                {
                    matchedSegment = segment;
                    break;
                }
            }

            return matchedSegment;
        }


        /// <summary>
        /// With allowExtension false, the distance is first clamped to 0..Length. When
        /// stationsToChooseFrom is given, no segment lookup happens: the method returns the label
        /// of the entry whose Station is nearest the distance, the first one on ties, and null for
        /// an empty list.
        /// </summary>
        internal string GetStationStringWithEquationsAtDistance(double distance, bool allowExtension = true, List<AlignmentStation> stationsToChooseFrom = null)
        {
            if (!allowExtension)
            {
                distance = Math.Max(0, Math.Min(Length, distance));
            }
            if (stationsToChooseFrom != null)
            {
                string bestStationString = null;
                double bestDeviation = double.MaxValue;
                foreach (AlignmentStation aStation in stationsToChooseFrom)
                {
                    double deviation = Math.Abs(aStation.Station - distance);
                    if (deviation < bestDeviation)
                    {
                        bestDeviation = deviation;
                        bestStationString = aStation.Label;
                    }
                }

                return bestStationString;
            }
            return SheetGenerator.GetStationString(GetSegmentContainingDistance(distance).GetStationValue(distance), MajorStationSpacing, true);
        }

        /// <summary>
        /// Example: with a raw start of 1000, distance 250 gives raw station 1250, and
        /// GetDistance(1250) gives back 250.
        /// </summary>
        internal double GetRawStation(double distance)
        {
            return distance + _RawStartStation;
        }

        internal double GetDistance(double rawStation)
        {
            return rawStation - _RawStartStation;
        }

        internal string GetStationStringWithEquationsAtRawStation(double rawStation)
        {
            return GetStationStringWithEquationsAtDistance(rawStation - _RawStartStation, true, null);
        }

        /// <summary>
        /// Returns false with distance -1 when the string can't be parsed with MajorStationSpacing,
        /// or when no segment holds the parsed station even with the 0.01 tolerance.
        /// </summary>
        internal bool TryGetDistanceAtStation(string stationStringWithEquations, out double distance)
        {
            distance = -1;
            bool success = false;

            double stationValue;
            if (SheetGenerator.TryGetStationDoubleValue(stationStringWithEquations, MajorStationSpacing, out stationValue))
            {
                C3DAlignmentSegment matchedSegment = GetSegmentContainingStationWithEquations(stationValue);
                if (matchedSegment != null)
                {
                    distance = matchedSegment.GetDistance(stationValue);
                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Both ends use the default that allows extension, so a range reaching past the alignment
        /// still gets station strings from the end segments.
        /// </summary>
        internal string GetDistanceRangeDisplayString(ClosedRange distanceRange)
        {
            return GetStationStringWithEquationsAtDistance(distanceRange.Min) + " - " + GetStationStringWithEquationsAtDistance(distanceRange.Max);
        }

        internal ClosedRange GetRawStationRange(ClosedRange distanceRange)
        {
            return distanceRange.Offset(_RawStartStation);
        }

        internal ClosedRange GetDistanceRange(ClosedRange rawStationRange)
        {
            return rawStationRange.Offset(-_RawStartStation);
        }

        internal ClosedRange GetDistanceRange(ProfileView profileView)
        {
            return GetDistanceRange(new ClosedRange(profileView.StationStart, profileView.StationEnd));
        }



        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Identity is the full name, including the database nesting path, compared
        /// case-sensitively. The same alignment reached through a different nesting path therefore
        /// counts as a different object.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is Civil3DAlignment) && ((Civil3DAlignment)obj).FullName.Equals(FullName);
        }

        public override int GetHashCode()
        {
            return FullName.GetHashCode();
        }
    }
}
