// Stand-in for Revit's adaptive components (members OccupantFlowAnalyzer calls): reference points made into numbered
// placement points of a family, an instance of such a family and the points it is placed by, curves through
// reference points, and the generating elements of a face.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum AdaptivePointType { PlacementPoint, ShapeHandlePoint, ReferencePoint }

    public partial class ReferencePoint
    {
        public XYZ Position { get; set; } = XYZ.Zero;

        public AdaptivePointType? AdaptiveType { get; set; }

        public int PlacementNumber { get; set; }
    }

    /// <summary>Stand-in for Revit's ReferencePointArray: an ordered list of reference points.</summary>
    public class ReferencePointArray : List<ReferencePoint>
    {
        public int Size => Count;

        public void Append(ReferencePoint point) => Add(point);
    }

    public partial class CurveByPoints
    {
        public List<ElementId> PointIds { get; set; } = new List<ElementId>();
    }

    public partial class FamilyItemFactory
    {
        public ReferencePoint NewReferencePoint(XYZ worldPosition)
        {
            document.CheckModifiable();
            return document.Add(new ReferencePoint { Name = "Reference Point", Position = worldPosition });
        }

        public CurveByPoints NewCurveByPoints(ReferencePointArray points)
        {
            document.CheckModifiable();
            if (points == null || points.Count < 2) throw new Exceptions.ArgumentException("A curve needs at least two points.");
            CurveByPoints curve = new CurveByPoints { Name = "Curve", PointIds = points.Select(p => p.Id).ToList() };
            if (points.Count == 2 && points[0].Position.DistanceTo(points[1].Position) > 1.0e-9) curve.GeometryCurve = Line.CreateBound(points[0].Position, points[1].Position);
            return document.Add(curve);
        }
    }

    public static class AdaptiveComponentFamilyUtils
    {
        public static void MakeAdaptivePoint(Document familyDocument, ElementId refPointId, AdaptivePointType type)
        {
            if (familyDocument.GetElement(refPointId) is ReferencePoint point) point.AdaptiveType = type;
            else throw new Exceptions.ArgumentException("The id is not a reference point.");
        }

        public static void SetPlacementNumber(Document familyDocument, ElementId refPointId, int placementNumber)
        {
            if (familyDocument.GetElement(refPointId) is ReferencePoint point) point.PlacementNumber = placementNumber;
            else throw new Exceptions.ArgumentException("The id is not a reference point.");
        }
    }

    public static class AdaptiveComponentInstanceUtils
    {
        /// <summary>An instance of the adaptive family placed where its family's placement points are (copied into the document).</summary>
        public static FamilyInstance CreateAdaptiveComponentInstance(Document document, FamilySymbol familySymbol)
        {
            document.CheckModifiable();
            FamilyInstance instance = document.Add(new FamilyInstance { Name = familySymbol.Name, TypeId = familySymbol.Id, BuiltInCategory = familySymbol.BuiltInCategory });
            List<ElementId> ids = new List<ElementId>();
            foreach (ReferencePoint point in AdaptivePoints(familySymbol))
                ids.Add(document.Add(new ReferencePoint { Name = point.Name, Position = point.Position, PlacementNumber = point.PlacementNumber, AdaptiveType = point.AdaptiveType }).Id);
            instance.PlacementPointIds = ids;
            return instance;
        }

        public static IList<ElementId> GetInstancePlacementPointElementRefIds(FamilyInstance familyInstance) => familyInstance.PlacementPointIds;

        /// <summary>The placement points of the family's file (none when the file is gone).</summary>
        private static IEnumerable<ReferencePoint> AdaptivePoints(FamilySymbol symbol)
        {
            string path = symbol.Family?.FilePath;
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path)) return new List<ReferencePoint>();
            return Document.Open(path, symbol.Document.Application).Elements.OfType<ReferencePoint>()
                .Where(p => p.AdaptiveType == AdaptivePointType.PlacementPoint).OrderBy(p => p.PlacementNumber).ToList();
        }
    }

    public partial class FamilyInstance
    {
        public List<ElementId> PlacementPointIds { get; set; } = new List<ElementId>();
    }
}
