/*
 * Wraps a named alignment and converts between raw stations, measured from zero up to Length, and
 * displayed stations. Whole ranges and ToStation/ToRawStation shift by the single StationOffset.
 * Formatting and parsing instead go through the segment that covers the value and use that
 * segment's own conversion. Equality and hashing rest on the key built by NamedDBObject.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Civil.DatabaseServices;
    using TELBEZO.Products.Data.CadProductModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class Civil3DAlignment : NamedDBObject
    {
        internal string LabelText;
        internal string Description;
        internal double StationPrecision;
        internal double Length;
        private readonly double StationOffset;
        private readonly List<C3DAlignmentSegment> segments;
        internal IReadOnlyCollection<C3DAlignmentSegment> GetSegments()
        {
            return segments.AsReadOnly();
        }
        internal string GetName()
        {
            return Name;
        }
        /// <summary>
        /// Values at or below 0 give the first segment and values at or above Length give the last,
        /// so the segment list must not be empty. Other values match a half-open range [Start,
        /// End), so a boundary value goes to the following segment. If no range covers the value
        /// the result is null.
        /// </summary>
        private C3DAlignmentSegment FindSegmentAtRawStation(double rawStation)
        {
            C3DAlignmentSegment result = null;
            if(rawStation <= 0.0)
            {
                result = GetSegments().First();
            }
            else if(rawStation >= Length)
            {
                result = GetSegments().Last();
            }
            else
            {
                foreach (C3DAlignmentSegment item in GetSegments())
                {
                    if(item.RawRange.Start <= rawStation && item.RawRange.End > rawStation)
                    {
                        result = item;
                        break;
                    }
                }
            }
            return result;
        }
        private C3DAlignmentSegment FindSegmentAtStation(double station)
        {
            // A first exact pass keeps a true match. A second pass with a 0.01 margin catches
            // parsed values that fall just outside a range edge, for example 110.005 against a
            // range ending at 110.
            return FindSegmentAtStation(station, 0.0) ?? FindSegmentAtStation(station, 1E-02);
        }
        private C3DAlignmentSegment FindSegmentAtStation(double station, double tolerance)
        {
            C3DAlignmentSegment result = null;
            foreach (C3DAlignmentSegment item in GetSegments())
            {
                // The second clause matches ranges whose Start is greater than End, so descending
                // station ranges are also found.
                if(item.StationRange.Start <= station + tolerance && item.StationRange.End >= station - tolerance || item.StationRange.End <= station + tolerance && item.StationRange.Start >= station - tolerance)
                {
                    result = item;
                    break;
                }
            }
            return result;
        }
        internal string FormatStation(double rawStation, bool allowOutside = true, List<AlignmentStation> stations = null)
        {
            if(!allowOutside)
            {
                // The value is clamped only when allowOutside is false; with Length 500, a raw
                // station of 520 becomes 500.
                rawStation = Math.Max(0.0, Math.Min(Length, rawStation));
            }
            // With a station list, the segment conversion and precision are bypassed and the label
            // of the nearest listed station is returned. On a tie the earlier entry wins, and an
            // empty list returns null.
            if (stations != null)
            {
                string result = null;
                double num = double.MaxValue;
                foreach (AlignmentStation item in stations)
                {
                    double num2 = Math.Abs(item.Station - rawStation);
                    if (num2 < num)
                    {
                        num = num2;
                        result = item.Label;
                    }
                }
                return result;
            }
            return SheetGenerator.FormatStation(FindSegmentAtRawStation(rawStation).ToStation(rawStation), StationPrecision, true);
        }
        internal double ToStation(double rawStation)
        {
            return rawStation + StationOffset;
        }
        internal double ToRawStation(double station)
        {
            return station - StationOffset;
        }
        internal string FormatDisplayStation(double station)
        {
            // The offset is taken off first, then the value goes through the segment-based
            // FormatStation.
            return FormatStation(station - StationOffset);
        }
        internal bool TryParseStation(string text, out double rawStation)
        {
            // The out value stays at -1 and the result false when the text does not parse or no
            // segment covers the parsed station.
            rawStation = -1.0;
            bool result = false;
            if (SheetGenerator.TryParseStation(text, StationPrecision, out double num))
            {
                C3DAlignmentSegment c3DAlignmentSegment = FindSegmentAtStation(num);
                if (c3DAlignmentSegment != null)
                {
                    rawStation = c3DAlignmentSegment.ToRawStation(num);
                    result = true;
                }
            }
            return result;
        }
        internal string FormatRange(ClosedRange range)
        {
            // Both ends use the FormatStation defaults, so they are not clamped and no station
            // list is used.
            return FormatStation(range.Start) + "-" + FormatStation(range.End);
        }
        internal ClosedRange ToStationRange(ClosedRange range)
        {
            return range.Shift(StationOffset);
        }
        internal ClosedRange ToRawRange(ClosedRange range)
        {
            return range.Shift(0.0 - StationOffset);
        }
        internal ClosedRange ToRawRange(ProfileView profileView)
        {
            // The profile view's start and end stations are treated as displayed stations and
            // shifted back by the offset.
            return ToRawRange(new ClosedRange(profileView.StationStart, profileView.StationEnd));
        }
        public override string ToString()
        {
            return GetDisplayName();
        }
        public override bool Equals(object obj)
        {
            // Two instances with the same database id and stripped name are equal even when their
            // full names differ. GetHashCode uses the same key, so both stay consistent.
            return obj is Civil3DAlignment && ((Civil3DAlignment)obj).GetKey().Equals(GetKey());
        }
        public override int GetHashCode()
        {
            return GetKey().GetHashCode();
        }
    }
}
