/*
 * Turns the add-in's enums into display labels, lists of UI items and AutoCAD values. For flag
 * enums, SeparateFlags splits a combined value into its single-bit members. The VertexOptions and
 * SegmentOptions item lists then give each member a label from the read-only dictionaries below
 * and drop any member with no label. ViewType and AnchorPoint use fixed HasFlag checks with
 * hard-coded labels instead. The file also orders log severities and maps text justification onto
 * AutoCAD attachment points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Extensions
{
    internal static class EnumHelper
    {
        /// <summary>
        /// Labels for SegmentOptions flags; AsItemList yields only members that have a key here, so
        /// a new enum member with no entry is silently left out of the list.
        /// </summary>
        public static readonly ReadOnlyDictionary<SegmentOptions, string> SegmentOptions
            = new ReadOnlyDictionary<SegmentOptions, string>(new Dictionary<SegmentOptions, string>
            {
                {Enums.SegmentOptions.Curve, "Curve"},
                {Enums.SegmentOptions.Line, "Line"},
                {Enums.SegmentOptions.Spiral, "Spiral"}
            });

        /// <summary>
        /// Labels for VertexOptions flags. The order of the resulting item list comes from
        /// Enum.GetValues, which sorts by numeric value, not from the order of entries here.
        /// </summary>
        public static readonly ReadOnlyDictionary<VertexOptions, string> VertexOptions
            = new ReadOnlyDictionary<VertexOptions, string>(new Dictionary<VertexOptions, string>
            {
                {Enums.VertexOptions.PointOfIntersection, "Point Of Intersection"},
                {Enums.VertexOptions.ThroughPoints, "Through Points"},
                {Enums.VertexOptions.BeginOfObject, "Begin Of Object"},
                {Enums.VertexOptions.EndOfObject, "End Of Object"},
                {Enums.VertexOptions.PointOfCurvature, "Point Of Curvature"},
                {Enums.VertexOptions.PointOfTangency, "Point Of Tangency"},
                {Enums.VertexOptions.PointOfCompoundCurvature, "Point Of Compound Curvature"},
                {Enums.VertexOptions.PointOfReverseCurvature, "Point Of Reverse Curvature"},
                {Enums.VertexOptions.HighPoints, "High Points"},
                {Enums.VertexOptions.LowPoints, "Low Points"},
                {Enums.VertexOptions.CurveMidPoints, "Curve Mid Points"},
                {Enums.VertexOptions.LineMidPoints, "Line Mid Points"},
                {Enums.VertexOptions.Interval, "Interval"}
            });

        /// <summary>
        /// Compares the underlying numeric values, so severity order is the order of the enum's
        /// declared numbers.
        /// </summary>
        public static bool IsOrAbove(this LogSeverity a, LogSeverity b) => a >= b;

        /// <summary>
        /// (a - 1) &amp; a clears the lowest set bit, so the result is zero only when a single bit
        /// was set: 8 gives 7 &amp; 8 = 0 and counts, while 6 gives 5 &amp; 6 = 4 and does not. The
        /// a != 0 check is needed because 0 - 1 wraps to ulong.MaxValue, and ulong.MaxValue &amp; 0
        /// is also 0.
        /// </summary>
        private static bool IsPowerOfTwo(this ulong a) => ((a - 1) & a) == 0 && a != 0;

        /// <summary>
        /// Holds the input's bits so the query below can test each declared value against them.
        /// </summary>
        private class Bits<T> where T : Enum
        {
            public ulong bits { private get; set; }

            /// <summary>
            /// True when b shares at least one bit with the stored value.
            /// </summary>
            public bool HasValue(ulong b) => (b & this.bits) != 0;
        }

        /// <summary>
        /// Walks every declared value of the enum and keeps those that overlap e and are a single
        /// bit. Zero and composite members are never returned. With e = 5 and members 1, 2 and 4,
        /// the result is 1 and 4. Set bits that match no declared member are dropped.
        /// </summary>
        public static IEnumerable<T> SeparateFlags<T>(this T e) where T : Enum
        {
            Bits<T> b = new Bits<T>();
            b.bits = Convert.ToUInt64(e);

            return (from f in Enum.GetValues(e.GetType()).Cast<T>()
                    select Convert.ToUInt64(f)
                    into flag
                    where b.HasValue(flag) && flag.IsPowerOfTwo()
                    select Enum.ToObject(typeof (T), flag)).Cast<T>();
        }

        /// <summary>
        /// Yields Plan, Profile and Section items in that fixed order for each flag that is set;
        /// nothing is yielded when no flag matches.
        /// </summary>
        public static IEnumerable<Item<ViewType>> AsItemList(this ViewType viewType)
        {
            if (viewType.HasFlag(ViewType.Plan)) {
                yield return Item.New("Plan View", ViewType.Plan);
            }

            if (viewType.HasFlag(ViewType.Profile)) {
                yield return Item.New("Profile View", ViewType.Profile);
            }

            if (viewType.HasFlag(ViewType.Section)) {
                yield return Item.New("Section View", ViewType.Section);
            }
        }

        /// <summary>
        /// Same pattern as the ViewType overload, in the order Origin, Centroid, Vertices,
        /// Segments.
        /// </summary>
        public static IEnumerable<Item<AnchorPoint>> AsItemList(this AnchorPoint anchorPoint)
        {
            if (anchorPoint.HasFlag(AnchorPoint.Origin)) {
                yield return Item.New("Origin", AnchorPoint.Origin);
            }

            if (anchorPoint.HasFlag(AnchorPoint.Centroid)) {
                yield return Item.New("Centroid", AnchorPoint.Centroid);
            }

            if (anchorPoint.HasFlag(AnchorPoint.Vertices)) {
                yield return Item.New("Vertices", AnchorPoint.Vertices);
            }

            if (anchorPoint.HasFlag(AnchorPoint.Segments)) {
                yield return Item.New("Segments", AnchorPoint.Segments);
            }
        }

        /// <summary>
        /// Splits the flags, then pairs each one with its label; flags missing from the dictionary
        /// are skipped rather than throwing.
        /// </summary>
        public static IEnumerable<Item<VertexOptions>> AsItemList(this VertexOptions vo)
        {
            return
                vo.SeparateFlags().Where(vertexOption => VertexOptions.ContainsKey(vertexOption))
                    .Select(vertexOption => Item.New(VertexOptions[vertexOption], vertexOption));
        }

        public static IEnumerable<Item<SegmentOptions>> AsItemList(this SegmentOptions so)
        {
            return
                so.SeparateFlags().Where(segmentOption => SegmentOptions.ContainsKey(segmentOption))
                    .Select(segmentOption => Item.New(SegmentOptions[segmentOption], segmentOption));
        }

        /// <summary>
        /// Maps each of the nine Justification names one-to-one onto the AttachmentPoint of the
        /// same name. Any other value, such as an out-of-range or combined value, reaches the
        /// default branch and throws ArgumentException.
        /// </summary>
        public static AttachmentPoint AsAttachmentPoint(this Justification a)
        {
            switch (a) {
                case Justification.TopLeft:
                    return AttachmentPoint.TopLeft;
                case Justification.TopCenter:
                    return AttachmentPoint.TopCenter;
                case Justification.TopRight:
                    return AttachmentPoint.TopRight;
                case Justification.MiddleLeft:
                    return AttachmentPoint.MiddleLeft;
                case Justification.MiddleCenter:
                    return AttachmentPoint.MiddleCenter;
                case Justification.MiddleRight:
                    return AttachmentPoint.MiddleRight;
                case Justification.BottomLeft:
                    return AttachmentPoint.BottomLeft;
                case Justification.BottomCenter:
                    return AttachmentPoint.BottomCenter;
                case Justification.BottomRight:
                    return AttachmentPoint.BottomRight;
                default:
                    throw new ArgumentException("Supplied Value is not a Limited Value of Attachment Point");
            }
        }
    }
}
