/*
 * Turns flag-enum values into lists of display items and maps text justification to AutoCAD
 * attachment points. A flag value is split into its single-bit members, either through
 * GetSingleFlags plus one of the name dictionaries, or through fixed HasFlag checks. Each member
 * becomes an Item that pairs a display name with its value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;

namespace TELBEZO.CIM.LabelGenie.Extensions;

internal static class EnumHelper
{
    #region Private  

    /// <summary>
    /// Clearing the lowest set bit with bits &amp; (bits - 1) leaves zero only for powers of two.
    /// For example, 4 &amp; 3 = 0 is single, while 6 &amp; 5 = 4 is not. The nonzero test rejects
    /// 0, which would otherwise pass.
    /// </summary>
    private static bool IsSingleBitSet(this ulong bits) => ((bits & (bits - 1)) == 0) && bits != 0;

    #endregion
    #region public  
    /// <summary>
    /// Display names used by the SegmentOptions Explode; a single-bit member without an entry here
    /// yields no item.
    /// </summary>
    public static readonly ReadOnlyDictionary<SegmentOptions, string> SegmentOptionToName = new(
        new Dictionary<SegmentOptions, string>()
        {
            { SegmentOptions.Curve,  "Curve" },
            { SegmentOptions.Line,   "Line" },
            { SegmentOptions.Spiral, "Spiral" }
        });

    /// <summary>
    /// Display names used by the VertexOptions Explode; a single-bit member missing from this table
    /// is skipped.
    /// </summary>
    public static readonly ReadOnlyDictionary<VertexOptions, string> VertexOptionToName = new(
        new Dictionary<VertexOptions, string>()
        {
            { VertexOptions.PointOfIntersection,      "Point of Intersection" },
            { VertexOptions.ThroughPoints,            "Through Points" },
            { VertexOptions.BeginOfObject,            "Begin of Object" },
            { VertexOptions.EndOfObject,              "End of Object" },
            { VertexOptions.PointOfCurvature,         "Point of Curvature" },
            { VertexOptions.PointOfTangency,          "Point of Tangency" },
            { VertexOptions.PointOfCompoundCurvature, "Point of Compound Curvature" },
            { VertexOptions.PointOfReverseCurvature,  "Point of Reverse Curvature" },
            { VertexOptions.HighPoints,               "High Points" },
            { VertexOptions.LowPoints,                "Low Points" },
            { VertexOptions.CurveMidPoints,           "Curve Mid Points" },
            { VertexOptions.LineMidPoints,            "Line Mid Points" },
            { VertexOptions.Interval,                 "Interval" }
        });

    /// <summary>
    /// Compares the underlying numeric values, so the meaning depends on the order of the values
    /// declared in LogSeverity.
    /// </summary>
    public static bool AtLeast(this LogSeverity severity, LogSeverity comparison) => severity >= comparison;

    /// <summary>
    /// Scans every declared value of the enum and keeps those that share a bit with flags and have
    /// exactly one bit set, so zero and composite members drop out. For example, flags of 0b101
    /// yields the members valued 1 and 4. Results are produced lazily, in the order GetEnumValues
    /// returns them.
    /// </summary>
    public static IEnumerable<T> GetSingleFlags<T>(this T flags) where T : Enum
    {
        ulong bits = Convert.ToUInt64(flags);
        return
            from f in flags.GetType().GetEnumValues().Cast<T>()
            let b = Convert.ToUInt64(f)
            where (b & bits) != 0
            where b.IsSingleBitSet()
            select (T)Enum.ToObject(typeof(T), b);
    }

    /// <summary>
    /// Checks Plan, Profile and Section in that fixed order and yields one item for each flag that
    /// is set.
    /// </summary>
    public static IEnumerable<Item<ViewType>> Explode(this ViewType viewType)
    {
        if (viewType.HasFlag(ViewType.Plan))
            yield return Item.Create("Plan", ViewType.Plan);
        if (viewType.HasFlag(ViewType.Profile))
            yield return Item.Create("Profile", ViewType.Profile);
        if (viewType.HasFlag(ViewType.Section))
            yield return Item.Create("Section", ViewType.Section);
    }

    /// <summary>
    /// Same pattern as the ViewType overload, with a fixed display label for each of the four
    /// anchor points.
    /// </summary>
    public static IEnumerable<Item<AnchorPoint>> Explode(this AnchorPoint anchorPoint)
    {
        if (anchorPoint.HasFlag(AnchorPoint.Origin))
            yield return Item.Create("Origin / Insertion Point", AnchorPoint.Origin);
        if (anchorPoint.HasFlag(AnchorPoint.Centroid))
            yield return Item.Create("Centroid", AnchorPoint.Centroid);
        if (anchorPoint.HasFlag(AnchorPoint.Vertices))
            yield return Item.Create("Vertices", AnchorPoint.Vertices);
        if (anchorPoint.HasFlag(AnchorPoint.Segments))
            yield return Item.Create("Segments", AnchorPoint.Segments);
    }

    /// <summary>
    /// Combines GetSingleFlags with VertexOptionToName, so the item order follows the enum's value
    /// order rather than the dictionary's.
    /// </summary>
    public static IEnumerable<Item<VertexOptions>> Explode(this VertexOptions vertexOptions)
    {
        return from vo in vertexOptions.GetSingleFlags()
               where VertexOptionToName.ContainsKey(vo)
               select Item.Create(VertexOptionToName[vo], vo);
    }

    public static IEnumerable<Item<SegmentOptions>> Explode(this SegmentOptions vertexOptions)
    {
        return from so in vertexOptions.GetSingleFlags()
               where SegmentOptionToName.ContainsKey(so)
               select Item.Create(SegmentOptionToName[so], so);
    }

    /// <summary>
    /// One-to-one mapping; any other value, including undefined or combined values, throws
    /// ArgumentException.
    /// </summary>
    public static AttachmentPoint ToAttachmentPoint(this Justification justification)
    {
        return justification switch
        {
            Justification.TopLeft      => AttachmentPoint.TopLeft,
            Justification.TopCenter    => AttachmentPoint.TopCenter,
            Justification.TopRight     => AttachmentPoint.TopRight,
            Justification.MiddleLeft   => AttachmentPoint.MiddleLeft,
            Justification.MiddleCenter => AttachmentPoint.MiddleCenter,
            Justification.MiddleRight  => AttachmentPoint.MiddleRight,
            Justification.BottomLeft   => AttachmentPoint.BottomLeft,
            Justification.BottomCenter => AttachmentPoint.BottomCenter,
            Justification.BottomRight  => AttachmentPoint.BottomRight,
            _                          => throw new ArgumentException(nameof(justification))
        };
    }

    #endregion
}
