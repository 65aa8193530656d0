/*
 * Computes one 3D point for a child grading line from a base point bO, a direction vector and the
 * settings in a ChildFeatureLineWrapper (Distance, Slope in percent, Elevation, a surface handle,
 * target line handles). Some methods step a distance along the vector and set Z from a slope, a
 * fixed elevation or an elevation delta. Others open a TIN surface by handle in the active
 * document's database and either read Z from it or cast a sloped ray to hit it. The offset methods
 * search target lines for the nearest plan crossing, and the intersection methods take XY from a
 * feature line at a given distance along it. Point3d.Origin comes back when a surface lookup or
 * intersection fails, so callers must treat the origin as "no point found".
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.InfoEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static TELBEZO.CIM.AutoGrader.AutoGrader;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader {
    internal partial class AutoGrader {

        #region Methods / private methods
        /// <summary>
        /// Slope is a percent, so rise is Slope/100 times Distance; for example Slope 2 and
        /// Distance 10 give a rise of 0.2. The horizontal offset equals Distance only when vec has
        /// unit length.
        /// </summary>
        private static Point3d FEATURE_LINE_SLOPE(Transaction tr,Point3d bO,Vector3d vec,ChildFeatureLineWrapper oObj){
                double dist=oObj.Distance;
                double rise=oObj.Slope/100*dist;
                vec*=dist;
                Point3d newPt=bO+vec;
                return new Point3d(newPt.X,newPt.Y,newPt.Z+rise);
            } 
        
        /// <summary>
        /// Elevation is a relative delta added to the offset point's Z; for example bO.Z 100 and
        /// Elevation -1.5 give Z 98.5.
        /// </summary>
        private static Point3d FEATURE_LINE_ELEVATION_NO_SURFACE(Transaction tr, Point3d bO, Vector3d vec,ChildFeatureLineWrapper oObj){
                double dist=oObj.Distance;
                double elv=oObj.Elevation;
                vec*=dist;
                Point3d newPt=bO+vec;
                return new Point3d(newPt.X,newPt.Y,newPt.Z+elv);
            } 
        
        /// <summary>
        /// Unlike the method above, Elevation is used as an absolute Z, and bO's own Z is dropped.
        /// </summary>
        private static Point3d FEATURE_LINE_ELEVATION_SURFACE(Transaction tr, Point3d bO, Vector3d vec, ChildFeatureLineWrapper oObj){
                double dist=oObj.Distance;
                double elv=oObj.Elevation;
                vec*=dist;
                Point3d newPt=bO+vec;
                return new Point3d(newPt.X,newPt.Y,elv);
            } 

        private static Point3d FEATURE_LINE_SURFACE(Transaction tr,Point3d bO,Vector3d vec,ChildFeatureLineWrapper oObj){
            // The surface is found from the handle string stored in SelectedSurface, so the handle
            // must belong to the active document's database.
            ObjectId surfaceId=AcApp.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,oObj.SelectedSurface,0);
            using(var surface=surfaceId.GetObject(OpenMode.ForWrite)as TinSurface){
                // Distance is not applied here: the offset point is bO plus vec as given, and the
                // surface is sampled under bO, not under the offset point. The sign of Slope is
                // discarded, because the surface position decides whether the ray goes up or down.
                Point3d offsetPt=bO.Add(vec);double surfaceElv=0;try{surfaceElv=surface.FindElevationAtXY(bO.X,bO.Y);}catch{return Point3d.Origin;}double slopeRatio=Math.Abs(oObj.Slope)/100;Point3d slopePt;
                // With a surface below bO the ray falls by slopeRatio per length of vec, otherwise
                // it rises. For example, Slope 50 with a unit vec drops 0.5 per unit, and the ray
                // is stretched 5000 times, so a hit farther than that is not found.
                if(surfaceElv<bO.Z){slopePt=new Point3d(offsetPt.X,offsetPt.Y,offsetPt.Z-slopeRatio);}else{slopePt=new Point3d(offsetPt.X,offsetPt.Y,offsetPt.Z+slopeRatio);}Vector3d rayVec=bO.GetVectorTo(slopePt);rayVec*=5000;Point3d hitPt;
                // A ray that misses the surface returns Origin, the same value as a failed
                // elevation lookup.
                try{hitPt=surface.GetIntersectionPoint(bO,rayVec);}catch{hitPt=Point3d.Origin;}return hitPt;
            }
        }
        
        private static Point3d FEATURE_LINE_OFFSET_SURFACE(Transaction tr,Point3d bO,Vector3d vec,ChildFeatureLineWrapper oObj){
            ObjectId surfaceId=AcApp.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,oObj.SelectedSurface,0);
            using(var surface=surfaceId.GetObject(OpenMode.ForWrite)as TinSurface){
                // Z comes from the surface under the offset point.
                double dist=oObj.Distance;vec*=dist;Point3d offsetPt=bO+vec;double surfaceElv=0;try{surfaceElv=surface.FindElevationAtXY(offsetPt.X,offsetPt.Y);}catch{return Point3d.Origin;}return new Point3d(offsetPt.X,offsetPt.Y,surfaceElv);
            }
        }

        /// <summary>
        /// The distance is solved so that the slope covers the Elevation delta. For example,
        /// Elevation 1 and Slope 2 give 1/0.02 = 50, and the point ends 1 unit above bO; the Abs
        /// keeps the step forward along vec for either sign.
        /// </summary>
        private static Point3d FEATURE_LINE_SLOPE_ELEVATION_DIFFERENCE(Transaction tr, Point3d bO, Vector3d vec, ChildFeatureLineWrapper oObj){
                double elv=oObj.Elevation;
                double slopeRatio=oObj.Slope/100;
                double dist=Math.Abs(elv/slopeRatio);
                vec*=dist;
                Point3d newPt=bO+vec;
                return new Point3d(newPt.X,newPt.Y,newPt.Z+elv);
            }

        /// <summary>
        /// The elevation gap from bO down (or up) to the absolute target sets the distance; for
        /// example bO.Z 102, Elevation 100 and Slope 4 give 2/0.04 = 50, and Z is set to exactly
        /// 100.
        /// </summary>
        private static Point3d FEATURE_LINE_SLOPE_TO_ELEVATION(Transaction tr, Point3d bO, Vector3d vec, ChildFeatureLineWrapper oObj){
                double elvDiff=bO.Z-oObj.Elevation;
                double slopeRatio=oObj.Slope/100;
                double dist=Math.Abs(elvDiff/slopeRatio);
                vec*=dist;
                Point3d newPt=bO+vec;
                return new Point3d(newPt.X,newPt.Y,oObj.Elevation);
            }

        /// <summary>
        /// oFLParentId is written only when some target line is crossed, so on a miss it keeps the
        /// caller's value while Origin is returned.
        /// </summary>
        private static Point3d FEATURE_LINE_OFFSET_SLOPE(Transaction tr, Point3d bO, Vector3d vec, ChildFeatureLineWrapper oObj, ref ObjectId oFLParentId) {
            var acDBObj = AcApp.DocumentManager.MdiActiveDocument.Database;
            Point3d result = Point3d.Origin;

            var distsFLs = new List<KeyValuePair<Double, ObjectId>>();
            foreach (var oHandle in oObj.TargetLines) {
                var oId = acDBObj.GetObjectId(false, oHandle, 0);
                using (var oTargetFL = oId.GetObject(OpenMode.ForWrite) as FeatureLine) {
                    // This ordering uses the 3D closest distance from bO and only sets the order
                    // in which lines are tried; the final choice at the end is made by plan
                    // distance to the crossing.
                    var closestPt = oTargetFL.GetClosestPointTo(bO, false);
                    var dist = closestPt.DistanceTo(bO);
                    // Two target lines at exactly the same distance from bO are both kept.
                    distsFLs.Add(new KeyValuePair<Double, ObjectId>(dist, oTargetFL.ObjectId));
                }
            }

            distsFLs = distsFLs.OrderBy(kvp => kvp.Key).ToList();

            var intersectionPts = new List<Tuple<double, Point3d, ObjectId>>();
            for (var i = 0; i < distsFLs.Count; i++) {
                // Each target line is opened again here and disposed in the finally block, so a
                // continue after no crossing still releases it.
                var targetFL = distsFLs.ElementAt(i).Value.GetObject(OpenMode.ForWrite) as FeatureLine;
                try {
                    #region Intersection
                    // Both curves are projected onto the same flat plane at zero elevation before
                    // intersecting, so the hit is found in plan rather than in 3D.
                    Curve crv = targetFL.BaseCurve.GetOrthoProjectedCurve(new Plane(new Point3d(bO.X, bO.Y, 0), Vector3d.ZAxis)),
                        borderCrv = new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(new[] { bO, bO + (vec * 5000) }), false).GetOrthoProjectedCurve(new Plane(new Point3d(bO.X, bO.Y, 0), Vector3d.ZAxis));
                    var pts = new Point3dCollection();
                    crv.IntersectWith(borderCrv, Intersect.OnBothOperands, pts, IntPtr.Zero, IntPtr.Zero);
                    #endregion Intersection
                    if (pts.Count <= 0) { continue; }
                    foreach (Point3d pt in pts) {
                        try {
                            // The plan crossing is taken back onto the feature line along Z, so
                            // the returned point takes the feature line's own elevation.
                            var ptGradeFL = targetFL.GetClosestPointTo(pt, Vector3d.ZAxis, false); //get point on FL above the crossing
                            // Crossings are ranked by plan distance from bO, so height differences
                            // between target lines do not affect which one wins.
                            var intPtDist = new Point2d(bO.X, bO.Y).GetDistanceTo(new Point2d(ptGradeFL.X, ptGradeFL.Y)); //compare to bO
                            intersectionPts.Add(new Tuple<double, Point3d, ObjectId>(intPtDist, ptGradeFL, targetFL.ObjectId));
                        } catch { }
                    }

                } finally {
                    targetFL?.Dispose();
                }
            }
            if (intersectionPts.Count != 0) {
                // OrderBy is stable, so crossings at equal plan distance keep the order from the
                // sorted target list, and the first one supplies both the point and the parent
                // line id.
                intersectionPts = intersectionPts.OrderBy(kvp => kvp.Item1).ToList();
                result = intersectionPts.ElementAt(0).Item2;
                oFLParentId = intersectionPts.ElementAt(0).Item3;
            }
            return result;
        }
        
        private static Point3d FEATURE_LINE_OFFSET_NO_SURFACE(Transaction tr, Point3d bO, Vector3d vec, ChildFeatureLineWrapper oObj) {
            var acDBObj = AcApp.DocumentManager.MdiActiveDocument.Database;
            Point3d result = Point3d.Origin;

            var distsFLs = new List<KeyValuePair<Double, ObjectId>>();
            foreach (var oHandle in oObj.TargetLines) {
                var oId = acDBObj.GetObjectId(false, oHandle, 0);
                // The target handles here must name Polylines, not feature lines.
                using (var oTargetFL = oId.GetObject(OpenMode.ForWrite) as Polyline) {
                    var closestPt = oTargetFL.GetClosestPointTo(bO, false);
                    var dist = closestPt.DistanceTo(bO);
                    distsFLs.Add(new KeyValuePair<Double, ObjectId>(dist, oTargetFL.ObjectId));
                }
            }
            distsFLs = distsFLs.OrderBy(kvp => kvp.Key).ToList();
            var intersectionPts = new Dictionary<Double, Point3d>();

            for (var i = 0; i < distsFLs.Count; i++) {
                var targetFL = distsFLs.ElementAt(i).Value.GetObject(OpenMode.ForWrite) as Polyline;
                try {
                    // A clone is flattened so that setting Elevation to 0 never changes the
                    // polyline in the drawing.
                    using (var clonedFL = targetFL.Clone() as Polyline) {

                        #region Intersection
                        clonedFL.Elevation = 0;
                        var zeroedPt = new Point3d(bO.X, bO.Y, 0);
                        var zeroedVec = new Vector3d(vec.X, vec.Y, 0);

                        // The ray runs 5000 times vec from bO in plan; crossings beyond that
                        // length are not found.
                        var borderCrv = new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(new[] { zeroedPt, zeroedPt + (zeroedVec * 5000) }), false);
                        var pts = new Point3dCollection();
                        clonedFL.IntersectWith(borderCrv, Intersect.OnBothOperands, pts, IntPtr.Zero, IntPtr.Zero);
                        #endregion Intersection

                        if (pts.Count <= 0) { continue; }
                        foreach (Point3d pt in pts) {
                            try {
                                // distAtPt is the plan distance from bO to the crossing; the point
                                // is then rebuilt along the original vec and lifted by the slope,
                                // for example Slope -2 at 25 gives -0.5.
                                var distAtPt = zeroedPt.DistanceTo(pt); //convert the point to distance coord
                                var ptSlope = oObj.Slope / 100 * distAtPt;

                                // The rebuilt XY lands on the crossing only when vec is a
                                // horizontal unit vector.
                                var sPt = vec * distAtPt;
                                var nPt = bO + sPt;

                                nPt = new Point3d(nPt.X, nPt.Y, nPt.Z + ptSlope);

                                // A second crossing at exactly the same distance makes
                                // Dictionary.Add throw, and the empty catch drops it, so the first
                                // one found is kept.
                                intersectionPts.Add(distAtPt, nPt);
                            } catch { }
                        }
                    }



                } finally {
                    targetFL?.Dispose();
                }
            }

            if (intersectionPts.Count != 0) {
                // The nearest crossing over all target lines wins; no parent line id is reported
                // by this variant.
                result = intersectionPts.OrderBy(kvp => kvp.Key).FirstOrDefault().Value;
            }

            return result;
        }
        
        /// <summary>
        /// XY comes from the feature line at distAlong, while Z is bO.Z plus Slope/100 times
        /// Distance, so the rise does not depend on how far flPt is from bO.
        /// </summary>
        private static Point3d FEATURE_LINE_SLOPE_INTERSECTION(Transaction tr, Point3d bO, FeatureLine fl, ChildFeatureLineWrapper oObj, double distAlong){
            double dist=oObj.Distance;
            double rise=oObj.Slope/100*dist;
            Point3d flPt=fl.GetPointAtDist(distAlong);
            return new Point3d(flPt.X,flPt.Y,bO.Z+rise);
        }

        /// <summary>
        /// Z is bO.Z plus Elevation as a delta, taken at the feature line point given by distAlong.
        /// </summary>
        private static Point3d FEATURE_LINE_Elevation_INTERSECTION(Transaction tr, Point3d bO, FeatureLine fl, ChildFeatureLineWrapper oObj, double distAlong){
            double dist=oObj.Distance;
            double elv=oObj.Elevation;
            Point3d flPt=fl.GetPointAtDist(distAlong);
            return new Point3d(flPt.X,flPt.Y,bO.Z+elv);
        }

        /// <summary>
        /// Elevation is an absolute Z placed on the feature line point at distAlong.
        /// </summary>
        private static Point3d FEATURE_LINE_SLOPE_ELEVATION_INTERSECTION(Transaction tr, Point3d bO, FeatureLine fl, ChildFeatureLineWrapper oObj, double distAlong){
            double dist=oObj.Distance;
            double elv=oObj.Elevation;
            Point3d flPt=fl.GetPointAtDist(distAlong);
            return new Point3d(flPt.X,flPt.Y,elv);
        }
        
        private static Point3d FL_SLOPE_ELV_PROFILE_SURF_AT(Transaction tr,Point3d bO,FeatureLine fl,ChildFeatureLineWrapper oObj,Vector3d vec){
            ObjectId surfaceId=AcApp.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,oObj.SelectedSurface,0);
            using(var surface=surfaceId.GetObject(OpenMode.ForWrite)as TinSurface){
                // The ray is built the same way as in FEATURE_LINE_SURFACE; the feature line is
                // used only after the surface is hit.
                Point3d offsetPt=bO.Add(vec);double surfaceElv=0;try{surfaceElv=surface.FindElevationAtXY(bO.X,bO.Y);}catch{return Point3d.Origin;}double slopeRatio=Math.Abs(oObj.Slope)/100;Point3d slopePt;
                if(surfaceElv<bO.Z){slopePt=new Point3d(offsetPt.X,offsetPt.Y,offsetPt.Z-slopeRatio);}else{slopePt=new Point3d(offsetPt.X,offsetPt.Y,offsetPt.Z+slopeRatio);}Vector3d rayVec=bO.GetVectorTo(slopePt);rayVec*=5000;Point3d hitPt;
                try{hitPt=surface.GetIntersectionPoint(bO,rayVec);}catch{hitPt=Point3d.Origin;}if(hitPt!=Point3d.Origin){
                // The 3D distance from bO to the hit is added to bO's station on fl; for example a
                // station of 30 and a hit 12.4 away give a station of 42.4. This needs bO to lie
                // on fl for GetDistAtPoint.
                double elv=hitPt.DistanceTo(bO);double dist=fl.GetDistAtPoint(bO)+elv;
                // Both values are rounded to whole units; a station at or past the end of fl keeps
                // the raw surface hit, otherwise the point moves onto fl at surface elevation.
                if(Math.Round(dist,0)<Math.Round(fl.Length2D,0)){Point3d flPt=fl.GetPointAtDist(dist);double flPtElv=0;try{flPtElv=surface.FindElevationAtXY(flPt.X,flPt.Y);}catch{return Point3d.Origin;}hitPt=new Point3d(flPt.X,flPt.Y,flPtElv);}}
                return hitPt;
            }
        }
        
        private static Point3d FL_SLOPE_ELV_PROFILE_SURF_AT_NO_MODEL(Transaction tr,Point3d bO,FeatureLine fl,ChildFeatureLineWrapper oObj,double distAlong){
            ObjectId surfaceId=AcApp.DocumentManager.MdiActiveDocument.Database.GetObjectId(false,oObj.SelectedSurface,0);
            using(var surface=surfaceId.GetObject(OpenMode.ForWrite)as TinSurface){
                // The surface elevation is taken under flPt.
                Point3d flPt=fl.GetPointAtDist(distAlong);double surfaceElv=0;try{surfaceElv=surface.FindElevationAtXY(flPt.X,flPt.Y);}catch{return Point3d.Origin;}return new Point3d(flPt.X,flPt.Y,surfaceElv);
            }
        }
        
        /// <summary>
        /// Z is bO.Z plus Elevation as a delta; no surface is read despite the method's name.
        /// </summary>
        private static Point3d FL_Elevation_PROFILE_SURF_AT_NO_MODEL(Transaction tr, Point3d bO, FeatureLine fl, ChildFeatureLineWrapper oObj, double distAlong){
            double elv=oObj.Elevation;
            Point3d flPt=fl.GetPointAtDist(distAlong);
            return new Point3d(flPt.X,flPt.Y,bO.Z+elv);
        }
        #endregion Methods / private methods
    }
}
