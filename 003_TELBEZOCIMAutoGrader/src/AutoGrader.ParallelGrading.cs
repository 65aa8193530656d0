/*
 * Grades a family of feature lines. For each parent line it runs every child step in list order,
 * and a step can work from the parent or from the lines an earlier step made. Lines made by a step
 * are found by comparing model space against the shared FeaturelinesToSurface list, which grows as
 * each result is handled. Results are linked to the family, given a grading, and may be queued for
 * a surface. That surface is only changed after the single transaction commits, and its boundary
 * is rebuilt when needed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Windows;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using TELBEZO.CIM.AutoGrader.Enums;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.DataShortcuts;
using TELBEZO.AutoCAD.Shared.Loading;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.IO.Shared;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.CIM.Data.Definitions;
using TELBEZO.Analytics.Shared.UsageTracking;
using TELBEZO.Wpf.Shared;
using TELBEZO.Analytics.Shared.Enums;

namespace TELBEZO.CIM.AutoGrader {
    internal partial class AutoGrader : ProgressReporter {
        /// <summary>
        /// Runs every child step against each parent line in one transaction, then adds the chosen
        /// lines to the surface and builds its boundary after the commit. OSMODE is set for the
        /// run and restored at the end, so an exception before the last line leaves the changed
        /// value in place.
        /// </summary>
        public static void RunGrading(GradingFamilyWrapper gradingFamilyObject, SurfaceManagementSettingsWrapper surfaceManagementSettings) {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var editor = doc.Editor;
            
            CivilDocument civilDoc = CivilApplication.ActiveDocument;

            // Collects the ids to add to the selected surface; it is only used after the commit.
            ObjectIdCollection surfaceFeatureIds = new ObjectIdCollection();

            // Keeps the current OSMODE value in targetDoc so it can be put back at the end.
            object targetDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 16512);

            // One args object is built here and reused for every progress report in the run.
            ProgressEventArgs progress = new ProgressEventArgs(true, false);

            // All parents and children run in this one transaction, so an exception before the
            // commit leaves none of the edits in the drawing.
            using (Transaction tr = doc.TransactionManager.StartTransaction()) {
                using (BlockTable blockTable = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                using (BlockTableRecord blockTableRecord = tr.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord) {
                    RaiseProgressEvent(progress, Words.ProgressUpdating, Words.ProgressUpdateDescription, 0);

                    List<ObjectId> tinSurfaceFeatureIds = new List<ObjectId>();
                    // Turns each stored parent handle into an ObjectId in the current database.
                    foreach (Handle surfaceFeatureHandle in gradingFamilyObject.ParentFeatureLines) {
                        ObjectId surfaceFeatureId = db.GetObjectId(false, surfaceFeatureHandle, 0);
                        tinSurfaceFeatureIds.Add(surfaceFeatureId);
                    }

                    bool keepParentLinesWhenDone = false;
                    if (gradingFamilyObject.SelectedStationingOption == StationingOptionEnum.KeepParentLines) {
                        keepParentLinesWhenDone = true;
                    }

                    // The list is replaced with every feature line now in model space. This gives
                    // the baseline that later scans compare against to find lines a child step has
                    // just made.
                    FeaturelinesToSurface.Clear();

                    FeaturelinesToSurface = blockTableRecord.Cast<ObjectId>().Where(n => n.ObjectClass.DxfName == "AECC_FEATURE_LINE").ToList();
                    // Each parent runs each child once, so 2 parents and 3 children give 6 runs.
                    int numberOfRuns = gradingFamilyObject.ParentFeatureLines.Count * gradingFamilyObject.ChildFeatureLines.Count;
                    int currentRun = 1;

                    foreach (ObjectId feature in tinSurfaceFeatureIds) {
                        // Called for each parent before any child step runs on it.
                        FeatureLineAddedToDatabase(tr, doc, db, gradingFamilyObject, feature);
                        // Maps a key to the lines that child steps anchored on that key start
                        // from. The key "Placeholder" holds the parent line or its copy, and each
                        // child's GradingChildName holds the lines that child made.
                        Dictionary<string, List<ObjectId>> featureLineCopies = new Dictionary<string, List<ObjectId>>();

                        if (!keepParentLinesWhenDone) {
                            // Child steps work on a copy made with the family's MinRange and
                            // MaxRange. The copy is added to the baseline so that the next scan
                            // does not take it for a step result.
                            ObjectId featureLineCopyId = ReplicateFeatureLine(feature, gradingFamilyObject.MinRange, gradingFamilyObject.MaxRange);
                            featureLineCopies.Add("Placeholder", new List<ObjectId> { featureLineCopyId });

                            FeaturelinesToSurface.Add(featureLineCopyId);

                            // It is the parent line itself, not the copy, that is queued for the
                            // surface, and only when a surface is chosen and
                            // AddParentLinesToSurface is set.
                            if (gradingFamilyObject.SelectedSurface != default(Handle) && gradingFamilyObject.AddParentLinesToSurface) {
                                surfaceFeatureIds.Add(feature);
                            }
                        } else {
                            featureLineCopies.Add("Placeholder", new List<ObjectId> { feature });
                            if (gradingFamilyObject.SelectedSurface != default(Handle) && gradingFamilyObject.AddParentLinesToSurface) {
                                surfaceFeatureIds.Add(feature);
                            }
                        }

                        // The side is read once per parent and is used to resolve Inwards and
                        // Outwards for every child.
                        bool selectedSurfaceLeft = true;
                        using (FeatureLine selectedSurface = feature.GetObject(OpenMode.ForWrite) as FeatureLine) {
                            selectedSurfaceLeft = GetBoolForSurfaceSide(selectedSurface);
                        }

                        // Children run in list order, so a child can only anchor on a child that
                        // comes before it.
                        for (int i = 0; i < gradingFamilyObject.ChildFeatureLines.Count; i++) {
                            List<ObjectId> featureLineCopyIds = new List<ObjectId>();
                            ChildFeatureLineWrapper childFeatureLine = gradingFamilyObject.ChildFeatureLines[i];
                            currentRun++;

                            // Finds the list stored under this child's Anchor. If no key matches,
                            // featureLineCopyIds stays empty and the child does nothing for this
                            // parent.
                            for (int j = 0; j < featureLineCopies.Count; j++) {
                                if (featureLineCopies.Keys.ElementAt(j) == childFeatureLine.Anchor) {
                                    featureLineCopyIds = featureLineCopies.Values.ElementAt(j);
                                }
                            }

                            // Right is the fallback. Inwards gives Right when the surface side is
                            // left and Left otherwise. Outwards gives the reverse, and Left gives
                            // Left. For example, with selectedSurfaceLeft true, Inwards gives
                            // Right and Outwards gives Left.
                            ChildSideSelectionEnum chosenSide = ChildSideSelectionEnum.Right;

                            if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Inwards) {
                                if (!selectedSurfaceLeft) {
                                    chosenSide = ChildSideSelectionEnum.Left;
                                }
                            } else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Outwards) {
                                if (selectedSurfaceLeft) {
                                    chosenSide = ChildSideSelectionEnum.Left;
                                }
                            } else if (childFeatureLine.SelectedSide == ChildSideSelectionEnum.Left) {
                                chosenSide = ChildSideSelectionEnum.Left;
                            }

                            // Runs the method chosen for the child once for each start line.
                            // SlopeToSurface and DistanceToSurface take no side, and a method with
                            // no branch here does nothing.
                            foreach(ObjectId featureLineCopyId in featureLineCopyIds) { 
                                //attempt to offset child feature line
                                if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeSurface) {
                                    OffsetUsingDistance(tr, featureLineCopyId, childFeatureLine, feature, chosenSide);
                                } else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation) {
                                    OffsetUsingDistanceCheckElevation(tr, featureLineCopyId, childFeatureLine, feature, chosenSide);
                                } else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToElevation) {
                                    OffsetUsingDistanceIncrement(tr, featureLineCopyId, childFeatureLine, feature, chosenSide);
                                } else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToSurface) {
                                    OffsetWithSlope(tr, featureLineCopyId, childFeatureLine, feature);
                                } else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.DistanceToSurface) {
                                    OffsetWithDistance(tr, featureLineCopyId, childFeatureLine, feature);
                                } else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation) {
                                    OffsetWithSlopeToRelativeElevation(tr, featureLineCopyId, childFeatureLine, feature, chosenSide);
                                } else if (childFeatureLine.SelectedMethod == MethodSelectionEnum.SlopeToElevation) {
                                    OffsetWithSlopeToElevation(tr, featureLineCopyId, childFeatureLine, feature, chosenSide);
                                }

                                // Any feature line in model space that is not yet in
                                // FeaturelinesToSurface is treated as made by the step just run.
                                // This relies on every earlier result having been added to that
                                // list.
                                List<ObjectId> featureLinesCreated = blockTableRecord.Cast<ObjectId>().ToList().Where(n => n.ObjectClass.DxfName == "AECC_FEATURE_LINE").ToList().Except(FeaturelinesToSurface).ToList();

                                if (featureLinesCreated.Count > 0) {
                                    foreach (ObjectId newFeatureLine in featureLinesCreated) {
                                        // A result that does not open as a FeatureLine throws. The
                                        // exception leaves the transaction without a commit.
                                        using (FeatureLine newFeatureLineData = newFeatureLine.GetObject(OpenMode.ForWrite) as FeatureLine) {
                                            if (newFeatureLineData != null) {
                                                using (FeatureLine childFeatureLineData = feature.GetObject(OpenMode.ForWrite) as FeatureLine) {
                                                    // Links the new line's handle to the family,
                                                    // together with the parent's handle.
                                                    GradingFamilyUpdated(gradingFamilyObject.FamilyGuid, newFeatureLineData.Handle, childFeatureLineData.Handle);

                                                    // The value is 0 when there is one parent. Otherwise
                                                    // it is the parent's 1-based position in
                                                    // ParentFeatureLines, so the second parent gives 2,
                                                    // and a handle that is not found gives IndexOf -1 +
                                                    // 1 = 0.
                                                    int indexOffset = 0;

                                                    if (gradingFamilyObject.ParentFeatureLines.Count > 1) {
                                                        indexOffset = gradingFamilyObject.ParentFeatureLines.IndexOf(childFeatureLineData.Handle) + 1;
                                                    }

                                                    CreateGrading(civilDoc, childFeatureLine, newFeatureLineData, indexOffset);

                                                    // Results go to the surface only when a surface is
                                                    // chosen and this child's AddToSurface is set.
                                                    if (gradingFamilyObject.SelectedSurface != default(Handle) && childFeatureLine.AddToSurface) {
                                                        surfaceFeatureIds.Add(newFeatureLine);
                                                    }

                                                    // Adding the result here keeps the next scan from
                                                    // finding it again.
                                                    FeaturelinesToSurface.Add(newFeatureLine);
                                                }
                                            } else {
                                                throw new ArgumentException("Feature Line is null");
                                            }
                                        }
                                    }

                                    // Results are stored under the child's name so that later
                                    // children can anchor on them. When the name is already there,
                                    // for example because this child ran on several start lines,
                                    // the new ids are appended to the list already stored.
                                    if (featureLineCopies.ContainsKey(childFeatureLine.GradingChildName)) {
                                        List<ObjectId> addTheseToPreviousIt = new List<ObjectId>();
                                        featureLineCopies.TryGetValue(childFeatureLine.GradingChildName, out addTheseToPreviousIt);

                                        foreach (ObjectId newIdToAdd in featureLinesCreated) {
                                            addTheseToPreviousIt.Add(newIdToAdd);
                                        }

                                        featureLineCopies.Remove(childFeatureLine.GradingChildName);
                                        featureLineCopies.Add(childFeatureLine.GradingChildName, addTheseToPreviousIt);
                                    } else {
                                        featureLineCopies.Add(childFeatureLine.GradingChildName, featureLinesCreated);
                                    }
                                }
                            }
                            // Integer arithmetic is used. With 6 runs, the first child gives
                            // currentRun 2, so 200 / 6 = 33, minus 10 gives 23.
                            RaiseProgressEvent(progress, Words.ProgressUpdating, Words.ProgressUpdateDescription, (currentRun * 100 / numberOfRuns) - 10);
                        }

                        //delete the created copy of the parent feature line
                        if (!keepParentLinesWhenDone) {
                            // The first entry under "Placeholder" is the copy made for this
                            // parent. It is erased only after all children have used it.
                            List<ObjectId> getFeatureLineCopies = new List<ObjectId>();
                            featureLineCopies.TryGetValue("Placeholder", out getFeatureLineCopies);
                            ObjectId featureLineCopyID = getFeatureLineCopies[0];

                            using (FeatureLine featureLineCopy = featureLineCopyID.GetObject(OpenMode.ForWrite) as FeatureLine) {
                                featureLineCopy.Erase();
                            }
                        }
                    } 
                }

                // A single commit covers every parent. The surface changes below need the new
                // lines to be committed first.
                tr.Commit();
            }

            

            // Surface work runs only when at least one line was queued and a surface is chosen.
            if (surfaceFeatureIds.Count > 0) {
                if (gradingFamilyObject.SelectedSurface != default(Handle)) {
                    // The pop-list check is made before the lines are added, and its result
                    // decides whether CreateDontUpdate builds the boundary.
                    bool onPopList = IsSurfaceInPopList(surfaceManagementSettings);
                    AddFeatureLinesToSurface(gradingFamilyObject, surfaceFeatureIds, gradingFamilyObject.SelectedSurface, surfaceManagementSettings);
                    // CreateAndUpdate always rebuilds the boundary. CreateDontUpdate rebuilds it
                    // only when the surface is not on the pop list, and any other setting leaves
                    // it alone.
                    if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate) {
                        BuildSurfaceBoundary(surfaceManagementSettings);
                    } else if (surfaceManagementSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate && !onPopList) {
                        BuildSurfaceBoundary(surfaceManagementSettings);
                    }
                }
            }

            // Stores the run time as text in the current culture's short date and long time
            // formats.
            gradingFamilyObject.LastRun = DateTime.Now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
            // Reports completion at 100 whatever the last loop value was.
            RaiseProgressEvent(progress, Words.ProgressUpdating, Words.ProgressUpdateDescription, 100);

            //manual way to redraw opened drawings for 19.0
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Utils.FlushGraphics();
            editor.Regen();

            // Restores the OSMODE value saved at the start.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", targetDoc);
        }

    }
}
