/*
 * Collects handles of model-space curves for grading by testing their properties against filter
 * settings. Feature lines (but not survey figures) are tested on layer, layer description, name,
 * style and site, while lightweight polylines, lines and arcs are tested only on layer and layer
 * description. The child-grading paths drop curves for which GetXDataFromChildLine returns true
 * for the current family. FilterSelectedChildFeatureLines keeps child curves whose endpoints touch
 * temporary feature lines rebuilt from each parent, optionally only inside a station range. Other
 * helpers prompt for a point while template objects are highlighted, and keep only the stored
 * handles that still refer to feature lines in model space.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Point2d = Autodesk.AutoCAD.Geometry.Point2d;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using System.Runtime.InteropServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.EditorInput;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {

        /// <summary>
        /// Returns one list with passing feature lines first, then lightweight polylines, then
        /// lines, then arcs, each group in model-space order. An object is added only when every
        /// ShouldInclude call returns true for its property value and the matching include and
        /// exclude settings. Each model-space id is visited once per scan, so an object is not
        /// added twice.
        /// </summary>
        public static ObservableCollection<Handle> GetFilterSelectedFeatureLinesAndNonFeatureLines(FilterSettingsWrapper filterSettings)
        {
            var selectedObjects = new ObservableCollection<Handle>();

            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;

                using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Manually iterate through entities in model space to avoid LINQ issues
                        List<ObjectId> featureLineIds = btr.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList();

                        // Process feature lines
                        List<FeatureLineObjectInfo> featureLineObjectInfos = new List<FeatureLineObjectInfo>();

                        // Each id is wrapped in a FeatureLineObjectInfo so that GetPropertyData
                        // can read its values by property display name in the filter loop below.
                        foreach (var fl in featureLineIds)
                        {
                            FeatureLineObjectInfo info = new FeatureLineObjectInfo(fl);
                            featureLineObjectInfos.Add(info);
                        }

                        // Filter with null checks
                        foreach (var featureLineInfo in featureLineObjectInfos)
                        {
                            // Get property values
                            string layer = featureLineInfo.GetPropertyData("Layer");
                            // Five values are read here, but only the layer and layer description
                            // are read for the other curve types further down.
                            string layerDescription = featureLineInfo.GetPropertyData("Layer Description");
                            string name = featureLineInfo.GetPropertyData("Name");
                            string style = featureLineInfo.GetPropertyData("Style");
                            string site = featureLineInfo.GetPropertyData("Site");

                            // Apply filters
                            if (FeatureLineObjectInfo.ShouldInclude(layer, filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                FeatureLineObjectInfo.ShouldInclude(layerDescription, filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                                FeatureLineObjectInfo.ShouldInclude(name, filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                                FeatureLineObjectInfo.ShouldInclude(style, filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                                FeatureLineObjectInfo.ShouldInclude(site, filterSettings.Site.Include, filterSettings.Site.Exclude))
                            {
                                // Handles, not ObjectIds, are returned, so callers must resolve
                                // them again with Database.GetObjectId inside their own
                                // transaction.
                                selectedObjects.Add(featureLineInfo.Handle);
                            }
                        }

                        // Process non-feature lines
                        List<ObjectId> polylineIds = btr.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();

                        // Polylines, lines and arcs share this one list, so a single filter loop
                        // below covers all three types.
                        List<NonFeatureLineObjectInfo> nonFeatureLineObjectInfos = new List<NonFeatureLineObjectInfo>();

                        foreach (var poly in polylineIds)
                        {
                            NonFeatureLineObjectInfo info = new NonFeatureLineObjectInfo(poly);
                            nonFeatureLineObjectInfos.Add(info);
                        }

                        // Also collect Line and Arc entities
                        var lineIds = btr.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Line)))).ToList();

                        // Lines come from a separate full scan of model space and are appended
                        // after the polylines.
                        foreach (var lineId in lineIds)
                        {
                            NonFeatureLineObjectInfo info = new NonFeatureLineObjectInfo(lineId);
                            nonFeatureLineObjectInfos.Add(info);
                        }

                        // Arcs get a third full scan, so they always come last in the returned
                        // list.
                        var arcIds = btr.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.AutoCAD.DatabaseServices.Arc)))).ToList();

                        foreach (var arcId in arcIds)
                        {
                            NonFeatureLineObjectInfo info = new NonFeatureLineObjectInfo(arcId);
                            nonFeatureLineObjectInfos.Add(info);
                        }

                        // Filter non-feature lines - but only check allowed properties
                        foreach (var nonFeatureLineInfo in nonFeatureLineObjectInfos)
                        {
                            // Get property values that are allowed for filtering
                            string layer = nonFeatureLineInfo.GetPropertyData("Layer");
                            // Name, style and site settings are not checked for these curves, so a
                            // non-empty name filter still lets a polyline, line or arc through if
                            // its layer values pass.
                            string layerDescription = nonFeatureLineInfo.GetPropertyData("Layer Description");

                            // Apply filters
                            if (NonFeatureLineObjectInfo.ShouldInclude(layer, filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                NonFeatureLineObjectInfo.ShouldInclude(layerDescription, filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude))
                            {
                                selectedObjects.Add(nonFeatureLineInfo.Handle);
                            }
                        }
                    }
                }
            }

            return selectedObjects;
        }

        /// <summary>
        /// Child-grading variant that looks only at lightweight polylines and filters them on layer
        /// and layer description. When gradingFamilyName is null, every passing polyline is
        /// returned and gradingFamilyGuid is not used.
        /// </summary>
        public static ObservableCollection<Handle> GetFilterSelectedPolylines(FilterSettingsWrapper filterSettings, Guid gradingFamilyGuid, string gradingFamilyName = null)
        {
            var selectedObjects = new ObservableCollection<Handle>();

            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;

                using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        // For the child grading method, only search for polylines (not feature lines)
                        List<ObjectId> polylineIds = btr.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline)))).ToList();

                        // Create objects and filter - same pattern as parent method
                        List<NonFeatureLineObjectInfo> nonFeatureLineObjectInfos = new List<NonFeatureLineObjectInfo>();

                        // Every polyline is wrapped first and filtered in a second pass, the same
                        // two-step pattern as the feature-line method above.
                        foreach (var poly in polylineIds)
                        {
                            NonFeatureLineObjectInfo info = new NonFeatureLineObjectInfo(poly);
                            nonFeatureLineObjectInfos.Add(info);
                        }

                        // Apply filters to each object
                        foreach (var nonFeatureLineInfo in nonFeatureLineObjectInfos)
                        {
                            // Get property values - empty string for null
                            string layer = nonFeatureLineInfo.GetPropertyData("Layer");
                            string layerDescription = nonFeatureLineInfo.GetPropertyData("Layer Description");

                            // Apply filters - include the object only if passes all filters
                            if (NonFeatureLineObjectInfo.ShouldInclude(layer, filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                NonFeatureLineObjectInfo.ShouldInclude(layerDescription, filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude))
                            {
                                // At this point the list holds every polyline that passed the
                                // layer filters, before any family check.
                                selectedObjects.Add(nonFeatureLineInfo.Handle);
                            }
                        }

                        // When we're in child grading context, exclude parent polylines from child results
                        // Use the same exclusion logic as feature lines
                        if (gradingFamilyName != null)
                        {
                            // Walking from the end means removing an item never shifts the indices
                            // still to be visited.
                            for (int i = selectedObjects.Count - 1; i >= 0; i--)
                            {
                                var handle = selectedObjects[i];
                                // Passing false asks for the existing id only, without creating
                                // one for a handle that is not in the database.
                                var objId = db.GetObjectId(false, handle, 0);

                                // A polyline is removed when GetXDataFromChildLine returns true
                                // for this family's name and guid.
                                if (GetXDataFromChildLine(gradingFamilyName, gradingFamilyGuid, objId, default, false))
                                {
                                    selectedObjects.Remove(handle);
                                }
                            }
                        }
                    }
                }
            }

            return selectedObjects;
        }

        // Helper method to remove feature lines created by the current family
        public static void RemoveSelectedFeatureLinesThatWereCreatedByFamily(ObservableCollection<Handle> featureLines, string gradingFamilyName, Guid gradingFamilyGuid)
        {
            // Works in place on the caller's collection and opens no transaction of its own.
            var db = Application.DocumentManager.MdiActiveDocument.Database;

            // The reverse walk keeps the remaining indices valid as matching handles are removed.
            for (int i = featureLines.Count - 1; i >= 0; i--)
            {
                var handle = featureLines[i];
                var objId = db.GetObjectId(false, handle, 0);

                // Remove if it was created by this family
                if (GetXDataFromChildLine(gradingFamilyName, gradingFamilyGuid, objId, default, false))
                {
                    featureLines.Remove(handle);
                }
            }
        }



        /// <summary>
        /// For each parent feature line, builds a temporary fence feature line through the parent's
        /// points and bulges. It then keeps each selected child curve whose start or end point,
        /// flattened to 2D, lies within IntersectionFuzzFactor of a fence. With Full stationing any
        /// touch counts; otherwise the fence station at the touch point must also fall within
        /// MinRange and MaxRange. The fences are erased before returning.
        /// </summary>
        public static ObservableCollection<Handle> FilterSelectedChildFeatureLines(GradingFamilyWrapper gradingFamily)
        {
            var filteredFeatureLines = new ObservableCollection<Handle>();
            
            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;

                List<ObjectId> allFenceFLs = new List<ObjectId>();

                // Each parent handle produces exactly one fence in allFenceFLs, in the order of
                // ParentFeatureLines.
                foreach (var parentHandle in gradingFamily.ParentFeatureLines)
                {
                    var parentObjId = db.GetObjectId(false, parentHandle, 0);

                    // ObjectId.GetObject opens the parent through the top transaction, which is
                    // the one started above.
                    using (var parentFL = parentObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        Dictionary<int, double> bulges = new();

                        // AllPoints returns every vertex, so the fence follows the parent's full
                        // vertex list.
                        Point3dCollection pts = parentFL.GetPoints(FeatureLinePointType.AllPoints);

                        // Bulges are read from a clone, and the clone is disposed once the
                        // dictionary is filled.
                        using (var clone = parentFL.Clone() as FeatureLine)
                        {
                            for (int i = 0; i < pts.Count; i++)
                            {
                                // For a closed parent, or one whose start and end points coincide,
                                // the last vertex takes the bulge of segment 0. For example, five
                                // points on a closed outline give bulges b0, b1, b2, b3, b0.
                                if (parentFL.Closed || parentFL.StartPoint == parentFL.EndPoint)
                                {
                                    if (i == pts.Count - 1)
                                    {
                                        bulges.Add(i, clone.GetBulge(0));

                                        continue;
                                    }
                                }

                                // On an open parent the last vertex starts no segment, so its
                                // bulge is 0. For example, four points give b0, b1, b2, 0.
                                if (i == pts.Count - 1)
                                {
                                    bulges.Add(i, 0);
                                }
                                else
                                {
                                    bulges.Add(i, clone.GetBulge(i));
                                }
                            }
                        }

                        // Vertices are added as 2D points, so the fence is built from X and Y
                        // only.
                        Polyline fenceLine = new Polyline();

                        for (int i = 0; i < pts.Count; i++)
                        {
                            Autodesk.AutoCAD.Geometry.Point3d pt = pts[i];

                            if (parentFL.Closed || parentFL.StartPoint == parentFL.EndPoint)
                            {
                                if (i == pts.Count - 1)
                                {
                                    // Entry 0 holds the first segment's bulge, matching the value
                                    // stored for the last index in the loop above.
                                    fenceLine.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(pt.X, pt.Y), bulges.Values.ElementAt(0), 0, 0);

                                    continue;
                                }
                            }

                            if (i == pts.Count - 1)
                            {
                                fenceLine.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(pt.X, pt.Y), 0, 0, 0);
                            }
                            else
                            {
                                // ElementAt(i) reads the dictionary by position, and entries were
                                // added in index order 0 to n-1.
                                fenceLine.AddVertexAt(i, new Autodesk.AutoCAD.Geometry.Point2d(pt.X, pt.Y), bulges.Values.ElementAt(i), 0, 0);
                            }
                        }

                        using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                        {
                            using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                            {
                                // The polyline must be in the database with an ObjectId before
                                // FeatureLine.Create can build a feature line from it.
                                btr.AppendEntity(fenceLine);
                                tr.AddNewlyCreatedDBObject(fenceLine, true);

                                // An empty string is passed as the first argument, and the new
                                // feature line's id is kept for testing and later cleanup.
                                ObjectId fenceFLObjId = FeatureLine.Create("", fenceLine.ObjectId);

                                allFenceFLs.Add(fenceFLObjId);

                                // Only the helper polyline is erased here; the fence feature line
                                // created from it remains until the cleanup loop.
                                fenceLine.Erase();
                            }
                        }
                    }
                }

                // Manually selected handles come before filter-selected ones. A handle present in
                // both lists is tested twice and can be added twice.
                List<Handle> childFLHandles = new List<Handle>(gradingFamily.PerpChildFilterOptionSettings.ManuallySelectedFeatureLines.Concat(gradingFamily.PerpChildFilterOptionSettings.FilterSelectedFeatureLines));

                foreach (var featureHandle in childFLHandles)
                {
                    var featureObjId = db.GetObjectId(false, featureHandle, 0);

                    // Child curves are opened as Curve, so polylines, lines and arcs can all be
                    // tested along with feature lines.
                    using (var featureFL = featureObjId.GetObject(OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Curve)
                    {
                        Point3d ept = Point3d.Origin;
                        // Distance tolerance, in drawing units, between a child endpoint and its
                        // closest point on a fence.
                        double intersectionFuzzFactor = gradingFamily.GradeExistingSettings.IntersectionFuzzFactor;

                        foreach (var fence in allFenceFLs)
                        {
                            using (var fenceFL = fence.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                Point3d startClosestPt = Point3d.Origin, endClosestPt = Point3d.Origin;

                                try
                                {
                                    // Endpoints are flattened to Z = 0 before the lookup. Passing
                                    // false keeps the result on the fence itself rather than on
                                    // its extension.
                                    startClosestPt = fenceFL.GetClosestPointTo(new Autodesk.AutoCAD.Geometry.Point3d(featureFL.StartPoint.X, featureFL.StartPoint.Y, 0), false);
                                    endClosestPt = fenceFL.GetClosestPointTo(new Autodesk.AutoCAD.Geometry.Point3d(featureFL.EndPoint.X, featureFL.EndPoint.Y, 0), false);
                                }
                                catch
                                {
                                    // FL points aren't intersecting with the fence line
                                    break;
                                }

                                Point2d featureStartPt2d = new Point2d(featureFL.StartPoint.X, featureFL.StartPoint.Y);
                                Point2d featureEndPt2d = new Point2d(featureFL.EndPoint.X, featureFL.EndPoint.Y);
                                Point2d startClosestPt2d = new Point2d(startClosestPt.X, startClosestPt.Y);
                                Point2d endClosestPt2d = new Point2d(endClosestPt.X, endClosestPt.Y);

                                // Distances are measured in 2D, so differences in elevation
                                // between child and fence are ignored.
                                double lineOneLength = startClosestPt2d.GetDistanceTo(featureStartPt2d);
                                double lineTwoLength = endClosestPt2d.GetDistanceTo(featureEndPt2d);

                                // With a fuzz of 0.1, a start point 0.05 from the fence matches
                                // even if the end point is 20 away.
                                if (lineOneLength <= intersectionFuzzFactor || lineTwoLength <= intersectionFuzzFactor)
                                {
                                    // Full stationing adds the child on its first touching fence
                                    // without checking its station.
                                    if (gradingFamily.SelectedStationingOption == Enums.StationingSelectionEnum.Full)
                                    {
                                        filteredFeatureLines.Add(featureHandle);

                                        // Point distances are fuzz factor close to the fence line
                                        break;
                                    }
                                    else
                                    {
                                        // The range is inclusive at both ends. With MinRange 10
                                        // and MaxRange 50, a station of 32.5 passes and 50.01 does
                                        // not.
                                        double minimum = gradingFamily.MinRange;
                                        double maximum = gradingFamily.MaxRange;

                                        // The start point is tried first, so when both ends touch,
                                        // only the start station decides.
                                        if (lineOneLength <= intersectionFuzzFactor)
                                        {
                                            ept = startClosestPt;
                                            // The station is the distance along the fence from its
                                            // start to the touch point.
                                            double featureLineStation = fenceFL.GetDistAtPoint(ept);

                                            if (featureLineStation >= minimum && featureLineStation <= maximum)
                                            {
                                                filteredFeatureLines.Add(featureHandle);
                                            }
                                        }
                                        else
                                        {
                                            // This branch runs only when the end point is within
                                            // the fuzz distance and the start point is not.
                                            ept = endClosestPt;
                                            double featureLineStation = fenceFL.GetDistAtPoint(ept);

                                            if (featureLineStation >= minimum && featureLineStation <= maximum)
                                            {
                                                filteredFeatureLines.Add(featureHandle);
                                            }
                                        }

                                        // Point distances are fuzz factor close to the fence line
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Cleanup fence lines
                for (int i = allFenceFLs.Count - 1; i >= 0; i--)
                {
                    // Every fence created above is erased here, whether or not any child touched
                    // it.
                    var fenceObjId = allFenceFLs[i];

                    using (var fl = fenceObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        fl.Erase();
                    }
                }
            }

            return filteredFeatureLines;
        }
        /// <summary>
        /// Highlights the template objects, asks the user for a point and then removes the
        /// highlight. If the prompt does not end with OK, Point3d.Origin is returned.
        /// </summary>
        public static Point3d GetUserSelectedPoint3d(ObservableCollection<Handle> templateObjectHandles)
        {
            Point3d userSelectedPt = Point3d.Origin;

            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;

                List<ObjectId> objIds = new List<ObjectId>();

                foreach (var tmptHandle in templateObjectHandles)
                {
                    // Each handle is resolved once, and the same ids are reused for both the
                    // highlight and the unhighlight passes.
                    var objId = db.GetObjectId(false, tmptHandle, 0);
                    objIds.Add(objId);
                }

                foreach (var id in objIds)
                {
                    // Objects that are not Autodesk.Aec.DatabaseServices.Entity cast to null and
                    // are skipped, so they are never highlighted.
                    using (Autodesk.Aec.DatabaseServices.Entity ent = tr.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (ent != null)
                        {
                            ent.Highlight();
                        }
                    }
                }

                // The prompt runs while the transaction is still open, so the highlight stays
                // visible during the pick.
                PromptPointResult getPointRes = ed.GetPoint("Select point");

                if (getPointRes.Status == PromptStatus.OK)
                {
                    userSelectedPt = getPointRes.Value;
                }

                foreach (var id in objIds)
                {
                    // The same cast and null check are used here, so only the objects highlighted
                    // above are unhighlighted.
                    using (Autodesk.Aec.DatabaseServices.Entity ent = tr.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                    {
                        if (ent != null)
                        {
                            ent.Unhighlight();
                        }
                    }
                }

                // The commit follows the unhighlight pass, after the user has picked or cancelled.
                tr.Commit();
            }

            return userSelectedPt;
        }

        /// <summary>
        /// Returns the given handles that refer to live feature lines in model space, keeping the
        /// input order and any duplicates. Handles of survey figures, erased feature lines and
        /// feature lines with zero 2D length are dropped.
        /// </summary>
        public static ObservableCollection<Handle> CheckCurrentDrawingForFeatureLines(ObservableCollection<Handle> featureLineHandles)
        {
            var featureLinesInCurrentDrawing = new ObservableCollection<Handle>();

            using (var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var db = Application.DocumentManager.MdiActiveDocument.Database;

                using (var bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Manually iterate through entities in model space to avoid LINQ issues
                        var allFeatureLineObjIds = btr.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))) && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name)
                            .ToList();

                        // Holds the handles of the feature lines that count as valid, so the input
                        // list can be checked against them afterwards.
                        List<Handle> allFLHandles = new List<Handle>();

                        foreach (var featureLineObjId in allFeatureLineObjIds)
                        {
                            using (var fl = featureLineObjId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                if (fl != null)
                                {
                                    // A feature line of zero 2D length, such as one whose points
                                    // all share the same X and Y, is treated as absent.
                                    if (fl.Length2D != 0 && !fl.IsErased)
                                    {
                                        allFLHandles.Add(fl.Handle);
                                    }
                                }
                            }
                        }

                        foreach (var flHandle in featureLineHandles)
                        {
                            // List.Contains is a linear search, so the cost grows with the number
                            // of input handles times the number of feature lines in model space.
                            if (allFLHandles.Contains(flHandle))
                            {
                                featureLinesInCurrentDrawing.Add(flHandle);
                            }
                        }
                    }
                }
            }

            return featureLinesInCurrentDrawing;
        }

       }
}
