using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.Collections;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyGeometry
{
    /// <summary>
    /// Extensions methods that provide additional functionality with the <see cref="CurveArrArray"/> class.
    /// </summary>
    public static class CurveArrArrayExtensions
    {
        /// <summary>
        /// Creates a new <see cref="CurveArrArray"/> object by cloning the source item.
        /// </summary>
        /// <param name="source"><see cref="CurveArrArray"/> to be cloned.</param>
        /// <returns>New <see cref="CurveArrArray"/> instance based on the source.</returns>
        public static CurveArrArray Clone(this CurveArrArray source)
        {
            CurveArrArray target = new CurveArrArray();

            // Each inner CurveArray is copied through CurveArrayExtensions.Clone, so the new
            // arrays hold separate curve objects.
            foreach (CurveArray curve in source)
            {
                target.Append(curve.Clone());
            }

            // An empty source gives an empty CurveArrArray rather than null.
            return target;
        }

        /// <summary>
        /// Scale each segment of the input CurveArrArray by a scale factor with the same basis.
        /// </summary>
        /// <param name="source">The input CurveArrArray will be changed.</param>
        /// <param name="scaleFactor">This method scales the family curves by this scale factor.</param>
        public static void Scale(this CurveArrArray source, double scaleFactor)
        {
            // Every inner array is replaced curve by curve in place, so all loops in the source
            // use the same factor about the origin.
            foreach (CurveArray curveArray in source)
                curveArray.Scale(scaleFactor);
        }

        /// <summary>
        /// Append curves to a source <see cref="CurveArrArray"/>.
        /// </summary>
        /// <param name="source">Input <see cref="CurveArrArray"/> to be appended.</param>
        /// <param name="curvePoints">List of points that are the endpoints for the curves.</param>
        /// <param name="bound">True to append bounded curves, false to append unbound curves.</param>
        public static void Append(this CurveArrArray source, XYZ[] curvePoints, bool bound)
        {
            // Each call adds exactly one new loop built from the points, and the loops already in
            // the source stay unchanged.
            CurveArray target = new CurveArray();
            // Null or fewer than two points throw inside AppendCurves, before the new loop has
            // been added to the source.
            target.AppendCurves(curvePoints, bound);
            source.Append(target);
        }

        /// <summary>
        /// Append curves to a source <see cref="CurveArrArray"/>.
        /// </summary>
        /// <param name="source">Input <see cref="CurveArrArray"/> to be appended.</param>
        /// <param name="curvePoints">List of points that are the endpoints for the curves.</param>
        /// <param name="bound">True to append bounded curves, false to append unbound curves.</param>
        public static void Append(this CurveArrArray source, IList<XYZ> curvePoints, bool bound)
        {
            // Same behavior as the array overload: one new loop per call, with n points giving n -
            // 1 lines.
            CurveArray target = new CurveArray();
            target.AppendCurves(curvePoints, bound);
            source.Append(target);
        }


    }
}
