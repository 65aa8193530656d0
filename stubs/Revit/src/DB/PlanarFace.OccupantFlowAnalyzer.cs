// Stand-in for Revit's Autodesk.Revit.DB.Face and PlanarFace (members OccupantFlowAnalyzer calls): a face's edge loops
// (where the stand-in knows them) and a flat face's area, from its outer loop less the others.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract partial class Face
    {
        /// <summary>The face's edges as closed loops of points (the first the outer one); none where the stand-in doesn't know them.</summary>
        internal List<List<XYZ>> EdgeLoops { get; set; } = new List<List<XYZ>>();

        public IList<CurveLoop> GetEdgesAsCurveLoops()
        {
            List<CurveLoop> loops = new List<CurveLoop>();
            foreach (List<XYZ> points in EdgeLoops)
            {
                CurveLoop loop = new CurveLoop();
                for (int i = 0; i < points.Count; i++) loop.Append(Line.CreateBound(points[i], points[(i + 1) % points.Count]));
                loops.Add(loop);
            }
            return loops;
        }

        public double Area
        {
            get
            {
                if (EdgeLoops.Count == 0) return 0.0;
                return Math.Abs(LoopArea(EdgeLoops[0])) - EdgeLoops.Skip(1).Sum(loop => Math.Abs(LoopArea(loop)));
            }
        }

        private static double LoopArea(List<XYZ> loop)
        {
            XYZ sum = XYZ.Zero;
            for (int i = 0; i < loop.Count; i++) sum = sum.Add(loop[i].CrossProduct(loop[(i + 1) % loop.Count]));
            return sum.GetLength() / 2.0;
        }
    }

    public partial class PlanarFace
    {
        /// <summary>(Stand-in only) a flat face bounded by the given loops of points.</summary>
        internal PlanarFace(List<List<XYZ>> edgeLoops, XYZ faceNormal) : this(edgeLoops[0][0], faceNormal, edgeLoops[0][1].Subtract(edgeLoops[0][0]).Normalize())
        {
            EdgeLoops = edgeLoops;
        }
    }
}
