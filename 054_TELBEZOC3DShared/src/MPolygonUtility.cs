/*
 * Builds a single-loop MPolygon from the 2D outline of a polyline, feature line or survey figure,
 * and classifies a point as inside, outside or on that outline. Each builder turns vertices into
 * bulge vertices and skips any whose bulge is NaN. It then closes the loop by appending a copy of
 * its first vertex, so at least one vertex must survive. Elevation is dropped, because the loop
 * stores only X and Y.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.Enums;
using System;

namespace TELBEZO.C3D.Shared
{
    public class MPolygonUtility
    {
        /// <summary>
        /// When atZeroElevation is true, every vertex is flattened to Z = 0 before the duplicate
        /// check below. Points that differ only in elevation then count as equal. With the flag
        /// false they stay distinct.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MPolygon CreateMPolygon(Polyline polyline, bool atZeroElevation = true)
        {
            Authenticator.Authenticate();
            Point3dCollection point3DCollection = new Point3dCollection();

            for (int i = 0; i < polyline.NumberOfVertices; i++)
            {
                Point3d point3d = polyline.GetPoint3dAt(i);
                double elevation = point3d.Z;
                if (atZeroElevation) { elevation = 0.0; }
                point3DCollection.Add(new Point3d(point3d.X, point3d.Y, elevation));
            }

            MPolygonLoop mPolygonLoop = new MPolygonLoop();

            for (int i = 0; i < point3DCollection.Count; i++)
            {
                double bulge = polyline.GetBulgeAt(i);

                if (!double.IsNaN(bulge))
                {
                    ///handles geometries where polyline has bulge on the first segment and last segment shares similar points
                    if (i != 0)
                    {
                        Point3d current = point3DCollection[i - 1];
                        Point3d next = point3DCollection[i];

                        // When vertex i equals vertex i-1 within the global tolerance, the
                        // previously added loop vertex is removed first. The repeated point then
                        // appears once and carries the later vertex's bulge. For example, vertices
                        // A, A, B give the loop A(bulge of index 1), B.
                        if (current.IsEqualTo(next, Tolerance.Global))
                        {
                            int lastIndex = mPolygonLoop.Count - 1;
                            mPolygonLoop.RemoveAt(lastIndex);
                        }
                    }

                    mPolygonLoop.Add(new BulgeVertex(new Point2d(point3DCollection[i].X, point3DCollection[i].Y), bulge));
                }
            }

            // Repeats the first vertex to close the loop. This throws when no vertex was added.
            mPolygonLoop.Add(mPolygonLoop[0]);

            MPolygon mPolygon = new MPolygon();
            mPolygon.AppendMPolygonLoop(mPolygonLoop, false, 0.0);
            return mPolygon;
        }

        /// <summary>
        /// Each bulge is read from a clone of the feature line. The point at index i is located in
        /// the clone's point list by IndexOf, so repeated coordinates resolve to their first
        /// position. A point that is not found, or any exception, gives NaN, and that vertex is
        /// left out of the loop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MPolygon CreateMPolygon(Autodesk.Civil.DatabaseServices.FeatureLine featureLine)
        {
            Authenticator.Authenticate();
            Point3dCollection point3DCollection = featureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.AllPoints);

            var cloneFeatureLine = featureLine.Clone() as Autodesk.Civil.DatabaseServices.FeatureLine;
            var cloneFLinePoint3DCollection = cloneFeatureLine.GetPoints(Autodesk.Civil.FeatureLinePointType.AllPoints);

            MPolygonLoop mPolygonLoop = new MPolygonLoop();

            double GetBulge(int index)
            {
                try
                {
                    Point3d point = point3DCollection[index];
                    int bulgeIndex = cloneFLinePoint3DCollection.IndexOf(point);

                    if (bulgeIndex != -1)
                    {
                        double bulge = cloneFeatureLine.GetBulge(bulgeIndex);
                        return bulge;
                    }
                }
                catch 
                {
                    return double.NaN;
                }
                return double.NaN;
            }

            for (int i = 0; i < point3DCollection.Count; i++)
            {
                double bulge = GetBulge(i);

                // The last point takes the bulge found for point 0 instead of its own. With points
                // P0..P3, P3 gets P0's bulge.
                if (i == point3DCollection.Count - 1)
                {
                    bulge = GetBulge(0);
                }

                if (!double.IsNaN(bulge))
                {
                    mPolygonLoop.Add(new BulgeVertex(new Point2d(point3DCollection[i].X, point3DCollection[i].Y), bulge));
                }
            }

            mPolygonLoop.Add(mPolygonLoop[0]);

            MPolygon mPolygon = new MPolygon();
            mPolygon.AppendMPolygonLoop(mPolygonLoop, false, 0.0);
            return mPolygon;
        }

        /// <summary>
        /// Reads bulges straight from the survey figure by point index, with no lookup and no
        /// exception handling, so a failing GetBulge propagates. As in the feature line overload,
        /// the last point uses index 0's bulge. Unlike the other overloads, it passes true as the
        /// second argument of AppendMPolygonLoop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MPolygon CreateMPolygon(Autodesk.Civil.DatabaseServices.SurveyFigure surveyFigure)
        {
            Point3dCollection point3DCollection = surveyFigure.GetPoints(Autodesk.Civil.FeatureLinePointType.AllPoints);
            MPolygonLoop mPolygonLoop = new MPolygonLoop();

            for (int i = 0; i < point3DCollection.Count; i++)
            {
                double bulge = 0.0;

                if (i == point3DCollection.Count - 1)
                {
                    bulge = surveyFigure.GetBulge(0);
                }
                else
                {
                    bulge = surveyFigure.GetBulge(i);
                }

                if (!double.IsNaN(bulge))
                {
                    mPolygonLoop.Add(new BulgeVertex(new Point2d(point3DCollection[i].X, point3DCollection[i].Y), bulge));
                }
            }

            mPolygonLoop.Add(mPolygonLoop[0]);

            MPolygon mPolygon = new MPolygon();
            mPolygon.AppendMPolygonLoop(mPolygonLoop, true, 0.0);
            return mPolygon;
        }

        /// <summary>
        /// With no tolerance given, Tolerance.Global.EqualPoint is used for both tests.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointContainment IsPointInsideMPolygon(MPolygon mPolygon, Point3d point, double? tolerance = null)
        {
            Authenticator.Authenticate();
            PointContainment containment = PointContainment.Outside;

            if (!tolerance.HasValue) { tolerance = Tolerance.Global.EqualPoint; }

            // The API returns the loops that contain the point. Only a count of exactly one counts
            // as inside, and zero or several give Outside. For loops built by this class the count
            // is 0 or 1.
            if (mPolygon.IsPointInsideMPolygon(point, tolerance.Value).Count == 1)
            {
                containment = PointContainment.Inside;

                // OnBoundary is checked only on loop 0, and only after the point was already
                // reported inside. A boundary point that the first test does not report stays
                // Outside.
                if (mPolygon.IsPointOnLoopBoundary(point, 0, tolerance.Value))
                {
                    containment = PointContainment.OnBoundary;
                }
            }
            return containment;
        }
    }
}
