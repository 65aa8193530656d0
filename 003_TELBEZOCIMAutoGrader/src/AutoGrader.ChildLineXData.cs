using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinForms = System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using TransactionManager = Autodesk.AutoCAD.DatabaseServices.TransactionManager;


namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Busts the graded breaklines and feature lines that belong to the passed in grading family
        /// by checking the parameters on the entity. It will also bust the breaklines for that family.
        /// </summary>
        /// <param name="currentFamily">The currently selected grading family, from which to blow information from</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BustGradedLinesFromFamily(GradingFamilyWrapper currentFamily)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

            List<ObjectId> objsToDelete = new List<ObjectId>();
            List<ObjectId> modelSpaceIds = new List<ObjectId>();

            using (Transaction trans1 = doc.TransactionManager.StartTransaction())
            {
                // Gather all ObjectIds in modelspace
                using (BlockTable bt = trans1.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord modelSpace = trans1.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        //get all the objectIds that are in modelspace
                        modelSpaceIds = modelSpace.Cast<ObjectId>().Where(itm => !itm.IsErased).ToList();
                    }
                }
                trans1.Commit();
            }

            Boolean extendRemovedFeatureLines = false;

            // Perpendicular grading of existing lines switches matching to entry 4. Only lines
            // tagged as backup or extended are taken, rather than those whose own handle matches.
            if (currentFamily.GradingType == GradingTypeEnum.Perpendicular && currentFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
            {
                extendRemovedFeatureLines = true;
            }

            using (Transaction readTrans = doc.TransactionManager.StartTransaction())
            {
            //gather all cogo points that belong to current grading family
            foreach (Handle handle in currentFamily.ParentFeatureLines)
            {
                // Passing false means a stale handle is not created in the database. It yields an
                // id that the later GetObject calls would reject.
                ObjectId featureLineId = db.GetObjectId(false, handle, 0);

                // Try to bust breaklines and feature lines as much as possible
                for (int i = modelSpaceIds.Count - 1; i >= 0; i--)
                {
                    var itm = modelSpaceIds[i];

                    bool match = TryBustBreaklineOrFeatureline(currentFamily.FamilyName, currentFamily.FamilyGuid, itm, featureLineId, extendRemovedFeatureLines);
                    if (match)
                    {
                        objsToDelete.Add(itm);
                        // Removing the id stops it from being matched again for another parent,
                        // and excludes it from the family-wide pass below.
                        modelSpaceIds.Remove(itm);
                    }
                }
            }

            bool bustOtherObjects = false;

            Boolean containsAnyBustedChildren = false;

            // This probe stops at the first family-tagged leftover. It only decides whether the
            // user is asked, and deletes nothing itself.
            foreach (var itm in modelSpaceIds)
            {
                //check if this busted a breakline or feature line
                if(TryBustBreaklineOrFeatureline(currentFamily.FamilyName, currentFamily.FamilyGuid, itm))
                {
                    containsAnyBustedChildren = true;
                    break;
                }
            }

            if (containsAnyBustedChildren)
            {
                // Only reached when tagged geometry for this family remains that no parent feature
                // line claimed.
                DialogResult result = MessageBox.Show($"It is recommended that all geometry that was created with the CIM Auto Grader be deleted just once before deleting the family. Would you like to delete all these items, even if they are not children of this family?", "Delete Grading Geometry", MessageBoxButtons.YesNo);

                if (result == WinForms.DialogResult.Yes)
                {
                    bustOtherObjects = true;
                }
            }

            if (bustOtherObjects)
            {
                // This pass takes every remaining entity tagged with the family Guid or name,
                // regardless of parent, again backwards because of the removals.
                for (int i = modelSpaceIds.Count - 1; i >= 0; i--)
                {
                    var itm = modelSpaceIds[i];

                    bool match = TryBustBreaklineOrFeatureline(currentFamily.FamilyName, currentFamily.FamilyGuid, itm);
                    if (match)
                    {
                        objsToDelete.Add(itm);
                        modelSpaceIds.Remove(itm);
                    }
                }
            }
            readTrans.Commit();
            }

            // Display confirmation dialog to end user before tearing down grading geometry
            var confirmMessage = MessageBox.Show("Please confirm that you wish to delete the below grading geometry " + objsToDelete.Count.ToString() + "\n Please note that it is recommended to delete grading geometry before removing shape families.", "Confirm Family Grading Geometry Deletion", MessageBoxButtons.YesNo);

            if (confirmMessage == DialogResult.Yes)
            {
                // Erasing entities and rebuilding the surface write to the database, so the
                // document is locked for the duration.
                using (doc.LockDocument())
                {

                    using (Transaction transaction = doc.TransactionManager.StartTransaction())
                    {

                        //access breakline from selected surface
                        if (currentFamily.SelectedSurface != default(Handle))
                        {
                            ObjectId surfaceId = db.GetObjectId(false, currentFamily.SelectedSurface, 0);
                            using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                foreach (var itm in objsToDelete)
                                {
                                    // Every queued id must refer to an Entity, since the cast is
                                    // unconditional.
                                    using (var ent = (Entity)transaction.GetObject(itm, OpenMode.ForWrite))
                                    {
                                        //erase geometry
                                        if (ent != null)
                                        {
                                            modelSpaceIds.Remove(itm);
                                            ent.Erase();
                                        }
                                    }
                                }

                                // The surface is rebuilt once after all erasures rather than per
                                // entity.
                                surface.Rebuild();
                                // The list is cleared only in the surface branch; both branches
                                // commit the erasures below.
                                objsToDelete.Clear();
                            }
                        }
                        else
                        {
                            foreach (var itm in objsToDelete)
                            {
                                using (var ent = (Entity)transaction.GetObject(itm, OpenMode.ForWrite))
                                {
                                    //erase geometry
                                    if (ent != null)
                                    {
                                        modelSpaceIds.Remove(itm);
                                        ent.Erase();
                                    }
                                }
                            }
                        }

                        transaction.Commit();
                    }
                }
            }

            //95356: GPL Updates - CIM AUTO GRAD
            //Use possible correct solution for purging Breakline Names

            //access breakline from selected surface
            if (confirmMessage == DialogResult.Yes && currentFamily.SelectedSurface != default(Handle))
            {
                ObjectId surfaceId = db.GetObjectId(false, currentFamily.SelectedSurface, 0);
                using (doc.LockDocument())
                using (Transaction surfaceTrans = doc.TransactionManager.StartTransaction())
                {
                using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                {

                    SurfaceDefinitionBreaklines breaklineDefinitions = surface.BreaklinesDefinition;
                    //Find breakline with name
                    string famName = currentFamily.FamilyName;

                    // This runs backwards so RemoveAt does not shift definitions that have not yet
                    // been checked. With three entries and index 1 removed, index 0 is still
                    // visited next.
                    for (int i = breaklineDefinitions.Count - 1; i >= 0; i--)
                    {
                        if (breaklineDefinitions[i].Description == famName)
                        {
                            surface.BreaklinesDefinition.RemoveAt(i);
                        }
                    }
                    // Rebuild is needed so the surface no longer reflects the removed breaklines.
                    surface.Rebuild();
                }
                surfaceTrans.Commit();
                }
            }


            //refresh breaklines
            doc.TransactionManager.EnableGraphicsFlush(true);
            ((TransactionManager)doc.TransactionManager).QueueForGraphicsFlush();
            Utils.FlushGraphics();
            ed.Regen();

        }

        /// <summary>
        /// Checks to see if geometry exists with the passed in grading family
        /// </summary>
        /// <param name="currentFamily">The grading family from which to place the feature lines</param>
        /// <param name="progressReporter">The argumets to access the progress bar</param>
        /// <param name="extendRemovedFeatureLines">A param used bypass checking for perpindicular grading. Ensures extended lines are not caught in the bust grading check. </param>
        /// <returns>True if the passed in grading family has geometry from it</returns>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean LookForGeometryWithMyParameters(GradingFamilyWrapper currentFamily, ProgressEventArgs progressReporter, Boolean extendRemovedFeatureLines = false)
        {
            Boolean containsMyGeometryOnAnyLayer = false;

            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (Transaction trans1 = doc.TransactionManager.StartTransaction())
            {
                // Gather all ObjectIds in modelspace
                using (BlockTable bt = trans1.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (BlockTableRecord modelSpace = trans1.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {

                        //Cogo Points
                        List<ObjectId> cogoPointIds = new List<ObjectId>();

                        //get all the cogopoints that match the family

                        //95356: GPL Updates - CIM AUTO GRAD
                        //Use possible correct solution for purging Breakline Names

                        foreach (Handle handle in currentFamily.ParentFeatureLines)
                        {
                            // These ids are parent feature lines despite the list name. Each one
                            // drives one pass over model space.
                            ObjectId featureLineId = db.GetObjectId(false, handle, 0);
                            cogoPointIds.Add(featureLineId);
                        }

                        //get all the objectIds that are in modelspace
                        var modelSpaceIds = modelSpace.Cast<ObjectId>().Where(itm => !itm.IsErased).ToList();

                        // When the caller already passes true, this stays false, so the
                        // extended-line check is bypassed as the parameter describes.
                        Boolean extendRemovedFeatureLinesInitialized = false;

                        if (!extendRemovedFeatureLines)
                        {
                            if (currentFamily.GradingType == GradingTypeEnum.Perpendicular && currentFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                            {
                                extendRemovedFeatureLinesInitialized = true;
                            }
                        }

                        int progressCounter = 1;

                        //gather all cogo points that belong to current grading family
                        foreach (var itm in cogoPointIds)
                        {
                            //Report Progress Update
                            ProgressReporter.RaiseProgressEvent(progressReporter, "Deleting Grading Geometry", "Searching and Deleting Grading Geometry", progressCounter * 100 / cogoPointIds.Count);

                            foreach(var modelSpaceEntity in modelSpaceIds)
                            {
                                //check parameters
                                //If feature line, try to bust
                                bool match = TryBustBreaklineOrFeatureline(currentFamily.FamilyName, currentFamily.FamilyGuid, modelSpaceEntity, itm, extendRemovedFeatureLinesInitialized);

                                if (match)
                                {
                                    containsMyGeometryOnAnyLayer = true;
                                    // One match is enough to answer for this parent, so the scan
                                    // of model space stops there.
                                    break;
                                }
                            }

                            progressCounter++;
                        }

                    }
                }
                trans1.Commit();
            }

            // True if any parent has at least one matching tagged entity. Nothing is erased by
            // this method.
            return containsMyGeometryOnAnyLayer;
        }

        /// <summary>
        /// Checks if an entity is a break line and attempts to bust it
        /// </summary>
        /// <param name="familyName">The name of the family to look for if breaklines are in it</param>
        /// <param name="famGuid">The Guid of the family to look for</param>
        /// <param name="entityToCheck">the entity id to check</param>
        /// <param name="parentCogoPoint">the corrisponding parent cogo</param>
        /// <param name="extendRemovedFeatureLines">default false. Not on by default as Boolean skips checking grading for perpen grading</param>
        /// <returns>True if the entity belongs to the passed in grading family</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TryBustBreaklineOrFeatureline(string familyName, Guid famGuid, ObjectId entityToCheck, ObjectId parentCogoPoint = new ObjectId(), Boolean extendRemovedFeatureLines = false)
        {
            Boolean match = false;
            ResultBuffer breaklineList;

            //will grab entity if there is xdata with it
            using (DBObject entity = entityToCheck.GetObject(OpenMode.ForRead))
            {
                // Entities with no xdata under this app name return null and are rejected straight
                // away.
                breaklineList = entity.GetXDataForApplication("TELBEZO-Grader");
            }

            if (breaklineList == null)
            {
                return false;
            }

            // A default ObjectId means the caller wants a family-wide match. Any entity whose tag
            // names this family by Guid or by name counts, without comparing parent or own
            // handles.
            if (parentCogoPoint != new ObjectId())
            {
                using (var featureLineToCheck = parentCogoPoint.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    using (var entityAsFeatureLine = entityToCheck.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        var protoType = breaklineList.AsArray();

                        // The tag layout read here is the one AddXDataFeatureLine writes: entry 0
                        // is the registered app name, 1 the family Guid (or, on older tags, the
                        // family name), 2 the parent feature line handle, 3 the line's own handle
                        // and 4 the backup flag. At least four entries are needed before indices 1
                        // to 3 are read.
                        if (protoType != null && protoType.Count() >= 4 && protoType[0].Value.ToString() == "TELBEZO-Grader")
                        {
                            //check if the xdata contains the guid or the name of the grading family
                            var xData0Check = protoType[1].Value.ToString();

                            //check if the reg app name matches and if the parent line being grade matches
                            if (xData0Check == famGuid.ToString())
                            {
                                //check the IDs is a match
                                var xData1Check = protoType[2].Value.ToString();
                                var xData2Check = protoType[3].Value.ToString();

                                //check if the feature lines match
                                if (xData1Check == featureLineToCheck.Handle.ToString())
                                {
                                    //confirm if the xdata supports deleting extended lines
                                    if (extendRemovedFeatureLines)
                                    {
                                        //check if this was an extened feature line before deleting
                                        if (protoType[4].Value.ToString() == true.ToString())
                                        {
                                            match = true;
                                        }
                                    }
                                    //check if the feature line checked against matches
                                    else if (xData2Check == entityAsFeatureLine.Handle.ToString())
                                    {
                                        match = true;
                                    }
                                }
                            }
                            //if the grading family guid isnt there, check if the first item on the xdata list is the name
                            else if (xData0Check == familyName)
                            {
                                //check the IDs is a match
                                var xData1Check = protoType[2].Value.ToString();
                                var xData2Check = protoType[3].Value.ToString();

                                //check if the feature lines match
                                if (xData1Check == featureLineToCheck.Handle.ToString())
                                {
                                    //confirm if the xdata supports deleting extended lines
                                    if (extendRemovedFeatureLines)
                                    {
                                        //check if this was an extened feature line before deleting
                                        if (protoType[4].Value.ToString() == true.ToString())
                                        {
                                            match = true;
                                        }
                                    }
                                    //check if the feature line checked against matches
                                    else if (xData2Check == entityAsFeatureLine.Handle.ToString())
                                    {
                                        match = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //if there is no parent line connected to this entity. this is for non polylines
            else
            {
                var protoType = breaklineList.AsArray();

                // There is no parent to compare against, so only the app name and the family Guid
                // or name in entry 1 decide the match.
                if (protoType != null && protoType.Count() >= 4 && protoType[0].Value.ToString() == "TELBEZO-Grader")
                {
                    //check if the xdata contains the name of the grading family
                    var xData0Check = protoType[1].Value.ToString();

                    if (xData0Check == famGuid.ToString())
                    {
                        match = true;
                    }
                    //check xdata
                    else if (xData0Check == familyName)
                    {
                        match = true;
                    }
                }
            }
            // The buffer is only disposed on this path; the null case above has already returned.
            breaklineList.Dispose();

            return match;
        }

        /// <summary>
        /// Check if a given polyline is grading geometry for our software
        /// </summary>
        /// <param name="parentHandle">The handle stored in the xdata of the polyline</param>
        /// <param name="entityToCheck">The entity to see if the xdata exists</param>
        /// <returns>True if polyline has my parameters</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool PolylineHasMyParameters(Handle parentHandle, ObjectId entityToCheck)
        {
            Boolean hasMyParameters = false;

            //start a transaction
            using (Transaction trans1 = Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                ResultBuffer xDataList;
                Handle entityHandle = new Handle();

                using (DBObject entity = entityToCheck.GetObject(OpenMode.ForRead))
                {
                    xDataList = entity.GetXDataForApplication("TELBEZO-Grader");
                    entityHandle = entity.Handle;
                }

                if (xDataList == null)
                {
                    return false;
                }

                var protoType = xDataList.AsArray();

                // The polyline tag written by AddXDataPolyline has three entries (app name, parent
                // handle, own handle), so at least three are required.
                if (protoType != null && protoType.Count() >= 3 && protoType[0].Value.ToString() == "TELBEZO-Grader")
                {
                    var xData0Check = protoType[1].Value.ToString();
                    var xData1Check = protoType[2].Value.ToString();

                    // Both handles must match: entry 1 is the parent handle and entry 2 must be
                    // this polyline's own handle. That rules out copies that still carry another
                    // polyline's tag.
                    if (xData0Check == parentHandle.ToString() && xData1Check == entityHandle.ToString())
                    {
                        hasMyParameters = true;
                    }
                }
                xDataList.Dispose();
            }

            return hasMyParameters;
        }

        /// <summary>
        /// Adds the grading xdata to a polyline
        /// </summary>
        /// <param name="parentHandle">The handle to store in the xdata of the polyline</param>
        /// <param name="id">The handle of the polyline</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddXDataPolyline(Handle parentHandle, Handle id)
        {
            //start transaction
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            //start a transaction
            using (Transaction trans1 = doc.TransactionManager.StartTransaction())
            {
                //create regapp
                CreateRegAppIfMissing("TELBEZO-Grader");

                ObjectId entityId = db.GetObjectId(false, id, 0);

                using (Polyline poly = entityId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    //set obj as writable
                    var entity = trans1.GetObject(entityId, OpenMode.ForWrite);

                    //create xdata list
                    ResultBuffer xDataList = new ResultBuffer(
                        new TypedValue(1001, "TELBEZO-Grader"),
                        new TypedValue(1000, parentHandle.ToString()),
                        new TypedValue(1000, poly.Handle.ToString()));

                    //set new xdata
                    entity.XData = xDataList;

                    //commit
                    trans1.Commit();
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the grading xdata to a feature line
        /// </summary>
        /// <param name="famGuid">A Guid of the family the grading geometry belongs to</param>
        /// <param name="fl">The feature line that makes up the grading geometry</param>
        /// <param name="pl">The feature line that is was projected off of</param>
        /// <param name="isBackup">true if generating backup geometry</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddXDataFeatureLine(Guid famGuid, Handle fl, Handle pl, Boolean isBackup = false)
        {
            //start transaction
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            //start a transaction
            using (Transaction trans1 = doc.TransactionManager.StartTransaction())
            {
                //create regapp
                CreateRegAppIfMissing("TELBEZO-Grader");

                ObjectId parentLineId = db.GetObjectId(false, pl, 0);

                using (FeatureLine parentLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    ObjectId entityId = db.GetObjectId(false, fl, 0);
                    using (FeatureLine newLine = entityId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        //create xdata list
                        ResultBuffer xDataList = new ResultBuffer(
                            new TypedValue(1001, "TELBEZO-Grader"),
                            new TypedValue(1000, famGuid.ToString()),
                            new TypedValue(1000, parentLine.Handle.ToString()),
                            new TypedValue(1000, newLine.Handle.ToString()),
                            new TypedValue(1000, isBackup.ToString()));

                        //set new xdata
                        trans1.GetObject(entityId, OpenMode.ForWrite).XData = xDataList;

                        //commit
                        trans1.Commit();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Checks to see if a regapp already exists.
        /// Creates one if there is not currently one
        /// </summary>
        /// <param name="appName">The name of the registered application</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CreateRegAppIfMissing(string appName)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument; // your current autocad doc
            Database db = doc.Database;
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                using (RegAppTable regTable = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForRead))
                {
                    // The table is opened for read and upgraded only when the name is absent, so
                    // repeated calls add no duplicate record.
                    if (!regTable.Has(appName))
                    {
                        regTable.UpgradeOpen();
                        RegAppTableRecord regApp = new RegAppTableRecord();
                        regApp.Name = appName;
                        regTable.Add(regApp);
                        // The new record must be added to the transaction, or it will not be
                        // committed with the table.
                        tr.AddNewlyCreatedDBObject(regApp, true);
                    }
                }
                tr.Commit();
            }
        }
    }
}
