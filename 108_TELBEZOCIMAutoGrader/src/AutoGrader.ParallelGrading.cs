/*
 * Grades a family of feature lines. For each parent feature line, each configured child grading is
 * run against its anchor lines. The feature lines that appear in model space are recorded as
 * family members, styled, and made available as anchors for later children. All of this runs in
 * one transaction, and new lines are found by diffing model space against a shared existing-entity
 * list, so that list must already hold every earlier feature line before each grading call. After
 * commit, the collected lines go to the selected surface, a boundary is created as the settings
 * say, graphics are flushed and a system variable set at the start is restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Util;
using TELBEZO.Util.Common;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
#pragma warning disable CS0168
#pragma warning disable CS0414
#pragma warning disable CS0219

        /// <summary>
        /// gradingFamily supplies the parent handles, the ordered children and the station range;
        /// surfaceSettings is only used in the surface and boundary step after the transaction
        /// commits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GradeFamily(GradingFamilyWrapper gradingFamily, SurfaceManagementSettingsWrapper surfaceSettings)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;

            Editor ed = doc.Editor;

            CivilDocument civilDoc = CivilApplication.ActiveDocument;


            ObjectIdCollection surfaceFeatureLines = new ObjectIdCollection();

            // The current value is kept so the variable can be put back at the very end, after
            // being set to 16512 for the duration of the grading pass.
            object oldVariableValue = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1938));

            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1938), 16512);

            ProgressEventArgs p = new ProgressEventArgs(true, false);

            // A single transaction covers every parent and child, so nothing is committed until
            // the last parent is done; if an exception escapes, the transaction is disposed
            // without Commit and its changes are not kept.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                using (BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord modelSpace = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        AddinHelper.ReportProgress(p, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1954), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2002), 0);
                        List<ObjectId> parentFeatureLineIds = new List<ObjectId>();

                        // Parent handles are resolved to ObjectIds up front; passing false asks
                        // the database not to create an id for a handle it cannot find.
                        foreach (Handle hndl in gradingFamily.ParentFeatureLines)
                        {
                            ObjectId tempobjid = db.GetObjectId(false, hndl, 0);
                            parentFeatureLineIds.Add(tempobjid);
                        }
                        // When true, the parent itself is the anchor; otherwise a copy clipped to
                        // MinRange..MaxRange is graded and erased once its children are done.
                        bool clipEachOldFeatureLine = false;
                        if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.ClipEachOldFeatureLineToNewStationRange)
                        {
                            clipEachOldFeatureLine = true;
                        }

                        // The existing list is rebuilt from every feature line now in model space,
                        // so lines present before grading are never mistaken for graded output.
                        GetExistingEntities().Clear();
                        SetExistingEntities(modelSpace.Cast<ObjectId>().Where(id => id.IsA<FeatureLine>()).ToList());

                        // Progress goes up one step per parent-child pair, e.g. 2 parents and 3
                        // children give 6 steps, and the first report is 1*100/6 = 16 percent;
                        // with no children the division is never reached.
                        int totalSteps = gradingFamily.ParentFeatureLines.Count * gradingFamily.ChildFeatureLines.Count;
                        int currentStep = 1;

                        foreach (ObjectId parentId in parentFeatureLineIds)
                        {
                            PrepareParentFeatureLine(tr, doc, db, gradingFamily, parentId, false);
                            // Maps an anchor name to its lines: one fixed key for the parent and
                            // one key per child GradingChildName; it is new for each parent, so
                            // children never anchor on another parent's output.
                            Dictionary<string, List<ObjectId>> gradedLines = new Dictionary<string, List<ObjectId>>();
                            if (!clipEachOldFeatureLine)
                            {
                                // The clipped copy is added to the existing list at once, so it is
                                // not picked up as a graded line by the diff below.
                                ObjectId clippedId = CopyFeatureLineInRange(parentId, gradingFamily.MinRange, gradingFamily.MaxRange);
                                gradedLines.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2034), new List<ObjectId> { clippedId });
                                GetExistingEntities().Add(clippedId);

                                // The original parent id, not the clipped copy, is the one queued
                                // for the surface.
                                if (gradingFamily.SelectedSurface != default(Handle))
                                {
                                    surfaceFeatureLines.Add(parentId);
                                }
                            }
                            else
                            {
                                gradedLines.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2034), new List<ObjectId> { parentId });

                                if (gradingFamily.SelectedSurface != default(Handle))
                                {
                                    surfaceFeatureLines.Add(parentId);
                                }
                            }

                            // Children run in list order, so a child can only anchor on the parent
                            // key or on a child that appears earlier in the list.
                            for (int i = 0; i < gradingFamily.ChildFeatureLines.Count; i++)
                            {
                                List<ObjectId> anchorLines = new List<ObjectId>();

                                ChildFeatureLineWrapper child = gradingFamily.ChildFeatureLines[i];

                                AddinHelper.ReportProgress(p, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1954), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2002), currentStep * 100 / totalSteps);

                                currentStep++;
                                // Finds the lines under the child's Anchor key; if no key matches,
                                // anchorLines stays empty and this child creates nothing for this
                                // parent, though its progress step is still counted.
                                for (int k = 0; k < gradedLines.Count; k++)
                                {
                                    if (System.Linq.Enumerable.ElementAt(gradedLines.Keys, k) == child.Anchor)
                                    {
                                        anchorLines = gradedLines.Values.ElementAt(k);
                                    }
                                }
                                // Each anchor line is graded on its own; a SelectedMethod matching
                                // none of the branches grades nothing.
                                foreach (ObjectId anchorId in anchorLines)
                                {
                                    if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurfaceAlongSlope)
                                    {
                                        GradeDistanceToSurfaceAlongSlope(tr, anchorId, child);
                                    }
                                    else if (child.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                    {
                                        GradeDistanceToRelativeElevation(tr, anchorId, child);
                                    }
                                    else if (child.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                    {
                                        GradeDistanceToElevation(tr, anchorId, child);
                                    }
                                    else if (child.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                    {
                                        GradeSlopeToSurface(tr, anchorId, child);
                                    }
                                    else if (child.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                    {
                                        GradeDistanceToSurface(tr, anchorId, child);
                                    }
                                    else if (child.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                    {
                                        GradeSlopeToRelativeElevation(tr, anchorId, child);
                                    }
                                    else if (child.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                    {
                                        GradeSlopeToElevation(tr, anchorId, child);
                                    }

                                    // New lines are the model-space feature lines not yet in the
                                    // existing list; each one is added to that list below, so the
                                    // next anchor's diff only sees its own output.
                                    List<ObjectId> newLines = modelSpace.Cast<ObjectId>().Where(id => id.IsA<FeatureLine>()).ToList().Except(GetExistingEntities()).ToList();
                                    if (newLines.Count > 0)
                                    {
                                        foreach (ObjectId objectId in newLines)
                                        {
                                            using (FeatureLine gradedfeatureline = objectId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                if (gradedfeatureline != null)
                                                {
                                                    using (FeatureLine fline = parentId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        // Links the graded line's handle to the parent's
                                                        // handle under the family guid, then applies the
                                                        // child's styles to it.
                                                        RecordFamilyMember(gradingFamily.FamilyGuid, gradedfeatureline.Handle, fline.Handle, false);
                                                        ApplyChildStyles(civilDoc, child, gradedfeatureline);

                                                        if (gradingFamily.SelectedSurface != default(Handle))
                                                        {
                                                            surfaceFeatureLines.Add(objectId);
                                                        }
                                                        GetExistingEntities().Add(objectId);
                                                        // Skips the throw below, which is only reached when
                                                        // the opened object is not a FeatureLine.
                                                        continue;
                                                    }
                                                }
                                                throw new System.ArgumentException(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2050));
                                            }
                                        }

                                        // When a child already has lines from an earlier anchor,
                                        // the new ones are appended, so a child with several
                                        // anchors collects all of its lines under one key.
                                        if (gradedLines.ContainsKey(child.GradingChildName))
                                        {
                                            List<ObjectId> existing = new List<ObjectId>();
                                            gradedLines.TryGetValue(child.GradingChildName, out existing);

                                            foreach (ObjectId objecIDtTest in newLines)
                                            {
                                                existing.Add(objecIDtTest);
                                            }
                                            gradedLines.Remove(child.GradingChildName);
                                            gradedLines.Add(child.GradingChildName, existing);
                                        }
                                        else
                                        {
                                            gradedLines.Add(child.GradingChildName, newLines);
                                        }
                                    }
                                }
                            }

                            // In clipped mode the parent key holds only the clipped copy, so
                            // element 0 is that copy and erasing it leaves the original parent in
                            // place.
                            if (!clipEachOldFeatureLine)
                            {
                                List<ObjectId> parentLines = new List<ObjectId>();
                                gradedLines.TryGetValue(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2034), out parentLines);
                                using (FeatureLine fline = parentLines[0].GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    fline.Erase();
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }
            // The surface is updated only after commit and only when feature lines were collected
            // for a selected surface.
            if (surfaceFeatureLines.Count > 0)
            {
                if (gradingFamily.SelectedSurface != default(Handle))
                {
                    // Checked before the lines are added, so CreateDontUpdate builds a boundary
                    // only when none existed before this pass, while CreateAndUpdate builds one
                    // every time.
                    bool boundaryExists = SurfaceBoundaryExists(surfaceSettings);

                    AddFeatureLinesToSurface(gradingFamily, surfaceFeatureLines, gradingFamily.SelectedSurface, surfaceSettings);
                    if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        CreateSurfaceBoundary(surfaceSettings);
                    }
                    else if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate && !boundaryExists)
                    {
                        CreateSurfaceBoundary(surfaceSettings);
                    }
                }
            }
            // Flushes queued graphics and regenerates the view so the new lines are drawn, then
            // the saved system variable value is restored.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Utils.FlushGraphics();
            ed.Regen();
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1938), oldVariableValue);
        }

#pragma warning restore CS0168
#pragma warning restore CS0414
#pragma warning restore CS0219
    }
}
