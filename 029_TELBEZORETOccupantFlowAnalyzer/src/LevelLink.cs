/*
 * Turns a sloped connection between levels into a guide polyline. The connection can be the upward
 * faces of a geometry instance, the runs of a stair, or the sloped upper faces of an element. Each
 * constructor computes the raw points and their total length, then CleanPoints drops redundant
 * points and turns the first and last into LevelPoint endpoints that link back to this object.
 * GetGuidePoints puts the endpoints and interior points back together as one ordered list,
 * optionally reversed.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    partial class LevelLink : PointLink
    {
        /// <summary>
        /// After construction this holds only the interior points; the two ends live in startPoint
        /// and endPoint.
        /// </summary>
        internal List<XYZ> levelLinkPoints;
        /// <summary>
        /// True when point extraction found at least one point; otherwise the endpoints passed to
        /// the base constructor stay null.
        /// </summary>
        private readonly bool _isLinear;
        internal bool IsLinear() { return _isLinear; }
        internal LevelLink(GeometryInstance curveEle, double PointDistance) : base(null, null)
        {
            levelLinkPoints = GetCurvePoints(curveEle, PointDistance, out Distance);
            _isLinear = levelLinkPoints.Count > 0;
            CleanPoints();
        }
        internal LevelLink(Stairs stairEle, double GuideDistance, double GuideElevation, double OffsetDistance) : base(null, null)
        {
            levelLinkPoints = GetStairPoints(stairEle, GuideDistance, GuideElevation, OffsetDistance, out Distance);
            _isLinear = levelLinkPoints.Count > 0;
            CleanPoints();
        }
        internal LevelLink(Element Ele, double PointDistance) : base(null, null)
        {
            levelLinkPoints = GetElementPoints(Ele, PointDistance, out Distance);
            _isLinear = levelLinkPoints.Count > 0;
            CleanPoints();
        }
        private void CleanPoints()
        {
            if (IsLinear())
            {
                // The index only advances when the middle point is kept, so a removal re-tests the
                // same start point against the next one. For example, in (0,0,0),(1,0,0),(2,0,0)
                // the middle point is dropped because both unit directions are equal and their
                // cross product is zero.
                for (int i = 0; i < this.levelLinkPoints.Count - 2; )
                {
                    XYZ v1 = this.levelLinkPoints[i + 1] - this.levelLinkPoints[i];
                    XYZ v2 = this.levelLinkPoints[i + 2] - this.levelLinkPoints[i + 1];
                    if (v1.GetLength() > 1e-06 && v2.GetLength() > 1e-06)
                    {
                        if (v1.Normalize().CrossProduct(v2.Normalize()).GetLength() < 1e-06)
                        {
                            this.levelLinkPoints.RemoveAt(i + 1);
                        }
                        else
                        {
                            i++;
                        }
                    }
                    else
                    {
                        this.levelLinkPoints.RemoveAt(i + 1);
                    }
                }

                this.startPoint = new LevelPoint(this.levelLinkPoints.First());
                this.endPoint = new LevelPoint(this.levelLinkPoints.Last());

                // A single-point list is empty after this removal, which is why the second removal
                // is guarded.
                this.levelLinkPoints.RemoveAt(0);
                if (this.levelLinkPoints.Count > 0)
                {
                    this.levelLinkPoints.RemoveAt(this.levelLinkPoints.Count - 1);
                }
                this.startPoint.PointLinkedTo = this;
                this.endPoint.PointLinkedTo = this;
            }
        }
        private static List<XYZ> GetCurvePoints(GeometryInstance curveEle, double PointDistance, out double Length)
        {
            List<XYZ> gp = new List<XYZ>();
            // Each qualifying face is an upward-facing planar face larger than 2 square units, and
            // each one contributes one point.
            foreach (var face in curveEle.GetInstanceGeometry().GetPlanarFaces().Where(f => f is PlanarFace pf && pf.FaceNormal.Z.IsPracticallySameValue(1.0) && pf.Area > 2.0))
            {
                List<XYZ> xyzs = new List<XYZ>();
                foreach (var curveLoop in face.GetEdgesAsCurveLoops())
                {
                    foreach (var curve in curveLoop)
                    {
                        xyzs.Add(curve.GetEndPoint(0));
                        xyzs.Add(curve.Evaluate(0.5, true));
                    }
                }
                // Each curve adds two samples, its start point and its midpoint, so only faces
                // with at least three edges produce a centroid.
                if (xyzs.Count > 5)
                {
                    XYZ centerPoint = XYZ.Zero;
                    xyzs.ForEach(v => centerPoint += v);
                    gp.Add(centerPoint.Divide(xyzs.Count));
                }
            }
            gp = gp.OrderBy(p => p.Z).ToList();
            CleanGuidePoints(gp);
            Length = GuidePointsCount(gp);
            return gp;
        }
        private static List<XYZ> GetElementPoints(Element Ele, double PointDistance, out double Length)
        {
            List<XYZ> gp = new List<XYZ>();
            Options op = Ele.Document.GetGeometryOptions();
            var analyzeFaces = Ele.GetFaces(op);
            // The normal is tested only at UV.Zero, and a face counts as upward when its Z
            // component is above 0.7.
            foreach (Face face in analyzeFaces.Where(f => f.ComputeNormal(UV.Zero).Z > 0.7))
            {
                List<Curve> curves = new List<Curve>();
                foreach (CurveLoop CLs in face.GetEdgesAsCurveLoops())
                {
                    foreach (Curve c in CLs)
                    {
                        if (!c.GetEndPoint(0).Z.IsPracticallySameValue(c.GetEndPoint(1).Z))
                        {
                            curves.Add(c);
                        }
                    }
                }
                // Only faces with exactly two non-horizontal edges are used; the two sloped sides
                // of a ramp surface are one such case.
                if (curves.Count == 2)
                {
                    // The count uses the average edge length; for example, lengths 10 and 12 with
                    // PointDistance 2 give ceil(5.5) = 6, so 7 samples per edge.
                    int rep = Convert.ToInt32(Math.Ceiling((curves[0].Length + curves[1].Length) / 2 / PointDistance));
                    List<XYZ> p1 = new List<XYZ>();
                    List<XYZ> p2 = new List<XYZ>();
                    for (int i = 0; i <= rep; i++)
                    {
                        p1.Add(curves[0].Evaluate(i * 1.0 / rep, true));
                        p2.Add(curves[1].Evaluate(i * 1.0 / rep, true));
                    }
                    // Sorting both sides by height pairs points at matching heights even if the
                    // two edges run in opposite directions, and each pair's midpoint becomes a
                    // centreline point.
                    p1 = p1.OrderBy(p => p.Z).ToList();
                    p2 = p2.OrderBy(p => p.Z).ToList();
                    for (int i = 0; i < p1.Count; i++)
                    {
                        gp.Add((p1[i] + p2[i]) / 2);
                    }
                }
            }
            gp = gp.OrderBy(p => p.Z).ToList();
            CleanGuidePoints(gp);
            Length = GuidePointsCount(gp);
            return gp;
        }
        private static List<XYZ> GetStairPoints(Stairs stair, double GuideDistance, double GuideElevation, double OffsetDistance, out double Length)
        {
            Document doc = stair.Document;
            List<List<XYZ>> AllStairsGuidePoints = new List<List<XYZ>>();
            foreach (ElementId id in stair.GetStairsRuns())
            {
                StairsRun run = doc.GetElement(id) as StairsRun;
                List<XYZ> GuidePoints = GetAnStairPoints(run.GetStairsPath(), run.TopElevation - run.BaseElevation,
                    run.BaseElevation, GuideDistance);
                if (GuidePoints.Count > 0)
                {
                    AllStairsGuidePoints.Add(GuidePoints);
                }
            }
            
            // At least one run must yield points, because First needs a non-empty list; that run
            // seeds the chain.
            List<List<XYZ>> Result = new List<List<XYZ>> {AllStairsGuidePoints.First()};
            AllStairsGuidePoints.RemoveAt(0);

            while(AllStairsGuidePoints.Count > 0)
            {
                int countBefore = AllStairsGuidePoints.Count;
                for(int i = AllStairsGuidePoints.Count - 1; i > -1; i--)
                {
                    List<XYZ> item = AllStairsGuidePoints[i];
                    // A run is appended when its first height matches the chain's last height, and
                    // prepended when its last height matches the chain's first height.
                    if (item.First().Z.IsPracticallySameValue(Result.Last().Last().Z))
                    {
                        Result.Add(item);
                        AllStairsGuidePoints.RemoveAt(i);
                    }
                    else if (item.Last().Z.IsPracticallySameValue(Result.First().First().Z))
                    {
                        Result.Insert(0, item);
                        AllStairsGuidePoints.RemoveAt(i);
                    }
                }
                // A pass that attaches nothing ends the loop, and any runs still unmatched are
                // left out of the result.
                if (AllStairsGuidePoints.Count == countBefore)
                {
                    break;
                }
            }
            List<XYZ> GuidePointsCenter = new List<XYZ>();
            for (int i = 0; i < Result.Count; i++)
            {
                List<XYZ> item = Result[i];
                GuidePointsCenter.AddRange(item);
            }
            CleanGuidePoints(GuidePointsCenter);
            List<XYZ> GuidePointsFinal = new List<XYZ>();
            for (int i = 0; i < GuidePointsCenter.Count; i++)
            {
                XYZ vec1, vec2;
                // The ends use their single adjacent segment for both directions, so no corner
                // adjustment is applied there.
                if(i == 0)   
                {
                   vec2 = GuidePointsCenter[i + 1] - GuidePointsCenter[i];
                   vec1 = vec2;
                }    
                else if (i == GuidePointsCenter.Count - 1)  
                {
                   vec2 = GuidePointsCenter[i] - GuidePointsCenter[i - 1];
                   vec1 = vec2;
                }    
                else    
                {
                    vec2 = GuidePointsCenter[i] - GuidePointsCenter[i - 1];
                   vec1 = GuidePointsCenter[i + 1] - GuidePointsCenter[i];
                }

                // Crossing the incoming direction with Z gives the horizontal perpendicular to its
                // right, scaled to OffsetDistance.
                XYZ last_z_vector = vec2.CrossProduct(XYZ.BasisZ).Normalize().Multiply(OffsetDistance);
                double ratio = 0;
                double vector_y = vec2.CrossProduct(vec1).DotProduct(XYZ.BasisZ);
                XYZ vector_corner;
                // At a turn, ratio slides the offset along the incoming direction so the point
                // lands where the two offset lines meet. For example, vec2=(1,0,0), vec1=(0,1,0)
                // and offset 1 give ratio 1 and a corner shift of (1,-1,0).
                if (Math.Abs(vector_y) > 1e-06)
                {
                    XYZ vector_yd = vec1.CrossProduct(XYZ.BasisZ).Normalize().Multiply(OffsetDistance) - last_z_vector;
                    ratio = (vec1.Y * vector_yd.X - vec1.X * vector_yd.Y) / vector_y;
                }
                vector_corner = last_z_vector + (new XYZ(vec2.X, vec2.Y, 0)) * ratio;
                GuidePointsFinal.Add(GuidePointsCenter[i] + vector_corner + XYZ.BasisZ.Multiply(GuideElevation));
            }
            // The reported length is measured on the offset, raised points rather than on the
            // stair path itself.
            Length = GuidePointsCount(GuidePointsFinal);
            return GuidePointsFinal;
        }
        /// <summary>
        /// Returns the total polyline length by summing the distances between consecutive points,
        /// and returns 0 for fewer than two points.
        /// </summary>
        private static double GuidePointsCount(List<XYZ> GuidePoints)
        {
            double Length = 0;
            for (int i = 1; i < GuidePoints.Count; i++)
            {
                Length += GuidePoints[i].DistanceTo(GuidePoints[i - 1]);
            }
            return Length;
        }
        private static void CleanGuidePoints(List<XYZ> GuidePoints)
        {
            // Iterating backwards keeps the remaining indices valid after each RemoveAt. Only a
            // point that coincides with its predecessor is removed.
            for (int i = GuidePoints.Count - 1; i > 0; i--)
            {
                if (GuidePoints[i].DistanceTo(GuidePoints[i - 1]) < 1e-06)
                {
                    GuidePoints.RemoveAt(i);
                }
            }
        }
        private static List<XYZ> GetAnStairPoints(CurveLoop StairsPath, double RisingHeight, double Base, double GuideDistance)
        {
            double length = StairsPath.GetExactLength();
            List<XYZ> GuidePoints = new List<XYZ>();
            double height = Base;
            foreach (Curve curve in StairsPath)
            {
                // Each curve gets a share of the run's rise proportional to its length; for
                // example, a 10-unit curve on a 10-unit path rising 6 with GuideDistance 3 gives
                // Repeat 4 and steps of 1.5.
                double CurveRisingHeight = (curve.Length / length) * RisingHeight;                
                int Repeat = Convert.ToInt32(Math.Ceiling(curve.Length / GuideDistance));
                // Each curve's start point is added at the height reached so far, so it repeats
                // the previous curve's end; CleanGuidePoints later removes these repeats.
                GuidePoints.Add(curve.Evaluate(curve.GetEndParameter(0), false).Add(XYZ.BasisZ.Multiply(height)));
                for (int i = 1; i <= Repeat; i++)
                {
                    // The parameter is interpolated between the curve's raw end parameters, which
                    // is why Evaluate is called with normalized set to false.
                    double Parameter = (curve.GetEndParameter(0) * (Repeat - i) + curve.GetEndParameter(1) * i) / Repeat;
                    height += CurveRisingHeight / Repeat;
                    GuidePoints.Add(curve.Evaluate(Parameter, false).Add(XYZ.BasisZ.Multiply(height)));
                }
            }
            return GuidePoints;
        }
        /// <summary>
        /// The result depends on the endpoints set in CleanPoints, so it expects IsLinear to be
        /// true. Reversing serves traversal from the end point back to the start.
        /// </summary>
        internal override List<XYZ> GetGuidePoints(bool reverse = false)
        {
            List<XYZ> points = new List<XYZ> { this.startPoint.GetOriginXYZ() };
            points.AddRange(this.levelLinkPoints);
            points.Add(this.endPoint.GetOriginXYZ());
            if (reverse)
            {
                points.Reverse();
            }
            return points;
        }
    }
}
