/*
 * Models a tick mark across a path as a 2D start point, a tangent and a perpendicular normal, so
 * points can be sorted to one side of it and its normal line can be intersected with other lines
 * or tick marks. DocumentData holds a document, its path and an alignment, plus empty lists for
 * the objects to be gathered, which callers fill later.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.Geometry;

using ACADApp = Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal class TickMark
    {
        /// <summary>
        /// Z is dropped from every input. The normal is the tangent turned 90° counterclockwise, so
        /// tangent (1,0,0) gives normal (0,1).
        /// </summary>
        internal TickMark(Point3d mainPoint, Vector3d startTangentDir)
        {
            _StartPoint = mainPoint.To2D();
            _StartTangent = startTangentDir.GetAs2D();
            _StartNormal = Vector3d.ZAxis.CrossProduct(startTangentDir).GetAs2D();
            _IsValid = true;
        }

        internal bool IsOnRightSide(Point2d thatPoint)
        {
            if (!_IsValid)
                return false;

            Vector2d vector = _StartPoint.GetVectorTo(thatPoint);
            double dotProduct = vector.DotProduct(_StartTangent);
            // True only when the point lies behind the start point along the tangent by more than
            // 1e-8. With start (0,0) and tangent (1,0), the point (-1,5) gives -1, which is true;
            // any point on the normal line gives 0, which is false.
            return dotProduct < -0.00000001;
        }

        internal bool IsOnleftSide(Point2d thatPoint)
        {
            // Also true for an invalid tick mark and for points within the tolerance of the normal
            // line.
            return !IsOnRightSide(thatPoint);
        }

        internal Point2d GetIntersectionPoint(Point2d pointA, Point2d pointB)
        {
            // The line through both points is unbounded, so the result may lie outside segment AB.
            Line2d testLine = new(pointA, pointB);
            return GetIntersectionPoint(testLine);
        }

        internal Point2d GetIntersectionPoint(Line2d thatLine)
        {
            Line2d thisLine = GetAsLine();
            Point2d[] interPoints = thatLine.IntersectWith(thisLine);
            // Parallel or coincident lines do not yield exactly one point, so they end in
            // InvalidOperationException.
            if (interPoints is not null && interPoints.Length == 1)
                return interPoints[0];

            throw new InvalidOperationException();
        }

        internal Point2d GetIntersectionPoint(TickMark thatTickMark)
        {
            return GetIntersectionPoint(thatTickMark.GetAsLine());
        }

        internal Line2d GetAsLine()
        {
            // An unbounded line through the start point in the direction of the normal.
            return new(_StartPoint, _StartPoint.Add(_StartNormal));
        }


        internal Point2d _StartPoint;
        internal Vector2d _StartTangent;
        internal Vector2d _StartNormal;
        internal bool _IsValid;
    }

    // Container of new objects
    internal class DocumentData
    {
        /// <summary>
        /// Every list starts empty, so callers can add to it without null checks.
        /// </summary>
        internal DocumentData(ACADApp.Document document, string docPath, Civil3DAlignment alignment)
        {
            // Initialize storage for new objects
            _Objects = new();
            _AddingObjects = new();
            _RelateObjects = new();
            _AddingObjectsAboveOfPlanArt = new();
            _AddingObjectsAboveOfPlanArt_Site = new();
            _AddingObjectsAboveOfProfileArt = new();
            _AddingObjectsBelowOfProfileArt = new();
            _AddingObjectsAboveOfProfileArt_Site = new();
            _AddingObjectsBelowOfProfileArt_Site = new();
            _AutoCADBlockDefinitions = new();

            Document = document;
            DocPath = docPath;
            Alignment = alignment;
        }

        internal ACADApp.Document Document;
        internal string DocPath;
        internal Civil3DAlignment Alignment;

        internal List<SheetGeneratorBaseDBObject> _Objects;
        internal List<NamedDBObject> _AddingObjects;
        internal List<NamedDBObject> _RelateObjects;

        internal List<SheetGeneratorPolyline> _AddingObjectsAboveOfPlanArt;
        internal List<SheetGeneratorSitePolyline> _AddingObjectsAboveOfPlanArt_Site;
        internal List<SheetGeneratorBlockReference> _AddingObjectsAboveOfProfileArt;
        internal List<SheetGeneratorSiteBlockReference> _AddingObjectsAboveOfProfileArt_Site;
        internal List<SheetGeneratorBlockReference> _AddingObjectsBelowOfProfileArt;
        internal List<SheetGeneratorPolyline> _AddingObjectsBelowOfProfileArt_Site;

        internal List<AutoCADBlockDefinition> _AutoCADBlockDefinitions;   // referenced block definitions
    }
}
