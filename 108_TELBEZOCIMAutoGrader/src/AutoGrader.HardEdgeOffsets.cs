/*
 * Builds new feature lines from an existing one, either by cutting out the stretch between two
 * distances along it or by offsetting it sideways. The three offset methods run inside the
 * caller's transaction and share one sequence. Each reads the source line's points and arc bulges,
 * rebuilds its plan shape as a lightweight polyline in model space, turns that into a temporary
 * feature line and copies the source elevations onto it. It then runs an offset command through
 * the editor using values from a ChildFeatureLineWrapper. The last variant also finds the line the
 * command added, sets it to one elevation and copies the source's layer and style. The trimming
 * method opens and commits its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.Util;
using TELBEZO.Util.Common;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// This utility automatically adjusts a child featuline to be match
    /// its parent at the desired grade (or elevation offset). Available
    /// options for the child featureline are as follows:
    /// 
    /// Hard edge vs Not Hard Edge
    /// Distance from parent vs zero offset
    /// Grade vs Elevation
    /// </summary>
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Cuts the part of a feature line's base curve between from_distance and to_distance into
        /// a new feature line and returns its id. It works in its own transaction and commits it.
        /// The result is ObjectId.Null when the first split returns no pieces.
        /// </summary>
        private static ObjectId processtraversecurb(ObjectId objectId, double from_distance, double to_distance)
        {
            Database db = objectId.Database;
            Editor curEd = AcAp.DocumentManager.MdiActiveDocument.Editor;
            // Stays Null unless a piece survives both splits and is converted, so callers can test
            // it for that.
            ObjectId newId = ObjectId.Null;
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        using (FeatureLine fl = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            // All splitting is done on the feature line's base curve. The pieces
                            // GetSplitCurves returns are new objects outside the database, not
                            // parts of the feature line.
                            var curve = fl.BaseCurve;

                            Point3d fp, lp;
                            Point3dCollection pts1 = new Point3dCollection();
                            Point3dCollection pts2 = new Point3dCollection();

                            // Splitting at the exact start would leave no leading piece to throw
                            // away. Moving 0.01 along keeps the split point inside the curve, so
                            // frPl[1] below is the part after the cut.
                            if (from_distance == 0.0)
                                fp = curve.GetPointAtDist(0.01);
                            else
                                fp = curve.GetPointAtParameter(curve.GetParameterAtDistance(from_distance));
                            // A to_distance equal to the full 2D length uses the end point itself.
                            // Splitting there can leave a single piece, which the toPl.Count > 1
                            // checks below allow for.
                            if (to_distance == fl.Length2D)
                                lp = curve.EndPoint;
                            else
                                lp = curve.GetPointAtParameter(curve.GetParameterAtDistance(to_distance));

                            // pts1 holds the start cut and pts2 the end cut. Each split gets its
                            // own collection so every GetSplitCurves call cuts at exactly one
                            // point.
                            pts1 = new Point3dCollection();
                            pts2 = new Point3dCollection();
                            pts1.Add(fp);
                            pts2.Add(lp);

                            // Split polyline 2 ways
                            using (DBObjectList<Curve> frPl = (DBObjectList<Curve>)curve.GetSplitCurves(pts1))
                            {
                                // Override SA to get 3d and 2d polylines, lightweight don't work
                                if (frPl != null && frPl.Count > 0)
                                {
                                    // Determine first half
                                    Entity clone = frPl[1];
                                    // The kept piece is either a lightweight Polyline or, when
                                    // that cast gives null, a Polyline3d. The branches below do
                                    // the second cut with the matching type.
                                    Polyline clonePl = clone as Polyline;

                                    // Remove first half
                                    Curve firstHalf = frPl[0];
                                    // The leading piece was never added to the database, so it is
                                    // disposed here once it leaves the list.
                                    frPl.Remove(firstHalf);
                                    firstHalf.Dispose();

                                    // Determine if we're splitting a 2d or 3d polyline
                                    if (clonePl == null)
                                    {

                                        (clone as Polyline3d).Closed = false;
                                        // Opening the piece before the second split means the cut
                                        // at lp yields a leading part to keep and a trailing part
                                        // to drop.
                                        using (DBObjectList<Curve> toPl = (DBObjectList<Curve>)(clone as Polyline3d).GetSplitCurves(pts2))
                                        {
                                            // Remove last half
                                            if (toPl.Count > 1)
                                            {
                                                // When the second split returned more than one
                                                // piece, the piece after lp is dropped, so toPl[0]
                                                // runs from fp to lp.
                                                Curve lastHalf = toPl[1];
                                                toPl.Remove(lastHalf);
                                                lastHalf.Dispose();
                                            }

                                            // Convert remaining polyline to feature line
                                            Entity firstClone = toPl[0];
                                            // FeatureLine.Create takes the id of an entity that is
                                            // already in the database, so the piece is appended to
                                            // model space and registered with the transaction
                                            // first.
                                            ObjectId plId1 = btr.AppendEntity(firstClone);
                                            trans.AddNewlyCreatedDBObject(firstClone, true);
                                            // The empty string is passed as the new feature line's
                                            // name.
                                            newId = FeatureLine.Create("", plId1);
                                            // The polyline is only a template for the feature
                                            // line, so it is erased after conversion. Only the new
                                            // feature line stays when the transaction commits.
                                            firstClone.Erase();
                                        }
                                    }
                                    else
                                    {
                                        // Repeat for 2D polylines
                                        clonePl.Closed = false;
                                        // Same second cut and conversion as the 3D branch, done on
                                        // the lightweight polyline.
                                        using (DBObjectList<Curve> toPl = (DBObjectList<Curve>)clonePl.GetSplitCurves(pts2))
                                        {
                                            // Remove last half
                                            if (toPl.Count > 1)
                                            {
                                                Curve lastHalf = toPl[1];
                                                toPl.Remove(lastHalf);
                                                lastHalf.Dispose();
                                            }

                                            // Convert remaining polyline to feature line
                                            Entity firstClone = toPl[0];
                                            ObjectId plId1 = btr.AppendEntity(firstClone);
                                            trans.AddNewlyCreatedDBObject(firstClone, true);
                                            newId = FeatureLine.Create("", plId1);
                                            firstClone.Erase();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Committing here keeps the new feature line and the erase of its template
                // polyline; without it the transaction would be aborted when disposed.
                trans.Commit();
            }
            return newId;
        }

        /// <summary>
        /// Offsets a copy of the feature line sideways by wrap.Distance, with an elevation change
        /// worked out from wrap.Slope. The new entities are added through the caller's transaction
        /// tr, which this method does not commit.
        /// </summary>
        private static void CreateSplittableHardEditGrade(Transaction tr, ObjectId objectId, ChildFeatureLineWrapper wrap)
        {
            Document doc = AcAp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = AcAp.DocumentManager.MdiActiveDocument.Editor;

            using (FeatureLine fl = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        // Each point's X and Y set the plan shape of the copy. The same index is
                        // reused later to copy elevations back.
                        Point3dCollection elevpts = fl.GetPoints(FeatureLinePointType.AllPoints);

                        // Create dictionary for bulges
                        Dictionary<int, double> pointsBulge = new Dictionary<int, double>();

                        // Create a clone polyline with original bulges
                        using (Transaction newTrans = doc.TransactionManager.StartTransaction())
                        {
                            // The clone is only read for bulges. newTrans is disposed without
                            // Commit, so it is aborted, and the clone is never added to the
                            // database.
                            FeatureLine flClone = fl.Clone() as FeatureLine;
                            Point3dCollection bulg = flClone.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < bulg.Count; i++)
                            {
                                // On a closed line, or one whose ends coincide, the last entry
                                // reuses the first segment's bulge. Example: 4 points on a closed
                                // line store bulges 0, 1, 2 and then bulge 0 again at key 3.
                                if (fl.Closed == true || fl.StartPoint == fl.EndPoint)
                                {
                                    if (i == (bulg.Count - 1))
                                    {
                                        pointsBulge.Add(i, flClone.GetBulge(0));
                                        continue;
                                    }
                                }
                                // On an open line the last point starts no segment, so its bulge
                                // is 0. Example: 3 points store GetBulge(0), GetBulge(1) and 0.
                                if (i == (bulg.Count - 1))
                                {
                                    pointsBulge.Add(i, 0.0);
                                    continue;
                                }
                                pointsBulge.Add(i, flClone.GetBulge(i));
                            }
                        }

                        // Create a copy
                        Polyline pl = new Polyline();
                        // ElementAt(i) takes the dictionary values in enumeration order. The loop
                        // depends on them coming out in the order keys 0..n-1 were added, so value
                        // i is the bulge for vertex i.
                        for (int i = 0; i < elevpts.Count; i++)
                        {
                            var pt = elevpts[i];
                            if (fl.Closed == true || fl.StartPoint == fl.EndPoint)
                            {
                                if (i == (elevpts.Count - 1))
                                {
                                    // For closed or coincident-end lines the last vertex gets the
                                    // first vertex's bulge, matching the dictionary's last entry.
                                    pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), pointsBulge.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == (elevpts.Count - 1))
                            {
                                pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                continue;
                            }
                            pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), pointsBulge.Values.ElementAt(i), 0, 0);
                        }
                        // The polyline must be in model space and registered with tr before
                        // FeatureLine.Create can take its ObjectId.
                        btr.AppendEntity(pl);
                        tr.AddNewlyCreatedDBObject(pl, true);
                        // The polyline is only 2D, so the new feature line starts flat. The loops
                        // below put the source elevations on it.
                        ObjectId plId = FeatureLine.Create("", pl.ObjectId);
                        pl.Erase();

                        // Create a flat copy to offset
                        using (FeatureLine newFlat = plId.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            // The point collection returned here is discarded.
                            newFlat.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection suppts = fl.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < suppts.Count; i++)
                            {
                                var fp = suppts[i];

                                // Elevations are copied index by index from the source line. On
                                // closed or coincident-end lines the last index is left as
                                // created.
                                if (!((fl.Closed == true || fl.StartPoint == fl.EndPoint) && i == (suppts.Count - 1)))
                                    newFlat.SetPointElevation(i, fp.Z);
                            }

                            // Do the same for support points
                            Point3dCollection supptscomp = fl.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < supptscomp.Count; i++)
                            {
                                var fp = supptscomp[i];
                                // Each PI point of the source, with its Z, is also inserted as an
                                // elevation point on the copy. The previous loop only set existing
                                // vertices by index.
                                newFlat.InsertElevationPoint(fp);
                            }

                            // The point GetFeatureLineMidPoint returns for wrap.SelectedSide tells
                            // the offset command which side to offset toward.
                            Point3d midpoint = GetFeatureLineMidPoint(newFlat, wrap.SelectedSide);

                            // Set the parameters for the featureline offset options
                            double paramOne = wrap.Distance;
                            // The slope is a percentage over the offset distance. Example: Slope 2
                            // and Distance 10 give 2 / 100 * 10 = 0.2 of elevation change.
                            var paramTwo = wrap.Slope / 100.0 * paramOne;

                            // Issue the coomand for the featureline feature offset
                            ed.Command(s_Memory.SupportUtils.AppLogicUtils.C4C(3866), paramOne, newFlat.ObjectId, midpoint, paramTwo, "");
                            // The temporary copy is erased after the command has used it. The
                            // erase takes effect when the caller commits tr.
                            newFlat.Erase();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the same temporary copy as the grade variant, but passes wrap.Elevation directly
        /// as the elevation change. Here both the side point and the offset command use the source
        /// line fl, not the copy.
        /// </summary>
        private static void CreateSplittableHardEditElevation(Transaction tr, ObjectId objectId, ChildFeatureLineWrapper wrap)
        {
            Document doc = AcAp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = AcAp.DocumentManager.MdiActiveDocument.Editor;

            using (FeatureLine fl = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
            {
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        Point3dCollection elevpts = fl.GetPoints(FeatureLinePointType.AllPoints);

                        // Create dictionary for bulges
                        Dictionary<int, double> pointsBulge = new Dictionary<int, double>();

                        // Create a clone polyline with original bulges
                        using (Transaction newTrans = doc.TransactionManager.StartTransaction())
                        {
                            FeatureLine flClone = fl.Clone() as FeatureLine;
                            Point3dCollection bulg = flClone.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < bulg.Count; i++)
                            {
                                if (fl.Closed == true || fl.StartPoint == fl.EndPoint)
                                {
                                    if (i == (bulg.Count - 1))
                                    {
                                        pointsBulge.Add(i, flClone.GetBulge(0));
                                        continue;
                                    }
                                }
                                if (i == (bulg.Count - 1))
                                {
                                    pointsBulge.Add(i, 0.0);
                                    continue;
                                }
                                pointsBulge.Add(i, flClone.GetBulge(i));
                            }
                        }

                        // Create a copy
                        Polyline pl = new Polyline();
                        for (int i = 0; i < elevpts.Count; i++)
                        {
                            var pt = elevpts[i];
                            if (fl.Closed == true || fl.StartPoint == fl.EndPoint)
                            {
                                if (i == (elevpts.Count - 1))
                                {
                                    pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), pointsBulge.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == (elevpts.Count - 1))
                            {
                                pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                continue;
                            }
                            pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), pointsBulge.Values.ElementAt(i), 0, 0);
                        }
                        btr.AppendEntity(pl);
                        tr.AddNewlyCreatedDBObject(pl, true);
                        ObjectId plId = FeatureLine.Create("", pl.ObjectId);
                        pl.Erase();

                        // Create a flat copy to offset
                        using (FeatureLine newFlat = plId.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            newFlat.GetPoints(FeatureLinePointType.AllPoints);
                            Point3dCollection suppts = fl.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < suppts.Count; i++)
                            {
                                var fp = suppts[i];

                                if (!((fl.Closed == true || fl.StartPoint == fl.EndPoint) && i == (suppts.Count - 1)))
                                    newFlat.SetPointElevation(i, fp.Z);
                            }

                            // Do the same for support points
                            Point3dCollection supptscomp = fl.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < supptscomp.Count; i++)
                            {
                                var fp = supptscomp[i];
                                newFlat.InsertElevationPoint(fp);
                            }

                            // The side point is taken from the source line, which is the line the
                            // command below offsets.
                            Point3d midpoint = GetFeatureLineMidPoint(fl, wrap.SelectedSide);

                            // Set the parameters for the featureline offset options
                            double paramOne = wrap.Distance;
                            // Unlike the grade variant, no slope conversion is done: the wrapper's
                            // Elevation value goes straight to the command.
                            var paramTwo = wrap.Elevation;

                            // Issue the coomand for the featureline feature offset
                            ed.Command(s_Memory.SupportUtils.AppLogicUtils.C4C(3866), paramOne, fl.ObjectId, midpoint, paramTwo, "");
                            // The copy is erased after the command; the command acted on fl's id,
                            // not on this copy.
                            newFlat.Erase();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Offsets the feature line by wrap.Distance with no elevation change, then finds the new
        /// feature line and sets all its points to wrap.Elevation. The result also gets the source
        /// line's layer and style. Work goes through the caller's transaction tr.
        /// </summary>
        private static void CreateSplittableZeroOffsetElevation(Transaction tr, ObjectId objectId, ChildFeatureLineWrapper wrap)
        {

            Document doc = AcAp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = AcAp.DocumentManager.MdiActiveDocument.Editor;

            // Create using (..) two BlockTables
            using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                // Write block
                using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                {
                    // childl is the source line for both the temporary copy and the offset
                    // command.
                    using (FeatureLine childl = objectId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        // Get an object id for featureine and store bulge values
                        Point3dCollection elevpts = childl.GetPoints(FeatureLinePointType.AllPoints);

                        // Create dictionary for bulges
                        Dictionary<int, double> pointsBulge = new Dictionary<int, double>();

                        // Create a clone polyline with original bulges
                        using (Transaction newTrans = doc.TransactionManager.StartTransaction())
                        {
                            // Same bulge capture as the other variants: the clone is read and
                            // never added, and newTrans aborts on dispose.
                            var flClone = childl.Clone() as FeatureLine;
                            Point3dCollection bulg = flClone.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < bulg.Count; i++)
                            {
                                if (childl.Closed == true || childl.StartPoint == childl.EndPoint)
                                {
                                    if (i == (bulg.Count - 1))
                                    {
                                        pointsBulge.Add(i, flClone.GetBulge(0));
                                        continue;
                                    }
                                }
                                if (i == (bulg.Count - 1))
                                {
                                    pointsBulge.Add(i, 0.0);
                                    continue;
                                }
                                pointsBulge.Add(i, flClone.GetBulge(i));
                            }
                        }

                        // Create a copy
                        Polyline pl = new Polyline();
                        for (int i = 0; i < elevpts.Count; i++)
                        {
                            var pt = elevpts[i];
                            if (childl.Closed == true || childl.StartPoint == childl.EndPoint)
                            {
                                if (i == (elevpts.Count - 1))
                                {
                                    pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), pointsBulge.Values.ElementAt(0), 0, 0);
                                    continue;
                                }
                            }
                            if (i == (elevpts.Count - 1))
                            {
                                pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), 0, 0, 0);
                                continue;
                            }
                            pl.AddVertexAt(i, new Point2d(pt.X, pt.Y), pointsBulge.Values.ElementAt(i), 0, 0);
                        }
                        btr.AppendEntity(pl);
                        tr.AddNewlyCreatedDBObject(pl, true);
                        ObjectId plId = FeatureLine.Create("", pl.ObjectId);
                        pl.Erase();

                        // Create a flat copy to offset
                        using (FeatureLine newFlat = plId.GetObject(OpenMode.ForWrite) as FeatureLine)
                        {
                            // The point collection returned here is discarded.
                            newFlat.GetPoints(FeatureLinePointType.AllPoints);
                            // Reset the elevation of primary points
                            Point3dCollection suppts = childl.GetPoints(FeatureLinePointType.AllPoints);
                            for (int i = 0; i < suppts.Count; i++)
                            {
                                var fp = suppts[i];
                                if (!((childl.Closed == true || childl.StartPoint == childl.EndPoint) && i == (suppts.Count - 1)))
                                    newFlat.SetPointElevation(i, fp.Z);
                            }

                            // Do the same for support points
                            Point3dCollection supptscomp = childl.GetPoints(FeatureLinePointType.PIPoint);
                            for (int i = 0; i < supptscomp.Count; i++)
                            {
                                var fp = supptscomp[i];
                                newFlat.InsertElevationPoint(fp);
                            }

                            // Get the midpoint from featureline
                            Point3d midpoint = GetFeatureLineMidPoint(childl, wrap.SelectedSide);

                            // Set the parameters for the featureline offset options
                            double paramOne = wrap.Distance;
                            // paramTwo is not passed to the command. It is applied afterwards as
                            // an absolute elevation on every point of the new line.
                            var paramTwo = wrap.Elevation;

                            // Issue the coomand for the featureline feature offset
                            ed.Command(s_Memory.SupportUtils.AppLogicUtils.C4C(3866), paramOne, childl.ObjectId, midpoint, 0, "");
                            // Picks the newly added line by listing model-space feature line ids
                            // and removing those from GetPreviousFeatureLineIds, then taking the
                            // last one left. If nothing is left, Last throws
                            // InvalidOperationException.
                            ObjectId newFeatureId = btr.Cast<ObjectId>().Where(id => id.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList().Except(GetPreviousFeatureLineIds()).ToList().Last();
                            using (FeatureLine newFeature = newFeatureId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // Every point gets the same height. Example: Elevation 100 puts
                                // every vertex at 100, whatever the profile of the source line.
                                for (int i = 0; i < newFeature.PointsCount; i++)
                                    newFeature.SetPointElevation(i, paramTwo);

                                // Copying layer and style makes the result display like the source
                                // line rather than with the command's defaults.
                                newFeature.Layer = childl.Layer;
                                newFeature.StyleId = childl.StyleId;
                            }


                            //Erase 
                            newFlat.Erase();
                        }
                    }
                }
            }
        }
    }
}
