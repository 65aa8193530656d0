using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyGeometry
{
    /// <summary>
    /// Extensions methods that provide additional functionality with the <see cref="CurveArray"/> class.
    /// </summary>
    public static class CurveArrayExtensions
    {
        /// <summary>
        /// Append curves to a source <see cref="CurveArray"/>.
        /// </summary>
        /// <param name="source">Input <see cref="CurveArray"/> to be appended.</param>
        /// <param name="curvePoints">List of points that are the endpoints for the curves.</param>
        /// <param name="bound">True to append bounded curves, false to append unbound curves.</param>
        public static void AppendCurves(
            this CurveArray source,
            XYZ[] curvePoints, bool bound)
        {
            if (curvePoints == null)
            {
                throw new ArgumentNullException(nameof(curvePoints));
            }

            // The points are copied into a list so that both overloads share one code path and
            // apply the same null and count checks.
            List<XYZ> cvPts = new List<XYZ>();

            foreach (var pt in curvePoints)
            {
                cvPts.Add(pt);
            }

            source.AppendCurves(cvPts, bound);
        }

        /// <summary>
        /// Append curves to a source <see cref="CurveArray"/>.
        /// </summary>
        /// <param name="source">Input <see cref="CurveArray"/> to be appended.</param>
        /// <param name="curvePoints">List of points that are the endpoints for the curves.</param>
        /// <param name="bound">True to append bounded curves, false to append unbound curves.</param>
        public static void AppendCurves(
            this CurveArray source,
            IList<XYZ> curvePoints, bool bound)
        {
            if (curvePoints == null)
            {
                throw new ArgumentNullException(nameof(curvePoints));
            }

            Line tempLine = null;

            // At least two points are needed because each line joins neighbors; three points give
            // two lines.
            if (curvePoints.Count < 2)
            {
                throw new ArgumentOutOfRangeException(nameof(curvePoints));
            }

            // The last point is not joined back to the first, so a closed loop needs its start
            // point repeated at the end.
            for (int i = 0; i < curvePoints.Count - 1; i++)
            {
                if (bound)
                {
                    // Line.CreateBound runs one call per segment, so a failure partway leaves the
                    // earlier lines already appended to the source.
                    tempLine = Line.CreateBound(curvePoints[i], curvePoints[i + 1]);
                }
                else
                {
                    // Unbound lines use the first point as origin and the vector to the second as
                    // direction, so each pair of points gives an infinite line.
                    tempLine = Line.CreateUnbound(curvePoints[i], curvePoints[i + 1] - curvePoints[i]);
                }
                source.Append(tempLine);
            }
        }

        /// <summary>
        /// Creates a new <see cref="CurveArray"/> object by cloning the source item.
        /// </summary>
        /// <param name="source"><see cref="CurveArray"/> to be cloned.</param>
        /// <returns>New <see cref="CurveArray"/> instance based on the source.</returns>
        public static CurveArray Clone(this CurveArray source)
        {
            // An empty source gives an empty CurveArray.
            CurveArray target = new CurveArray();

            foreach (Curve curve in source)
            {
                target.Append(curve.Clone());
            }

            return target;
        }

        /// <summary>
        /// Scale each segment of the input CurveArray by a scale factor with the same basis.
        /// </summary>
        /// <param name="source">The input CurveArray will be changed.</param>
        /// <param name="scaleFactor">This method scales the family curves by this scale factor.</param>
        public static void Scale(this CurveArray source, double scaleFactor)
        {
            // The scaling is about the origin: factor 2 moves a line from (1,0,0)-(2,0,0) to
            // (2,0,0)-(4,0,0).
            Transform tx = Transform.Identity.ScaleBasis(scaleFactor);

            for (int index = 0; index < source.Size; index++)
            {
                Curve newCurve = source[index].CreateTransformed(tx);
                // Each curve is replaced by its transformed copy, so references to the old curve
                // objects are no longer held by the array.
                source[index] = newCurve;
            }
        }


    }
}
