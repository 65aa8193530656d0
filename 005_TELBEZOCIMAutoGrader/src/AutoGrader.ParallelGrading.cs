/*
 * Generates child feature lines for every parent line in a grading family and can then add parent
 * and child lines to a surface as breaklines. For each parent line, the code builds a lookup from
 * anchor names to feature line ids. "Parent" is seeded first, and each child setting adds its own
 * name, so a later child can be graded from an earlier child's lines. New child lines are found by
 * rescanning model space and subtracting the shared `_AllFeatureLines` list. Each new line is
 * added to that list so the next scan does not count it again. Surface breaklines and boundaries
 * are handled only after the transaction commits, then the drawing is regenerated and `OSMODE` is
 * put back.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Creates child lines based on the values of supplied parent lines and the method by which the grading is to be made
        /// </summary>
        /// <param name="gradingFamily">Wrapper representing the user's input for the settings with which the child lines are to be made</param>
        /// <param name="surfaceSettings">Wrapper containing the settings with which the surface is to be managed</param>
        public static void RunParallelCommand(GradingFamilyWrapper gradingFamily,
            SurfaceManagementSettingsWrapper surfaceSettings)
        {
            // Required initializations
            Document acadDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acadDatabase = acadDocument.Database;
            Editor editor = acadDocument.Editor;
            CivilDocument civilDocument = CivilApplication.ActiveDocument;
            ObjectIdCollection breakLines = new ObjectIdCollection();
            // The current `OSMODE` value is saved here so the last statement of the method can
            // restore it after it is overridden for the run.
            object exOSMode = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("OSMODE");
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", 16512);
            // A single progress args object is reused for every progress report in this run, from
            // 0 up to 100.
            ProgressEventArgs e = new ProgressEventArgs(true, false);

            using (Transaction trans = acadDocument.TransactionManager.StartTransaction())
            {
                using (BlockTable blockTable = trans.GetObject(acadDatabase.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord blockTableRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        RaiseProgressEvent(e, "Creating Child Lines..", "Please wait...", 0);

                        // Get parent lines
                        List<ObjectId> parentObjIDsList = new List<ObjectId>();

                        // Parent handles are turned into ids up front, so the order of
                        // `parentObjIDsList` follows `gradingFamily.ParentFeatureLines`.
                        foreach (Handle parentObjectHandle in gradingFamily.ParentFeatureLines)
                        {
                            ObjectId parentObjectID = acadDatabase.GetObjectId(false, parentObjectHandle, 0);
                            parentObjIDsList.Add(parentObjectID);
                        }

                        //Check if grading by sta equation is selected for parent lines
                        bool isGroupingByStationing = false;
                        // Only the Full stationing option grades from the whole parent line; every
                        // other option grades from a temporary parent limited to
                        // `MinRange`..`MaxRange`.
                        if (gradingFamily.SelectedStationingOption == StationingSelectionEnum.Full)
                        {
                            isGroupingByStationing = true;
                        }

                        // Get the black list of all Autograder FLs
                        _AllFeatureLines.Clear();
                        // The list holds every feature line already in model space, excluding
                        // survey figures, so that it can later be subtracted from a fresh scan to
                        // find only the lines the create methods just added.
                        _AllFeatureLines = blockTableRecord.Cast<ObjectId>()
                            .Where(id => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))
                                && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList();

                        // Loop through each parent line
                        // Update Progress bar details
                        int totalChildFLsToCreate = gradingFamily.ParentFeatureLines.Count * gradingFamily.ChildFeatureLines.Count;
                        // The counter starts at 1 and is raised before each child setting. For
                        // example, with 2 parents and 3 child settings, the total is 6 and the
                        // first report is 2*100/6 - 10 = 23 percent under integer division.
                        int percentageCompleted = 1;
                        foreach (ObjectId parentObjectID in parentObjIDsList)
                        {
                            //Clear previous run            
                            ClearPreviouslyCreatedFamilyChildLines(trans, acadDocument, acadDatabase, gradingFamily, parentObjectID, false);

                            // The lookup is rebuilt for each parent, so anchors never reach across
                            // parents. Its keys are "Parent" plus each child setting's
                            // `GradingChildName`.
                            Dictionary<string, List<ObjectId>> tempChildFLsLookup = new Dictionary<string, List<ObjectId>>();

                            ObjectId parentObjIDToBeUsed;
                            if (isGroupingByStationing == false)
                            {
                                // The temporary parent becomes the "Parent" anchor, while the real
                                // `parentObjectID` is still used below for XData, formatting index
                                // and breaklines.
                                parentObjIDToBeUsed = CreateTemporaryParentLineByStation(parentObjectID, gradingFamily.MinRange, gradingFamily.MaxRange);
                                tempChildFLsLookup.Add("Parent", new List<ObjectId> { parentObjIDToBeUsed });

                                // Add temp parent line object to backlist
                                _AllFeatureLines.Add(parentObjIDToBeUsed);

                                // Even when a temporary parent is graded from, the real parent
                                // line is what goes to the surface as a breakline.
                                if (gradingFamily.SelectedSurface != default && gradingFamily.AddParentLinesToSurface == true)
                                {
                                    breakLines.Add(parentObjectID);
                                }
                            }
                            else
                            {
                                // With Full stationing, the real parent line itself is the anchor.
                                tempChildFLsLookup.Add("Parent", new List<ObjectId> { parentObjectID });
                                if (gradingFamily.SelectedSurface != default && gradingFamily.AddParentLinesToSurface == true)
                                {
                                    breakLines.Add(parentObjectID);
                                }
                            }

                            bool rightSide = true;
                            // The side result is taken from the real parent line, not the
                            // temporary one, and is reused for every child setting of this parent.
                            using (FeatureLine parentFL = (parentObjectID.GetObject(OpenMode.ForWrite)) as FeatureLine)
                            {
                                rightSide = DetermineCentroidSide(parentFL);
                            }

                            // Loop through each child
                            for (int childCount = 0; childCount < gradingFamily.ChildFeatureLines.Count; childCount++)
                            {
                                // The list stays empty when no lookup key equals
                                // `settings.Anchor`, and then this child setting creates nothing
                                // for this parent.
                                List<ObjectId> parentObjectsToBeGradToo = new List<ObjectId>();

                                ChildFeatureLineWrapper settings = gradingFamily.ChildFeatureLines[childCount];
                                percentageCompleted++;

                                //Obtain the right anchor Values
                                for (int keyPosition = 0; keyPosition < tempChildFLsLookup.Count; keyPosition++)
                                {
                                    // Keys are unique, so at most one entry can match the anchor
                                    // name.
                                    if (tempChildFLsLookup.Keys.ElementAt(keyPosition) == settings.Anchor)
                                    {
                                        parentObjectsToBeGradToo = tempChildFLsLookup.Values.ElementAt(keyPosition);
                                    }
                                }

                                // Inwards keeps Right when `rightSide` is true and switches to
                                // Left otherwise, while Outwards does the reverse. An explicit
                                // Left is kept, and any other choice stays Right.
                                ChildSideSelectionEnum sideToCreateFLOn = ChildSideSelectionEnum.Right;

                                if (settings.SelectedSide == ChildSideSelectionEnum.Inwards)
                                {
                                    if (rightSide == false)
                                    {
                                        sideToCreateFLOn = ChildSideSelectionEnum.Left;
                                    }
                                }
                                else if (settings.SelectedSide == ChildSideSelectionEnum.Outwards)
                                {
                                    if (rightSide == true)
                                    {
                                        sideToCreateFLOn = ChildSideSelectionEnum.Left;
                                    }
                                }
                                else if (settings.SelectedSide == ChildSideSelectionEnum.Left)
                                {
                                    sideToCreateFLOn = ChildSideSelectionEnum.Left;
                                }

                                // One pass runs per anchor line. If an anchor name maps to two
                                // lines, this child setting grades from both and gathers the
                                // results under its own name.
                                foreach (ObjectId parentObject in parentObjectsToBeGradToo)
                                {
                                    #region switch
                                    // Depending on method selected, call the appropriate method      
                                    if (settings.SelectedMethod == MethodSelectionEnum.DistanceAtSlope)
                                    {
                                        // The parent id is passed alongside the anchor line, so a
                                        // child graded from another child still has access to the
                                        // family's parent.
                                        CreateParallelDistanceAtSlopeLine(trans, parentObject, settings, parentObjectID, sideToCreateFLOn);
                                    }
                                    else if (settings.SelectedMethod == MethodSelectionEnum.DistanceToRelativeElevation)
                                    {
                                        CreateParallelDistanceToRelativeElevationLine(trans, parentObject, settings, parentObjectID, sideToCreateFLOn);
                                    }
                                    else if (settings.SelectedMethod == MethodSelectionEnum.DistanceToElevation)
                                    {
                                        CreateParallelDistanceToElevationLine(trans, parentObject, settings, parentObjectID, sideToCreateFLOn);
                                    }
                                    else if (settings.SelectedMethod == MethodSelectionEnum.SlopeToSurface)
                                    {
                                        // The two surface-based methods are the only ones called
                                        // without the computed side.
                                        CreateParallelSlopeToSurfaceLine(trans, parentObject, settings, parentObjectID);
                                    }
                                    else if (settings.SelectedMethod == MethodSelectionEnum.DistanceToSurface)
                                    {
                                        CreateParallelDistanceToSurfaceLine(trans, parentObject, settings, parentObjectID);
                                    }
                                    else if (settings.SelectedMethod == MethodSelectionEnum.SlopeToRelativeElevation)
                                    {
                                        CreateParallelSlopeToRelativeElevationLine(trans, parentObject, settings, parentObjectID, sideToCreateFLOn);
                                    }
                                    else if (settings.SelectedMethod == MethodSelectionEnum.SlopeToElevation)
                                    {
                                        CreateParallelSlopeToElevationLine(trans, parentObject, settings, parentObjectID, sideToCreateFLOn);
                                    }
                                    #endregion

                                    // Remove the parent line from the child line list                
                                    List<ObjectId> newObjIDList = blockTableRecord.Cast<ObjectId>().Where(id => id.ObjectClass.IsDerivedFrom(
                                        RXObject.GetClass(typeof(FeatureLine)))
                                            && id.ObjectClass.Name != RXObject.GetClass(typeof(SurveyFigure)).Name).ToList().Except(_AllFeatureLines).ToList();

                                    // The rescan lists every feature line that is not yet in
                                    // `_AllFeatureLines`, so all of them are treated as output of
                                    // the method just called.
                                    if (newObjIDList.Count > 0)
                                    {
                                        foreach (ObjectId newObjectID in newObjIDList)
                                        {
                                            using (FeatureLine newFL = newObjectID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                            {
                                                if (newFL != null)
                                                {
                                                    using (FeatureLine parentFL = parentObjectID.GetObject(OpenMode.ForWrite) as FeatureLine)
                                                    {
                                                        // XData ties the child line to the family GUID and
                                                        // to the real parent's handle.
                                                        AddXDataToChildLine(gradingFamily.FamilyGuid, newFL.Handle, parentFL.Handle, false);

                                                        int featureLineIndex = 0;
                                                        // The index stays 0 for a single-parent family;
                                                        // otherwise it is the parent's 1-based position, so
                                                        // the second parent gives 2.
                                                        if (gradingFamily.ParentFeatureLines.Count > 1)
                                                        {
                                                            featureLineIndex = gradingFamily.ParentFeatureLines.IndexOf(parentFL.Handle) + 1;
                                                        }

                                                        SetChildLineFormatting(civilDocument, settings, newFL, featureLineIndex);

                                                        // A child becomes a breakline only if the family has
                                                        // a surface selected and this child setting asks for
                                                        // it.
                                                        if (gradingFamily.SelectedSurface != default && settings.AddToSurface == true)
                                                        {
                                                            breakLines.Add(newObjectID);
                                                        }

                                                        // Add new child object to backlist
                                                        _AllFeatureLines.Add(newObjectID);
                                                    }
                                                }
                                                else
                                                {
                                                    // Throwing here leaves the transaction uncommitted,
                                                    // so disposing it undoes everything created in this
                                                    // run.
                                                    throw new ArgumentException("Unable to create child line");
                                                }
                                            }
                                        }

                                        // Keep track of the child lines
                                        if (tempChildFLsLookup.ContainsKey(settings.GradingChildName))
                                        {
                                            // When the child name already has lines, for example
                                            // from a previous anchor line in this loop, the new
                                            // ids are appended and the entry is stored again under
                                            // the same key.
                                            List<ObjectId> childFLs = new List<ObjectId>();
                                            tempChildFLsLookup.TryGetValue(settings.GradingChildName, out childFLs);
                                            foreach (ObjectId ID in newObjIDList)
                                            {
                                                childFLs.Add(ID);
                                            }
                                            _ = tempChildFLsLookup.Remove(settings.GradingChildName);
                                            tempChildFLsLookup.Add(settings.GradingChildName, childFLs);
                                        }
                                        else
                                        {
                                            tempChildFLsLookup.Add(settings.GradingChildName, newObjIDList);
                                        }
                                    }
                                }
                                // The figure is reported after each child setting, whether or not
                                // it produced lines.
                                RaiseProgressEvent(e, "Creating Child Lines..", "Please wait...", ((percentageCompleted * 100 / totalChildFLsToCreate) - 10));
                            }
                            // The temporary parent is erased only after every child setting has
                            // used it as an anchor; children already created from it remain.
                            if (isGroupingByStationing == false)
                            {
                                //Erase temp parentline.
                                List<ObjectId> parentFLs = new List<ObjectId>();
                                _ = tempChildFLsLookup.TryGetValue("Parent", out parentFLs);
                                // The "Parent" entry was seeded with exactly one id, the temporary
                                // line, so index 0 is that line.
                                ObjectId tempFLID = parentFLs[0];
                                using FeatureLine tempFL = tempFLID.GetObject(OpenMode.ForWrite) as FeatureLine;
                                tempFL.Erase();
                            }
                        }
                    }
                }
                // Everything created or erased in the loops is saved only at this commit.
                trans.Commit();
            }
            // Surface work happens after commit so it operates on lines that are already in the
            // database.
            if (breakLines.Count > 0)
            {
                if (gradingFamily.SelectedSurface != default)
                {
                    // The returned flag is read below only by the `CreateDontUpdate` branch.
                    bool hasMadeBoundary = CheckForAndRemoveSurfaceBoundary(surfaceSettings);

                    AddBreaklinesToSurface(gradingFamily, breakLines, gradingFamily.SelectedSurface, surfaceSettings);
                    // `CreateAndUpdate` always adds a boundary again. `CreateDontUpdate` adds one
                    // only when the check returned false. Any other method adds none.
                    if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateAndUpdate)
                    {
                        AddSurfaceBoundary(surfaceSettings);
                    }
                    else if (surfaceSettings.SelectedBoundaryMethod == SurfaceBoundaryCreationEnum.CreateDontUpdate)
                    {
                        if (hasMadeBoundary == false)
                        {
                            AddSurfaceBoundary(surfaceSettings);
                        }
                    }
                }
            }

            // The last-run stamp uses the current culture's short date and long time patterns.
            gradingFamily.LastRun = System.DateTime.Now.ToString($"{CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern} {CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern}", CultureInfo.CurrentCulture);
            RaiseProgressEvent(e, "Creating Child Lines..", "Please wait...", 100);

            // Update Drawing
            acadDocument.TransactionManager.EnableGraphicsFlush(true);
            // The graphics are flushed and the editor regenerates so that the new and erased lines
            // show at once.
            acadDocument.TransactionManager.QueueForGraphicsFlush();
            Utils.FlushGraphics();
            editor.Regen();

            // `OSMODE` is restored to the value read at the start.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("OSMODE", exOSMode);
        }
    }
}
