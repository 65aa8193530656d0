/*
 * Regrades a grading family of Civil 3D feature lines. For each parent feature line it first
 * erases the model-space feature lines that IsThisTheCorrectFeatureLine ties to the family and
 * that parent. It then walks the parent's merged, sorted stations and takes a horizontal
 * perpendicular at each one. From there it chains child locations outward, running one
 * ProcessFeatureLineMethod call per child in its own transaction, and passes each result to
 * ProcessFeatureLines. Lines produced for a family that has a selected surface are collected and
 * handed to GradeSurfaceFeatureLines, and UpdateFeatureLineProperties applies a child's style,
 * layer and site by name.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Entities;
using TELBEZO.CIM.AutoGrader.UI;
using TELBEZO.Util;
using TELBEZO.Util.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.CIM.AutoGrader.Enums;

using Autodesk.AutoCAD.EditorInput;
using System.Windows;
using Autodesk.Civil;
using ACC3 = Autodesk.AutoCAD.Colors.Color;
using ACM3 = Autodesk.AutoCAD.Geometry.Matrix3d;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        #region Grading Methods

        /// <summary>
        /// Rebuilds every child feature line of the family, one parent at a time. FILEDIA is forced
        /// to 0 for the whole run and put back near the end. Graphics are flushed and the editor
        /// regenerated before returning. Any child whose surface method fails does not stop the
        /// run; it only sets badChildSetting, which shows a single message after everything else
        /// has finished.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Regrade(GradingFamilyWrapper family, SurfaceManagementSettingsWrapper surfSettings)
        {
            Document activeDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database dbDrawing = activeDoc.Database;
            Editor alignmentEditor = activeDoc.Editor;

            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            bool badChildSetting = false;

            ObjectIdCollection tempSurfaceLines = new ObjectIdCollection();

            object dynCivilACADFilemode;

            // The current FILEDIA value is read before it is overwritten so the exact same value
            // can be restored after grading.
            dynCivilACADFilemode = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("FILEDIA");
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("FILEDIA", 0);

            ProgressEventArgs pgEventArgs = new ProgressEventArgs(true, false);

            // Model-space SurfaceProfile ids are gathered once up front. The list is passed by ref
            // into ProcessFeatureLines for every child, so that call sees, and may change, the
            // same list.
            List<ObjectId> surfaceCurves = new List<ObjectId>();

            using (Transaction blockTrans = activeDoc.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = blockTrans.GetObject(dbDrawing.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord bt = blockTrans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord)
                    {
                        surfaceCurves = bt.Cast<ObjectId>().Where((objId) => objId.ObjectClass == RXClass.GetClass(typeof(SurfaceProfile))).ToList();
                    }
                }
                blockTrans.Commit();
            }

            // The progress total counts both station lists raw, before duplicates are dropped
            // further down. For example, with 3 entered and 2 calculated stations the total is 5,
            // and the second station reports 2*100/5 = 40 with integer division. If the total is 0
            // no station loop runs, so the division is never reached.
            int stationCounter = family.StationOptionSettings.ParentLineStationObjects.Sum((psolist) => psolist.StationValues.Count)
                + family.StationOptionSettings.ParentLineStationObjects.Sum((psolist) => psolist.CalculatedStationValues.Count);
            int currentStation = 1;

            foreach (Handle parentLineHandle in family.ParentFeatureLines)
            {
                // Family members are stored as handles; each one is resolved to an ObjectId in the
                // current database before use.
                ObjectId parentLineId = dbDrawing.GetObjectId(false, parentLineHandle, 0);
                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                {
                    // The old generated lines for this parent are erased in a committed
                    // transaction before any new child is computed. This way the parent's previous
                    // output is gone before new lines are built.
                    PrepFeatureLine(tr, activeDoc, dbDrawing, family, parentLineId);
                    tr.Commit();
                }

                // The parent line itself is queued for the surface, not only the children created
                // from it.
                if (family.SelectedSurface != null && family.SelectedSurface != default(Handle))
                {
                    tempSurfaceLines.Add(parentLineId);
                }
                using (FeatureLine parentLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    // Station data is matched to the parent by feature line name, taking the first
                    // entry with that name.
                    ParentLineStationObject psoForFL = family.StationOptionSettings.ParentLineStationObjects.Where((pso) => pso.ParentName == parentLine.Name).FirstOrDefault();
                    List<double> stationValues = new List<double>();
                    foreach (double val in psoForFL.StationValues)
                    {
                        stationValues.Add(val);
                    }
                    // Entered stations are kept as they are; calculated ones are added only if not
                    // already present. For example, [10, 50] plus [50, 25] becomes [10, 50, 25],
                    // and after sorting [10, 25, 50].
                    foreach (double val in psoForFL.CalculatedStationValues)
                    {
                        if (!stationValues.Contains(val)) { stationValues.Add(val); }
                    }

                    stationValues.Sort();

                    foreach (double station in stationValues)
                    {
                        AddinHelper.Regrade_UpdateProgressBar(pgEventArgs, "AutoGrading Feature Lines...", "Overall Progress", ((currentStation * 100) / stationCounter));
                        currentStation++;
                        // Each station value is used as a distance along the parent line.
                        Point3d locationOfChildOnParent = parentLine.GetPointAtDist(station);
                        // A station landing exactly on the end point is pulled back 0.01 along the
                        // 2D length. The tangent is then taken at a point just before the end
                        // rather than at the end itself.
                        if (locationOfChildOnParent == parentLine.EndPoint)
                        {
                            locationOfChildOnParent = parentLine.GetPointAtDist(parentLine.Length2D - 0.01);
                        }
                        // The tangent is normalized and crossed with the Z axis, giving a
                        // horizontal vector to the right of the travel direction. For a tangent of
                        // (1,0,0) the result is (0,-1,0).
                        Vector3d tangentAtChildToParent = parentLine.GetFirstDerivative(locationOfChildOnParent);
                        tangentAtChildToParent = tangentAtChildToParent.GetNormal() * 1;
                        tangentAtChildToParent = tangentAtChildToParent.CrossProduct(Vector3d.ZAxis);
                        // Each child starts from the previous child's computed point, not from the
                        // parent. Children therefore step outward one after another, and a method
                        // that is not matched below leaves this point unchanged.
                        Point3d lastChildLocation = locationOfChildOnParent;
                        for (int i = 0; i < family.ChildFeatureLines.Count; i++)
                        {
                            Point3dCollection gradeableLocations = new Point3dCollection();
                            gradeableLocations.Add(lastChildLocation);
                            ChildFeatureLineWrapper child = family.ChildFeatureLines[i];
                            Vector3d childDirection = tangentAtChildToParent;
                            Point3d computedChildLocation;
                            List<ObjectId> childFeatureLineIds;
                            // Left turns the right-hand perpendicular by π about Z, which reverses
                            // it. Right keeps it as computed.
                            if (child.SelectedSide == Enums.ChildSideSelectionEnum.Left)
                            {
                                childDirection = tangentAtChildToParent.TransformBy(ACM3.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                            }
                            else if (child.SelectedSide == Enums.ChildSideSelectionEnum.Inwards || child.SelectedSide == Enums.ChildSideSelectionEnum.Outwards)
                            {

                                // Inwards and outwards depend on the parent's turning direction.
                                // Inwards reverses the vector only when the parent is not
                                // clockwise, and Outwards reverses it only when it is. On a
                                // clockwise parent, the right-hand side is therefore taken as
                                // inwards.
                                bool POOASpinning = ParentLineIsClockwise(parentLine); // Parent Line is Converted to Child spinning because OOA is measured differently
                                if (child.SelectedSide == Enums.ChildSideSelectionEnum.Inwards)
                                {
                                    if (POOASpinning == false) //Child needs to be flipped if parent line is the same rotation
                                    {
                                        childDirection = tangentAtChildToParent.TransformBy(ACM3.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                                else if (child.SelectedSide == Enums.ChildSideSelectionEnum.Outwards)
                                {

                                    if (POOASpinning == true)
                                    {
                                        childDirection = tangentAtChildToParent.TransformBy(ACM3.Rotation(Math.PI, Vector3d.ZAxis, Point3d.Origin));
                                    }
                                }
                            }

                            // Each method branch runs in its own committed transaction, and its
                            // returned point becomes the start for the next child.
                            if (child.SelectedMethod == Enums.MethodSelectionEnum.DistanceToElevation)
                            {
                                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                                {
                                    computedChildLocation = ProcessFeatureLineMethod__DistanceToElevationNumSig(tr, lastChildLocation, childDirection, child);
                                    tr.Commit();
                                }

                                gradeableLocations.Add(computedChildLocation);
                                lastChildLocation = computedChildLocation;
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                            {
                                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                                {
                                    computedChildLocation = ProcessFeatureLineMethod__DistanceToRelativeElevation(tr, lastChildLocation, childDirection, child);
                                    tr.Commit();
                                }

                                gradeableLocations.Add(computedChildLocation);
                                lastChildLocation = computedChildLocation;
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                            {
                                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                                {
                                    computedChildLocation = ProcessFeatureLineMethod__Surfaces__DistanceToSurface(tr, lastChildLocation, childDirection, child);
                                    tr.Commit();
                                }
                                // Point3d.Origin is treated as the failure result of the surface
                                // method. It marks the settings as bad and leaves the child loop
                                // for this station only, which skips ProcessFeatureLines for this
                                // and later children. The remaining stations and parents are still
                                // processed.
                                if (computedChildLocation == Point3d.Origin)
                                {
                                    badChildSetting = true;
                                    break;
                                }
                                gradeableLocations.Add(computedChildLocation);
                                lastChildLocation = computedChildLocation;
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                            {
                                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                                {
                                    computedChildLocation = ProcessFeatureLineMethod_SlopeToElevationNumSig(tr, lastChildLocation, childDirection, child);
                                    tr.Commit();
                                }

                                gradeableLocations.Add(computedChildLocation);
                                lastChildLocation = computedChildLocation;
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                            {
                                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                                {
                                    computedChildLocation = ProcessFeatureLineMethod_SlopeToRelativeElevation(tr, lastChildLocation, childDirection, child);
                                    tr.Commit();

                                }

                                gradeableLocations.Add(computedChildLocation);
                                lastChildLocation = computedChildLocation;
                            }
                            else if (child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                            {
                                using (Transaction tr = activeDoc.TransactionManager.StartTransaction())
                                {
                                    computedChildLocation = ProcessFeatureLineMethod_Surfaces__SlopeToSurface(tr, lastChildLocation, childDirection, child);
                                    tr.Commit();
                                }
                                // Same failure handling as the distance-to-surface branch: Origin
                                // marks the settings as bad and ends this station's child loop.
                                if (computedChildLocation == Point3d.Origin)
                                {
                                    badChildSetting = true;
                                    break;
                                }
                                gradeableLocations.Add(computedChildLocation);
                                lastChildLocation = computedChildLocation;
                            }

                            // The feature lines are built from the final chained location, tagged
                            // with the family GUID and the parent handle. ProcessFeatureLines runs
                            // for every child that reaches this point, even if none of the method
                            // branches above matched.
                            childFeatureLineIds = ProcessFeatureLines(child, lastChildLocation, family.FamilyGuid, parentLine.Handle, childDirection, ref surfaceCurves);
                            // HasBeenRun is only ever switched on here, and only once some child
                            // actually produced feature lines.
                            if (!family.HasBeenRun && childFeatureLineIds.Count > 0)
                            {
                                family.HasBeenRun = true;
                            }

                            // New child ids join the surface list only when the family has a
                            // selected surface, matching the check used for parent lines.
                            if (family.SelectedSurface != null && family.SelectedSurface != default(Handle))
                            {

                                foreach (ObjectId childId in childFeatureLineIds)
                                {
                                    tempSurfaceLines.Add(childId);
                                }
                            }
                        }
                    }
                }
            }

            if (tempSurfaceLines.Count > 0)
            {
                if (family.SelectedSurface != null && family.SelectedSurface != default(Handle))
                {
                    // The save-location state is captured before GradeSurfaceFeatureLines runs, so
                    // the CreateDontUpdate branch decides on the earlier value. CreateAndUpdate
                    // calls SetSurfaceSaveLocation every time. CreateDontUpdate calls it only when
                    // IsSaveLocationSet returned false beforehand.
                    bool turnItBackOff = IsSaveLocationSet(surfSettings);
                    GradeSurfaceFeatureLines(family, tempSurfaceLines, family.SelectedSurface, surfSettings);
                    if (surfSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        SetSurfaceSaveLocation(surfSettings);
                    }
                    else if (surfSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate)
                    {
                        if (turnItBackOff == false)
                        {
                            SetSurfaceSaveLocation(surfSettings);
                        }
                    }
                }
            }

            // Graphics are flushed and the editor regenerated so the erased and newly created
            // lines appear on screen once grading is done.
            activeDoc.TransactionManager.EnableGraphicsFlush(true);
            activeDoc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            alignmentEditor.Regen();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("FILEDIA", dynCivilACADFilemode);

            // The bad-settings message is shown once, after FILEDIA has been restored, however
            // many stations failed.
            if (badChildSetting == true)
            {
                MessageBox.Show(Language.ErrorMessageBadSettings);
            }
        }

        #region Regrade Subroutines
        /// <summary>
        /// Applies a child's style, layer and site settings to a feature line by matching names,
        /// inside its own transaction on the active document. fl must already be writable, because
        /// StyleId and LayerId are assigned directly. A null setting, or a name with no match,
        /// leaves that property unchanged. When several styles or sites share a name, the first one
        /// found is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateFeatureLineProperties(CivilDocument civilDoc, ChildFeatureLineWrapper child, FeatureLine fl)
        {
            using (Transaction CP4 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            { 
                if (child.Style != null)
                {
                    foreach (ObjectId styleId in civilDoc.Styles.FeatureLineStyles)
                    {
                        using (var FeatureLineStyle = CP4.GetObject(styleId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.FeatureLineStyle)
                        {
                            if (FeatureLineStyle.Name == child.Style)
                            {
                                fl.StyleId = styleId;
                                break;
                            }
                        }
                    }
                }

                if (child.Layer != null)
                {
                    // Two names wrapped in AddinHelper.DoubleHashStr are special tokens. Current
                    // uses the drawing's CLAYER. Display-Grid uses the layer from the Civil
                    // feature line object layer setting.
                    if (child.Layer == AddinHelper.DoubleHashStr + "Current" + AddinHelper.DoubleHashStr)
                    {
                        Autodesk.AutoCAD.DatabaseServices.Database dbDrawing = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                        fl.LayerId = dbDrawing.Clayer;
                    }
                    else if (child.Layer == AddinHelper.DoubleHashStr + "Display-Grid" + AddinHelper.DoubleHashStr)
                    {
                        fl.LayerId = civilDoc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(Autodesk.Civil.Settings.SettingsObjectLayerType.FeatureLine).LayerId;
                    }
                    else
                    {
                        // Any other layer name must appear in GetCOGOPointLayerNames before the
                        // layer table is searched for a record with that exact name. A name
                        // missing from that list is never applied.
                        foreach (string layer in GetCOGOPointLayerNames())
                        {
                            if (layer == child.Layer)
                            {
                                Autodesk.AutoCAD.DatabaseServices.Database dbDrawing = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                                using (var layerTable = CP4.GetObject(dbDrawing.LayerTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable)
                                {
                                    foreach (ObjectId layerId in layerTable)
                                    {
                                        using (var layerRecord = CP4.GetObject(layerId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTableRecord)
                                        {
                                            if (layerRecord.Name == layer)
                                            {
                                                fl.LayerId = layerRecord.ObjectId;
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                if(child.Site != null)
                {
                    // Language.Site_Name_None moves the line to no site, but only when it
                    // currently has a site id.
                    if(child.Site == Language.Site_Name_None)
                    {
                        if(fl.SiteId != default(ObjectId))
                        {
                            FeatureLine.MoveToNoneSite(fl.ObjectId);
                        }
                    }
                    else
                    {
                        // For a named site, the site ids are searched and the line is moved to the
                        // first site whose name matches. If no site matches, the line stays where
                        // it is.
                        ObjectIdCollection sites = civilDoc.GetSiteIds();
                        if(sites.Count > 0)
                        {
                            foreach(ObjectId siteid in sites)
                            {
                                using (var tSite = CP4.GetObject(siteid, OpenMode.ForRead) as Site)
                                {
                                    if (tSite.Name == child.Site)
                                    {
                                        FeatureLine.MoveToSite(fl.ObjectId, siteid);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                CP4.Commit();
            }
            
        }
        
        /// <summary>
        /// Erases the model-space feature lines that IsThisTheCorrectFeatureLine matches for this
        /// family, parent and parentLine flag. blockTrans is used only to read model space. The
        /// erase runs under a document lock in a separate transaction, which is committed before
        /// returning. When the family has a surface, the lines are erased while that TinSurface is
        /// open for write, and the surface is then rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrepFeatureLine(Transaction blockTrans, Document activeDoc, Autodesk.AutoCAD.DatabaseServices.Database dbDrawing, GradingFamilyWrapper family, ObjectId parentFeatureLineId, bool parentLine = false)
        {
            using (BlockTable blockTable = blockTrans.GetObject(dbDrawing.BlockTableId, OpenMode.ForRead) as BlockTable)
            {
                using (BlockTableRecord bt = blockTrans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                {
                    // Candidates are selected by runtime class, so only FeatureLine objects in
                    // model space are tested.
                    List<ObjectId> featureLinesIds = bt.Cast<ObjectId>().Where((objId) => objId.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList();
                    List<ObjectId> featureLinesToRemove = new List<ObjectId>();
                    foreach (ObjectId featureLinesId in featureLinesIds)
                    {
                        // Matching ids are first collected into a separate list. Erasing happens
                        // later, in a different transaction.
                        if (IsThisTheCorrectFeatureLine(family.FamilyName, family.FamilyGuid, featureLinesId, parentFeatureLineId, parentLine))
                        {
                            featureLinesToRemove.Add(featureLinesId);
                        }
                    }
                    using (activeDoc.LockDocument())
                    {
                        using (Transaction transPointDelete = dbDrawing.TransactionManager.StartTransaction())
                        {
                            if (family.SelectedSurface != null && family.SelectedSurface != default(Handle))
                            {
                                ObjectId surfaceId = dbDrawing.GetObjectId(false, family.SelectedSurface, 0);
                                // The surface handle is resolved and the TinSurface opened for
                                // write around the erase so it can be rebuilt right after.
                                using (TinSurface tSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                                {
                                    foreach (ObjectId flObj in featureLinesToRemove)
                                    {
                                        using (Autodesk.AutoCAD.DatabaseServices.Entity removalList = transPointDelete.GetObject(flObj, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                                        {
                                            // Objects that do not cast to Entity come back as null
                                            // and are skipped rather than erased.
                                            if (removalList != null)
                                            {
                                                removalList.Erase();
                                            }
                                        }
                                    }
                                    // Rebuild runs once, after all matched lines in this call have
                                    // been erased.
                                    tSurface.Rebuild();
                                    featureLinesToRemove.Clear();
                                }
                            }
                            else
                            {
                                // Without a selected surface the same lines are erased, but no
                                // rebuild follows.
                                foreach (ObjectId flObj in featureLinesToRemove)
                                {
                                    using (Autodesk.AutoCAD.DatabaseServices.Entity removalList = transPointDelete.GetObject(flObj, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Entity)
                                    {
                                        if (removalList != null)
                                        {
                                            removalList.Erase();
                                        }
                                    }
                                }
                            }
                            transPointDelete.Commit();
                        }
                    }

                }
            }
        }
        #endregion

        #endregion
    }
}
