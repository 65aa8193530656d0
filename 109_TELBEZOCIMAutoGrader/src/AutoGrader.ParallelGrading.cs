/*
 * Grades a family of feature lines. For each parent feature line it runs the configured grading
 * method for every child definition and collects the feature lines that method adds to model
 * space. It then links those lines back to the parent and can add them as breaklines to a surface.
 * New lines are found by comparing model space against the shared masterList, which is refilled at
 * the start and extended with every line the run creates or temporarily uses. Children run in list
 * order and find their starting lines by anchor name, so a child can build on lines made by an
 * earlier child.
 */
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Update;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Visuals.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.Wpf.Shared;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.Settings;
using Autodesk.Civil.DatabaseServices.Stylings;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.AutoGrader.Control;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Performs the grading.
    /// </summary>
    partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Runs all drawing changes in one transaction that is committed only at the end, so an
        /// exception inside it discards every grading result of the call. Surface updates, graphics
        /// flush and the OSMODE restore happen after that commit.
        /// </summary>
        public static void PerformGrading(GradingFamilyWrapper parentFeatureLine, SurfaceManagementSettingsWrapper surfaceSettings)
        {
            // Get the current Drawing Database
            Autodesk.AutoCAD.ApplicationServices.Document acadDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database acadDB = acadDoc.Database;
            Autodesk.AutoCAD.EditorInput.Editor ed = acadDoc.Editor;

            // Assign a reference of the current civil document
            Autodesk.Civil.ApplicationServices.CivilDocument civDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            // Holds the parent lines and generated lines that become surface breaklines after the
            // commit; entries are added only when a surface is selected.
            ObjectIdCollection alteredSurfaceIDs = new ObjectIdCollection();

            var previousState = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
            // OSMODE is changed for the duration of grading and restored at the very end. An
            // exception before then leaves the changed value in place, because no try/finally
            // guards it.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 16512);

            ProgressEventArgs progargs = new ProgressEventArgs(true, false);

            using (var acTrans = acadDoc.TransactionManager.StartTransaction())
            {
                using (BlockTable acBlkTbl = acTrans.GetObject(acadDB.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        RaiseProgressEvent(progargs, "Grading Workflow", "Grading Feature Lines...", 0);

                        List<ObjectId> parentFeatureLines = new List<ObjectId>();
                        // Parent handles are resolved to ObjectIds in this database before any
                        // grading, so the loop below works on ids only.
                        foreach(Handle handle in parentFeatureLine.ParentFeatureLines)
                        {
                            ObjectId parentFeatureLineId = acadDB.GetObjectId(false, handle, 0);
                            parentFeatureLines.Add(parentFeatureLineId);
                        }

                        bool isStationing = false;
                        // In alignment stationing mode the parent itself is the starting line for
                        // children; otherwise a separate line returned by RemoveGroup for MinRange
                        // and MaxRange is used and erased again after the parent's children are
                        // graded.
                        if (parentFeatureLine.SelectedStationingOption == StationingSelectionEnum.AlignmentStationing) { isStationing = true; }

                        masterList.Clear();
                        // The snapshot of feature lines already in model space is what the set
                        // difference after each grading call compares against; anything missing
                        // from it would be reported as a new grading result.
                        CreateMasterList(acBlkTblRec.Cast<ObjectId>().ToList().Where(id => id.ObjectClass.DxfName == RXClassToDxfMap(RXClass.GetClass(typeof(FeatureLine)), id.IsErased)).ToList());

                        // With 2 parents and 3 children totalCount is 6, so the reports read 16,
                        // 33, 50, 66, 83 and 100, since progressCount starts at 1 and integer
                        // division truncates. The division only runs inside the child loop, so an
                        // empty child list never divides by zero.
                        int totalCount = parentFeatureLine.ParentFeatureLines.Count * parentFeatureLine.ChildFeatureLines.Count;
                        int progressCount = 1;
                        foreach (ObjectId parentFLId in parentFeatureLines)
                        {
                            QuickDraw(acTrans, acadDoc, acadDB, parentFeatureLine, parentFLId, false);
                            // Maps an anchor name to the lines children may grade from: "_none_"
                            // is the parent's starting line, and each child's GradingChildName
                            // collects the lines that child produced.
                            Dictionary<String, List<ObjectId>> tempParentFLs = new Dictionary<String, List<ObjectId>>();
                            if (!isStationing)
                            {
                                ObjectId quickDrawFeatureLineId = RemoveGroup((parentFLId), parentFeatureLine.MinRange, parentFeatureLine.MaxRange);
                                tempParentFLs.Add("_none_", new List<ObjectId> { quickDrawFeatureLineId });

                                // Registering the temporary line in masterList keeps the
                                // difference below from treating it as a grading result.
                                masterList.Add(quickDrawFeatureLineId);

                                if (parentFeatureLine.SelectedSurface != default(Handle))
                                {
                                    alteredSurfaceIDs.Add(parentFLId);
                                }
                            }
                            else
                            {
                                tempParentFLs.Add("_none_", new List<ObjectId> { parentFLId });
                                if (parentFeatureLine.SelectedSurface != default(Handle))
                                {
                                    alteredSurfaceIDs.Add(parentFLId);
                                }
                            }

                            bool isRight = true;
                            using (FeatureLine tempFeatureLine = parentFLId.GetObject(OpenMode.ForWrite) as FeatureLine)
                            {
                                // The direction is needed only to turn Inwards and Outwards into a
                                // concrete Left or Right below.
                                isRight = IsLineGoingRightOrLeft(tempFeatureLine);
                            }

                            for (int i = 0; i < parentFeatureLine.ChildFeatureLines.Count; i++)
                            {
                                List<ObjectId> temp = new List<ObjectId>();

                                ChildFeatureLineWrapper currentChild = parentFeatureLine.ChildFeatureLines[i];

                                RaiseProgressEvent(progargs, "Grading Workflow", "Grading Feature Lines...", progressCount * 100 / totalCount);
                                progressCount+=1;
                                // Keys are unique, so at most one entry matches the anchor. With
                                // no match temp stays empty and this child grades nothing, which
                                // happens when it names a child that comes later in the list.
                                for (int j = 0; j < tempParentFLs.Count; j++)
                                {
                                    if (tempParentFLs.Keys.ElementAt(j) == currentChild.Anchor)
                                    {
                                        temp = tempParentFLs.Values.ElementAt(j);
                                    }
                                }


                                // Right is the default. Inwards becomes Left on a line going left,
                                // and Outwards becomes Left on a line going right. For example,
                                // Outwards with isRight true gives Left. An explicit Left stays
                                // Left, and every other value gives Right.
                                ChildSideSelectionEnum side = ChildSideSelectionEnum.Right;
                                if (currentChild.SelectedSide == ChildSideSelectionEnum.Inwards)
                                {
                                    if (!isRight) { side = ChildSideSelectionEnum.Left; }
                                }
                                else if (currentChild.SelectedSide == ChildSideSelectionEnum.Outwards)
                                {
                                    if (isRight) { side = ChildSideSelectionEnum.Left; }
                                }
                                else if (currentChild.SelectedSide == ChildSideSelectionEnum.Left)
                                {
                                    side = ChildSideSelectionEnum.Left;
                                }

                                foreach (ObjectId tempPfl in temp)
                                {
                                    if (currentChild.SelectedMethod == MethodSelectionEnum.OffsetElevation)
                                    {
                                        OffsetElevationMethodInitialize(acTrans, tempPfl, currentChild, parentFLId, side);
                                    }
                                    else if (currentChild.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                    {
                                        DistanceToRelativeElevationMethodInitialize(acTrans, tempPfl, currentChild, parentFLId, side);
                                    }
                                    else if (currentChild.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                    {
                                        DistanceToElevationMethodInitialize(acTrans, tempPfl, currentChild, parentFLId, side);
                                    }
                                    else if (currentChild.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                    {
                                        // The two surface-targeted methods take no side argument.
                                        SlopeToSurfaceMethodInitialize(acTrans, tempPfl, currentChild, parentFLId);
                                    }
                                    else if (currentChild.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                    {
                                        DistanceToSurfaceMethodInitialize(acTrans, tempPfl, currentChild, parentFLId);
                                    }
                                    else if (currentChild.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                    {
                                        SlopeToRelativeElevationMethodInitialize(acTrans, tempPfl, currentChild, parentFLId, side);
                                    }
                                    else if (currentChild.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                    {
                                        SlopeToElevationMethodInitialize(acTrans, tempPfl, currentChild, parentFLId, side);
                                    }

                                    // The new lines are every non-erased feature line now in model
                                    // space minus masterList. With 10 lines in the snapshot and 12
                                    // after the call, the two extra lines are this child's result
                                    // for this anchor line.
                                    List<ObjectId> resultObjectIds = new List<ObjectId>((acBlkTblRec.Cast<ObjectId>().ToList().Where(id => id.ObjectClass.DxfName == RXClassToDxfMap(RXClass.GetClass(typeof(FeatureLine)), id.IsErased)).ToList()).Except(masterList));
                                    if (resultObjectIds.Count > 0)
                                    {
                                        foreach (ObjectId tempObjId in resultObjectIds)
                                        {
                                            using (FeatureLine tempFL = tempObjId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                // Any new entity that does not open as a FeatureLine
                                                // throws and aborts the whole transaction.
                                                if (tempFL != null)
                                                {
                                                    using (FeatureLine acTempFL = parentFLId.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        // Each new line is reported to the family under the
                                                        // parent's handle before it is linked to the child
                                                        // definition.
                                                        SendMessageInternalParent(parentFeatureLine.FamilyGuid, tempFL.Handle, acTempFL.Handle, false);

                                                        LinkFeatureLines(civDoc, currentChild, tempFL, ObjectId.Null, ObjectId.Null, ObjectId.Null);

                                                        if (parentFeatureLine.SelectedSurface != default(Handle))
                                                        {
                                                            alteredSurfaceIDs.Add(tempObjId);
                                                        }

                                                        // Adding the line to masterList keeps the next
                                                        // anchor line or child from collecting it again.
                                                        masterList.Add(tempObjId);
                                                    }
                                                }
                                                else
                                                {
                                                    //Error
                                                    throw new ArgumentException("ObjectId provided is not of type \"FeatureLine\"");
                                                }
                                            }
                                        }

                                        // A second child with the same GradingChildName appends to
                                        // the existing list, so later children anchored on that
                                        // name grade from the combined lines of both.
                                        if (tempParentFLs.ContainsKey(currentChild.GradingChildName))
                                        {
                                            List<ObjectId> getValue = new List<ObjectId>();
                                            tempParentFLs.TryGetValue(currentChild.GradingChildName, out getValue);

                                            foreach (ObjectId tempObjId in resultObjectIds)
                                            {
                                                getValue.Add(tempObjId);
                                            }

                                            tempParentFLs.Remove(currentChild.GradingChildName);
                                            tempParentFLs.Add(currentChild.GradingChildName, getValue);
                                        }
                                        else
                                        {
                                            // The result list itself is stored, so later appends
                                            // under this name extend this same list.
                                            tempParentFLs.Add(currentChild.GradingChildName, resultObjectIds);
                                        }
                                    }
                                }
                            }

                            if (!isStationing)
                            {
                                List<ObjectId> getValue = new List<ObjectId>();
                                tempParentFLs.TryGetValue("_none_", out getValue);

                                // Index 0 is always the line stored first under "_none_", which is
                                // the RemoveGroup result, because entries are only ever appended
                                // after it. It is erased only after all children have graded from
                                // it.
                                ObjectId key = getValue[0];
                                using (FeatureLine delFL = key.GetObject(OpenMode.ForWrite) as FeatureLine)
                                {
                                    delFL.Erase();
                                }
                            }
                        }
                    }
                }
                // Commit is reached only when every parent and child finished without an
                // exception.
                acTrans.Commit();
            }

            if (alteredSurfaceIDs.Count > 0)
            {
                if (parentFeatureLine.SelectedSurface != default(Handle))
                {
                    // Whether a boundary already exists is checked before the breaklines are
                    // added, so that step cannot change the result.
                    bool bCreateSurface = IsSurfaceBoundaryCreated(surfaceSettings);
                    AddSurfaceBreaklines(parentFeatureLine, alteredSurfaceIDs, parentFeatureLine.SelectedSurface, surfaceSettings);
                    // CreateAndUpdate rebuilds the boundary on every run, and CreateDontUpdate
                    // builds it only when none exists yet. Any other setting leaves the boundary
                    // alone.
                    if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate) { CreateSurfaceBoundary(surfaceSettings); }
                    else if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate && bCreateSurface == false) { CreateSurfaceBoundary(surfaceSettings); }
                }
            }

            // Graphics are flushed before the regen so the committed lines are drawn.
            acadDoc.TransactionManager.EnableGraphicsFlush(true);
            acadDoc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();

            ed.Regen();
            // OSMODE is restored only after the surface and display work has finished.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", previousState);
        }
    }
}
