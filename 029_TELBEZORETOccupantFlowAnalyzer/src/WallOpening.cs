/*
 * Models a door or other opening in a wall as a short "ridge" segment along the wall's location
 * curve, spanning the plan extent of the opening, plus the levels whose elevation the opening
 * crosses. The constructor gathers sample points from the opening's geometry through GetPoints and
 * projects them onto the wall curve; the smallest and largest curve parameters become the ridge
 * ends, pulled inward by an offset. The other members use the ridge in plan to test whether a link
 * between two points crosses it, whether a curve runs along it, whether it has a spatial element
 * on only one side, and to build a trimmed path through it.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System;
using UIAPP = Autodesk.Revit.UI.UIApplication;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.Exceptions;
using System.Data;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Authentication.Shared;
using SpreadsheetGear;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.RET.SuiteSettingsDAL;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    partial class WallOpening : RevitElement
    {
        private double m_StartParameter;

        private double m_EndParameter;

        /// <summary>
        /// Set only when ShouldModelAsRidges is true; otherwise stays null.
        /// </summary>
        internal double HostWallWidth;

        internal List<RevitLevel> LevelsOfOverlap;

        private XYZ m_Start;
        private XYZ ridgePointA;

        private XYZ ridgePointB;

        internal bool ShouldModelAsRidges;

        /// <summary>
        /// Host wall thickness, assigned only in the ridge case and otherwise 0; ConnectsTwoLevels
        /// uses it as a distance tolerance.
        /// </summary>
        private readonly double width;

        internal WallOpening(Wall hostWall, Element opening, List<RevitLevel> allLevels, double startParameter, double endParameter)
            : base(opening)
        {

            // Set Start and End Parameters of Wall Opening
            StartParameter = startParameter;
            EndParameter = endParameter;
            var wallCurve = (hostWall.Location as LocationCurve).Curve;

            // The extremes start at opposite sentinels, so an empty point list leaves
            // negativeMostParameter above positiveMostParameter and ShouldModelAsRidges false.
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;
            double negativeMostParameter = double.MaxValue;
            double positiveMostParameter = double.MinValue;
            double offsetDistance;
            foreach (XYZ point in GetPoints(hostWall, opening, out offsetDistance))
            {
                // Is It in the Range Of the Wall in Z?
                if (point.Z < minZ)
                {
                    minZ = point.Z;
                }
                if (point.Z > maxZ)
                {
                    maxZ = point.Z;
                }

                // Is it outside of the the wall in X or Y?
                var parameter = OFA.GetClosestParameterOnCurve(wallCurve, new UV(point.X, point.Y));
                if (parameter > positiveMostParameter)
                {
                    positiveMostParameter = parameter;
                }
                if (parameter < negativeMostParameter)
                {
                    negativeMostParameter = parameter;
                }
            }
            // True only when the points project onto at least two different parameters, giving the
            // ridge a nonzero length along the wall.
            ShouldModelAsRidges = negativeMostParameter < positiveMostParameter;
            if (ShouldModelAsRidges)
            {
                RidgePointA = wallCurve.Evaluate(negativeMostParameter, true);
                RidgePointB = wallCurve.Evaluate(positiveMostParameter, true);
                width = hostWall.Width;
                // Each end moves inward by the offset from GetPoints; for parameters 2 and 5, A
                // starts at the curve point for 2 and B at the point for 5, each then pulled
                // toward the other.
                RidgePointA += (RidgePointB - RidgePointA).Normalize() * offsetDistance;
                RidgePointB -= (RidgePointB - RidgePointA).Normalize() * offsetDistance;
                LevelsOfOverlap = new List<RevitLevel>();
                foreach (RevitLevel level in allLevels)
                {
                    // A level counts when it lies between the opening's bottom (inclusive within
                    // 1e-6) and its top (exclusive); for Z from 0 to 7, a level at 0 qualifies,
                    // but levels at 7 or -3 do not.
                    if (minZ - level.Elevation < 1e-6 && maxZ - level.Elevation > 1e-6)
                    {
                        LevelsOfOverlap.Add(level);
                    }
                }
                // Start is the curve point halfway between the two extreme parameters, before the
                // inward offset.
                Start = wallCurve.Evaluate((negativeMostParameter + positiveMostParameter) / 2, true);
            }
        }

        private static List<XYZ> GetPoints(Wall hostWall, Element opening, out double offset)
        {
            var points = new List<XYZ>();
            // Symbol faces get a quarter of the user's impassable-element offset; the wall-face
            // and bounding-box fallbacks below use half.
            offset = UserSettings.GetCurrentUser().ImpassableElementOffset / 4;
            var options = OFA.GetGeometryOptions(hostWall.Document);
            var transform = Transform.Identity;
            IEnumerable<PlanarFace> faces = new List<PlanarFace>();
            if (opening is FamilyInstance inst)
            {
                // Symbol geometry is in family coordinates, so the instance transform maps its
                // points into the model.
                faces = OFA.GetFaces(inst.Symbol, options).Where(face => face is PlanarFace).Cast<PlanarFace>();
                transform = inst.GetTransform();
            }
            if (faces.Count() == 0)
            {
                offset = UserSettings.GetCurrentUser().ImpassableElementOffset / 2;
                // Faces taken from the host wall are already in model coordinates, hence the
                // identity transform.
                faces = OFA.GetRelevantFaces(hostWall, options, opening.Id);
                transform = Transform.Identity;
            }
            if (faces.Count() > 0)
            {
                foreach (PlanarFace face in faces)
                {
                    foreach (var curveList in face.GetEdgesAsCurveLoops())
                    {
                        foreach (Curve edge in curveList)
                        {
                            // Edge loops are closed, so the start point of each edge covers every
                            // vertex of the loop.
                            XYZ point = transform.OfPoint(edge.GetEndPoint(0));
                            points.Add(point);
                        }
                    }
                }
            }
            else
            {
                offset = UserSettings.GetCurrentUser().ImpassableElementOffset / 2;
                // Fallback: four corners of the opening's bounding box, two on the bottom plane
                // and two with mixed coordinates; a missing box yields no points.
                BoundingBoxXYZ box = opening.get_BoundingBox(null);
                if (box != null)
                {
                    points.Add(box.Min);
                    points.Add(new XYZ(box.Min.X, box.Max.Y, box.Min.Z));
                    points.Add(new XYZ(box.Max.X, box.Min.Y, box.Min.Z));
                    points.Add(box.Max);
                }
            }

            return points;
        }

        #region Private Properties
        internal double StartParameter { get => m_StartParameter; private set => m_StartParameter = value; }

        internal double EndParameter { get => m_EndParameter; private set => m_EndParameter = value; }

        internal XYZ Start { get => m_Start; set => m_Start = value; }

        private XYZ RidgePointA { get => ridgePointA; set => ridgePointA = value; }

        private XYZ RidgePointB { get => ridgePointB; set => ridgePointB = value; }

        internal double ModelWidth { get => width; }

        /// <summary>
        /// A point 1.2 units to one side of the wall, perpendicular to the ridge;
        /// NegativeRidgeCenterPoint is its mirror on the other side.
        /// </summary>
        internal XYZ RidgeCenterPoint { get => Start + (OrthogonalDirection * 1.2); }

        internal XYZ NegativeRidgeCenterPoint { get => Start - (OrthogonalDirection * 1.2); }

        /// <summary>
        /// Horizontal unit vector perpendicular to the ridge, from the ridge direction crossed with
        /// the Z axis.
        /// </summary>
        internal XYZ OrthogonalDirection { get => (RidgePointB - RidgePointA).Normalize().CrossProduct(XYZ.BasisZ).Normalize(); }

        /// <summary>
        /// Ridge ends flattened to Z = 0 for plan comparisons.
        /// </summary>
        private XYZ NegativePoint { get => new XYZ(RidgePointA.X, RidgePointA.Y, 0); }

        private XYZ PositivePoint { get => new XYZ(RidgePointB.X, RidgePointB.Y, 0); }

        #endregion

        #region Methods

        internal bool ExcludeLink(PointLink link)
        {
            // Only the first level matching both link heights is tested; the result is whether the
            // link crosses the ridge in plan.
            foreach (var level in LevelsOfOverlap)
            {
                if (OFA.AreAlmostEqual(level.Elevation, link.Origin.Z) && OFA.AreAlmostEqual(level.Elevation, link.Destination.Z))
                {
                    return OFA.DoLinesCross(OFA.ToUV(RidgePointA), OFA.ToUV(RidgePointB), link.Origin.Point, link.Destination.Point);
                }
            }
            return false;
        }

        internal bool ConnectsTwoLevels(Curve c, RevitLevel level, out double start, out double end)
        {
            start = -1;
            end = -1;
            if (LevelsOfOverlap.Contains(level))
            {
                start = OFA.GetClosestParameterOnCurve(c, OFA.ToUV(NegativePoint));
                end = OFA.GetClosestParameterOnCurve(c, OFA.ToUV(PositivePoint));
                // True when the two ends project to distinct parameters on c and each projected
                // point lies within the wall width of its ridge end.
                return !OFA.AreAlmostEqual(start, end, 1e-6) && c.Evaluate(start, true).DistanceTo(NegativePoint) < ModelWidth && c.Evaluate(end, true).DistanceTo(PositivePoint) < ModelWidth;
            }
            return false;
        }

        internal bool OpensOntoRamp(Document doc, RevitPhase phase, IEnumerable<RevitSpatialElement> spatialElements)
        {
            bool rampPresence = false;
            RevitLevel level = OFA.GetLevel(OFA.GetAllLevels(doc), Start.Z, false, true);
            if (level != null)
            {
                RevitSpatialElement reA = OFA.GetSpatialElement(doc, phase, OFA.ToUV(RidgeCenterPoint), level, spatialElements, false);
                RevitSpatialElement reB = OFA.GetSpatialElement(doc, phase, OFA.ToUV(NegativeRidgeCenterPoint), level, spatialElements, false);
                // If One Is Found and Not the Other
                rampPresence = reA is null ^ reB is null;
            }
            return rampPresence;
        }

        internal List<UV> ExtendOverlap(double amount, double shrink)
        {
            var path = new List<UV>();
            path.Add(OFA.ToUV(RidgePointA));
            path.Add(OFA.ToUV(RidgePointB));
            // A positive amount moves both ends inward: with A (0,0), B (10,0) and amount 1, the
            // path becomes (1,0) to (9,0) before DoorShrink.
            var extend = (path[1] - path[0]).Normalize().Multiply(amount);
            path[0] += extend;
            path[1] -= extend;
            OFA.DoorShrink(path, shrink, false);
            return path;
        }
        #endregion
    }
}
