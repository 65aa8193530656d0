using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    // Members the kept pieces call on the product's smaller classes, under the names they use; most are other names of
    // the classes' own members.
    internal partial class ElementPolygon
    {
        internal List<UV> Vertices => Points;

        internal UV Position => Center;

        internal bool IsOnLevel(double elevation) => OFA.AreAlmostEqual(Elevation, elevation);

        internal bool IncludesPoint2D(LevelPoint point) => PolygonFunctions.IsPointInPolygon(Points, point.PointLocation);

        internal bool Obstructs(LevelPoint start, LevelPoint end) => IsOnLevel(start.Elevation) && Intersects(start, end);

        internal bool Intersects(LevelPoint point) => Contains(point);
    }

    public partial class ElementCollection
    {
        internal IEnumerable<RevitElement> GetElements(Document document, RevitPhase phase) => GetElementsInPhase(document, phase);

        internal IEnumerable<RevitElement> GetRevitElements(Document document, RevitPhase phase) => GetElementsInPhase(document, phase);

        /// <summary>The collection's elements in the phase, each marked impassable.</summary>
        internal IEnumerable<RevitElement> GetImpassableElements(Document document, RevitPhase phase)
            => GetElementsInPhase(document, phase).Select(element => { element.IsImpassable = true; return element; });

        internal IEnumerable<RevitElement> GetTypes(Document document) => GetFamilyTypes(document);

        internal IEnumerable<RevitElement> GetInstances(Document document) => GetElements(document);
    }

    internal partial class RevitElement
    {
        /// <summary>Set for the elements occupants can't pass through.</summary>
        internal bool IsImpassable;

        internal ElementId GetElementId() => GetId();

        internal ElementId InstanceId() => GetId();
    }

    internal partial class WallOpening
    {
        /// <summary>An opening the analysis can use: it lies on a level and its ridge is known.</summary>
        internal bool IsValid => LevelsOfOverlap != null && LevelsOfOverlap.Count > 0 && RidgePointA != null && RidgePointB != null;

        internal XYZ GetStartPoint() => RidgePointA;

        internal XYZ GetEndPoint() => RidgePointB;
    }

    internal partial class RevitLevel
    {
        internal double BaseElevation => Elevation;

        internal double TopElevation { get => UpperElevation; set => UpperElevation = value; }

        internal static List<RevitLevel> GetLevelsInRange(List<RevitLevel> levels, double min, double max, bool includeAll)
            => OFA.GetLevelsFromRange(levels, min, max, includeAll);
    }

    internal partial class LevelLink
    {
        internal LevelPoint startPoint;

        internal LevelPoint endPoint;

        internal LevelPoint BottomPoint => startPoint == null || endPoint == null ? startPoint ?? endPoint : (startPoint.Elevation <= endPoint.Elevation ? startPoint : endPoint);

        internal LevelPoint TopPoint => startPoint == null || endPoint == null ? endPoint ?? startPoint : (startPoint.Elevation <= endPoint.Elevation ? endPoint : startPoint);

        internal bool IsValid() => IsLinear() && startPoint != null && endPoint != null;
    }

    internal partial class LevelPoint
    {
        internal XYZ GetOriginXYZ() => Coordinate();

        internal ConcurrentDictionaryView DistancesToTargets => new ConcurrentDictionaryView(Penalties);
    }

    /// <summary>The route values of a point by target, read as distances.</summary>
    internal sealed class ConcurrentDictionaryView
    {
        private readonly IDictionary<LevelPoint, PointPenaltyValue> values;

        internal ConcurrentDictionaryView(IDictionary<LevelPoint, PointPenaltyValue> values) { this.values = values; }

        internal PointPenaltyValue this[LevelPoint target] => values[target];
    }

    internal partial class PointPenaltyValue
    {
        internal double GetPathDistance() => Distance;
    }

    internal partial class SimpleStairs
    {
        /// <summary>A stair made as a family instance: its levels are those its box spans.</summary>
        internal SimpleStairs(Document document, FamilyInstance instance, List<RevitLevel> levels) : this(instance, 0)
        {
            BoundingBoxXYZ box = instance?.get_BoundingBox(null);
            ValidStairs = box != null && OFA.GetLevelsFromRange(levels, box.Min.Z, box.Max.Z, true).Count > 1;
        }

        internal bool ValidStairs = true;

        /// <summary>The elevation the stair's guide runs at, relative to its base.</summary>
        internal double LevelRange => Value;
    }

    internal partial class PolarRegion
    {
        internal bool ContainsAngle(double angle) => IsAngleInRange(angle);

        internal bool IsBeyond(double radius) => IsRadiusInRange(radius);
    }

    internal partial class ProgressEventArgs
    {
        internal void SetLabel(string value) => SetMessage(value);

        internal void SetValue(int value) => SetProgress(value);

        internal int GetPercent() => GetProgress();
    }

    /// <summary>Extensions the pieces call on Revit's and the framework's types.</summary>
    internal static class Extensions
    {
        internal static bool IsPracticallySameValue(this double value, double other) => Math.Abs(value - other) < 1E-06;

        internal static double RoundUp(this double value) => Math.Ceiling(value - 1E-09);

        internal static Options GetGeometryOptions(this Document document) => OFA.GetGeometryOptions(document);

        internal static IEnumerable<Face> GetFaces(this Element element, Options options) => OFA.GetFaces(element, options);

        internal static IEnumerable<PlanarFace> GetPlanarFaces(this GeometryElement geometry)
            => geometry == null ? Enumerable.Empty<PlanarFace>() : geometry.OfType<Solid>().SelectMany(solid => solid.Faces.Cast<Face>()).OfType<PlanarFace>();

        /// <summary>The element's placement: a family instance's transform, else the identity.</summary>
        internal static Transform GetTransform(this Element element) => element is FamilyInstance instance ? instance.GetTransform() : Transform.Identity;

        internal static double GetBaseOffset(this SpatialElement element) => element.BaseOffset;

        internal static Parameter GetParameterFromName(this Element element, string name) => element.LookupParameter(name);

        internal static string GetParameterValueAsString(this Element element, string parameterName)
        {
            Parameter parameter = element.LookupParameter(parameterName);
            if (parameter == null) return string.Empty;
            return parameter.StorageType == StorageType.String ? parameter.AsString() ?? string.Empty : parameter.AsValueString() ?? string.Empty;
        }

        /// <summary>A number parameter's value; 0 for a missing parameter (or its text read as a number).</summary>
        internal static double AsDoubleByDUT(this Parameter parameter, bool allowString, bool roundUp)
        {
            if (parameter == null) return 0.0;
            double value;
            switch (parameter.StorageType)
            {
                case StorageType.Double: value = parameter.AsDouble(); break;
                case StorageType.Integer: value = parameter.AsInteger(); break;
                case StorageType.String: value = allowString && double.TryParse(parameter.AsString(), out double parsed) ? parsed : 0.0; break;
                default: value = 0.0; break;
            }
            return roundUp ? value.RoundUp() : value;
        }
    }
}

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal partial class GroupedSpatialElements
    {
        internal List<Autodesk.Revit.DB.SpatialElement> Items => RevitElements;

        internal void SetGroupingFunction(List<SpatialElementGroupInfo> groupingInfo) => GetGroupedRooms(groupingInfo ?? new List<SpatialElementGroupInfo>());

        /// <summary>Rounds each group's total up where its grouping asks, spreading the rounded total over its elements.</summary>
        internal void ResolveFactors(ref Dictionary<Autodesk.Revit.DB.ElementId, double> factors, RedistributionMethod redistributionMethod)
            => GetExportValue(ref factors, redistributionMethod);
    }
}
