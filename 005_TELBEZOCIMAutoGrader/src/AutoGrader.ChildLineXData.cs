/*
 * Finds, tags and removes the feature lines that a grading family creates, using AutoCAD extended
 * data (XData) under the application name "AutoGrader". Child lines carry the family GUID, their
 * parent's handle, their own handle and a flag. Surface boundary polylines carry the surface
 * handle and their own handle. AddRegAppTableRecord registers the name before either add method
 * writes XData, and the matching lookup methods read it back by position.
 * ClearPreviouslyCreatedFamilyChildLines uses the child-line lookup to erase a family's children,
 * and orphans if the user agrees, then strips the family's breaklines from its surface and
 * redraws; DetermineIfFamilyChildLinesFound only reports whether any child exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.Wpf.Shared;
using DB = Autodesk.AutoCAD.DatabaseServices;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Autodesk.Civil.DatabaseServices;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Autodesk.AutoCAD.Runtime;
using AS = Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.Authentication.Shared;
using TELBEZO.C3D.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {

        /// <summary>
        /// Runs in stages, each with its own transaction: collect feature lines, claim this
        /// family's children per parent, optionally add orphans after asking, confirm and erase,
        /// then remove the family's breaklines from the selected surface and regenerate the
        /// display. Writes happen only under a document lock.
        /// </summary>
        public static void ClearPreviouslyCreatedFamilyChildLines(GradingFamilyWrapper gradingFamily)
        {
            AS.Document doc = AS.Core.Application.DocumentManager.MdiActiveDocument;
            DB.Database db = doc.Database;
            Editor ed = AS.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            List<ObjectId> linesToDelete = new List<ObjectId>();
            List<ObjectId> allFeatureLines = new List<ObjectId>();

            using (DB.Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (DB.BlockTable bt = trans.GetObject(db.BlockTableId,
                    OpenMode.ForRead) as DB.BlockTable)
                {
                    using (DB.BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace],
                        OpenMode.ForRead) as DB.BlockTableRecord)
                    {
                        // Takes every model space object whose class derives from FeatureLine,
                        // leaving out those whose class name is SurveyFigure's. This list is the
                        // candidate pool that the later loops shrink as lines are claimed.
                        allFeatureLines = (from ObjectId id in btr
                                           where id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))
                                           && id.ObjectClass.Name != (RXObject.GetClass(typeof(SurveyFigure))).Name
                                           select id).ToList();
                    }
                }
                trans.Commit();
            }


            // Grade-existing mode applies only to perpendicular families set to grade existing
            // lines. It changes how GetXDataFromChildLine matches a line to a parent: a stored
            // flag is checked instead of the child handle.
            bool isGradeExistingMethod = false;
            if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
            {
                if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                {
                    isGradeExistingMethod=true;
                }
            }
            // GetXDataFromChildLine opens objects with ObjectId.GetObject, which works through the
            // top transaction, so all matching below must run inside this transaction.
            using (DB.Transaction readTrans = doc.TransactionManager.StartTransaction())
            {
            foreach (Handle fLH in gradingFamily.ParentFeatureLines)
            {
                ObjectId parentFeatureLineId = db.GetObjectId(false, fLH, 0);

                // Walking the list backwards lets a matched id be removed without skipping the
                // next one. A line claimed by one parent leaves the pool, so it is added to the
                // delete list once even if several parents would match it.
                for (int i = allFeatureLines.Count - 1; i >= 0; i--)
                {
                    ObjectId featureLineId = allFeatureLines[i];
                    
                    if (GetXDataFromChildLine(gradingFamily.FamilyName, gradingFamily.FamilyGuid, featureLineId, parentFeatureLineId,isGradeExistingMethod))
                    {
                        linesToDelete.Add(featureLineId);
                        allFeatureLines.Remove(featureLineId);
                    }
                }                
            }

            // Whatever stays in the pool matched no selected parent. Passing an empty ObjectId
            // makes the lookup test only the family GUID or name, so any remaining line of this
            // family counts as an orphan; one hit is enough to ask the user.
            bool foundOrphanChildLinesCreatedWithThisFamily = false;
            foreach (ObjectId featureLineId in allFeatureLines)
            {
                if (GetXDataFromChildLine(gradingFamily.FamilyName, gradingFamily.FamilyGuid, featureLineId,new ObjectId(),isGradeExistingMethod))
                {
                    foundOrphanChildLinesCreatedWithThisFamily = true;
                    break;
                }
            }

            // Orphans are added only if the user answers Yes; otherwise they stay in the pool and
            // are left untouched.
            bool removeOrphanChildLines = false;
            if (foundOrphanChildLinesCreatedWithThisFamily)
            {
                DialogResult d = MessageBox.Show("There are child lines which were created using this family but not the selected parent lines, remove these also?", "Remove parentless child lines?", MessageBoxButtons.YesNo);
                if (d == DialogResult.Yes)
                {
                    removeOrphanChildLines = true;
                }
            }

            if (removeOrphanChildLines)
            {
                // Same family-only test as the orphan search above, but it collects every orphan
                // into the delete list instead of stopping at the first.
                for (int i = allFeatureLines.Count - 1; i >= 0; i--)
                {
                    ObjectId featureLineId = allFeatureLines[i];

                    if (GetXDataFromChildLine(gradingFamily.FamilyName, gradingFamily.FamilyGuid, featureLineId, new ObjectId(), isGradeExistingMethod))
                    {
                        linesToDelete.Add(featureLineId);
                        allFeatureLines.Remove(featureLineId);
                    }
                }
            }
            // Only reads happened in this transaction; committing ends it before the modal dialog
            // below.
            readTrans.Commit();
            }


            // The count includes orphans only when the user accepted them. If the user answers No,
            // nothing is erased and the breakline cleanup further down is skipped too.
            DialogResult deleteResult = MessageBox.Show("This will delete " + linesToDelete.Count + " child feature lines, continue?", "Remove child lines?", MessageBoxButtons.YesNo);
            if (deleteResult == DialogResult.Yes)
            {
                // The lock and the single transaction cover every erase, so all deletions commit
                // together.
                using (doc.LockDocument())
                {
                    using (DB.Transaction trans = doc.TransactionManager.StartTransaction())
                    {
                        // An empty Handle means no surface was chosen. With a surface, the lines
                        // are erased while the surface is open for write, the surface is rebuilt,
                        // and the list is cleared so the loop after this block erases nothing a
                        // second time.
                        if (gradingFamily.SelectedSurface != new Handle())
                        {
                            ObjectId surfaceId = db.GetObjectId(false, gradingFamily.SelectedSurface, 0);
                            using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                foreach (ObjectId lineId in linesToDelete)
                                {
                                    using (Entity lineToDelete = (Entity)trans.GetObject(lineId, OpenMode.ForWrite))
                                    {
                                        if (lineToDelete != null)
                                        {
                                            allFeatureLines.Remove(lineId);
                                            lineToDelete.Erase();
                                        }
                                    }
                                }
                                surface.Rebuild();
                                linesToDelete.Clear();
                            }
                        }

                        // This loop erases anything only when no surface is selected, since the
                        // surface branch empties the list.
                        foreach (ObjectId lineId in linesToDelete)
                        {
                            using (Entity lineToDelete = (Entity)trans.GetObject(lineId, OpenMode.ForWrite))
                            {
                                if (lineToDelete != null)
                                {
                                    allFeatureLines.Remove(lineId);
                                    lineToDelete.Erase();
                                }
                            }
                        }
                        trans.Commit();
                    }
                }
            }
            // When the user declined or no surface is set, this transaction is disposed without a
            // commit and nothing changes.
            using (doc.LockDocument())
            using (DB.Transaction surfaceTrans = doc.TransactionManager.StartTransaction())
            if (deleteResult == DialogResult.Yes && gradingFamily.SelectedSurface != new Handle())
            {
                ObjectId surfaceId = db.GetObjectId(false, gradingFamily.SelectedSurface, 0);
                using (TinSurface surface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                {
                    SurfaceDefinitionBreaklines surfaceBreaklines = surface.BreaklinesDefinition;
                    string importingFamilyName = gradingFamily.FamilyName;
                    // Breaklines are matched by a description equal to the family name. Iterating
                    // from the end keeps indices valid while RemoveAt shifts later entries down.
                    // Example: descriptions A, Fam, Fam for family Fam remove i=2, then i=1, and A
                    // stays at 0.
                    for (int i = surfaceBreaklines.Count - 1; i >= 0; i--)
                    {
                        if (surfaceBreaklines[i].Description == importingFamilyName)
                        {
                            surface.BreaklinesDefinition.RemoveAt(i);
                        }
                    }

                    surface.Rebuild();
                }
                surfaceTrans.Commit();
            }

            // Flushes queued graphics and regenerates so the erased lines and the rebuilt surface
            // show at once; this runs even when the user answered No.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Autodesk.AutoCAD.Internal.Utils.FlushGraphics();
            ed.Regen();

        }

        /// <summary>
        /// Returns true if any model space feature line carries this family's XData for any of its
        /// parent lines. ignoreGradeExisting forces the parent-and-child-handle match even for
        /// perpendicular grade-existing families. With no parent handles there are no progress
        /// events and the result is false.
        /// </summary>
        public static bool DetermineIfFamilyChildLinesFound(GradingFamilyWrapper gradingFamily, ProgressEventArgs e, bool ignoreGradeExisting=false)
        {
            bool foundChildLine = false;
            var db = AS.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (DB.Transaction trans = AS.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                using (DB.BlockTable bt = trans.GetObject(db.BlockTableId,
                    OpenMode.ForRead) as DB.BlockTable)
                {
                    using (DB.BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace],
                        OpenMode.ForRead) as DB.BlockTableRecord)
                    {


                        // Parent handles are resolved to ids up front so their count is known for
                        // the progress percentage.
                        List<ObjectId> parentFeatureLines = new List<ObjectId>();
                        foreach (Handle fLH in gradingFamily.ParentFeatureLines)
                        {
                            ObjectId fLId = db.GetObjectId(false, fLH, 0);
                            parentFeatureLines.Add(fLId);
                        }


                        var c1 = from ObjectId id in btr
                                 where id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine)))
                                 && id.ObjectClass.Name != (RXObject.GetClass(typeof(SurveyFigure))).Name
                                 select id;

                        var allFeatureLines = c1.ToList();

                        bool isGradeExistingMethod = false;
                        if (!ignoreGradeExisting)
                        {
                            if (gradingFamily.GradingType == GradingTypeEnum.Perpendicular)
                            {
                                if (gradingFamily.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                                {
                                    isGradeExistingMethod = true;
                                }
                            }
                        }

                        // Progress is raised before each parent is checked, counting from one so
                        // the last parent reaches 100. Example: 4 parents give 25, 50, 75 and 100
                        // through integer division.
                        int featureLinesCheckCount = 1;
                        foreach (ObjectId parentId in parentFeatureLines)
                        {
                            ProgressReporter.RaiseProgressEvent(e, "Checking for Child Lines..", "Please wait...", featureLinesCheckCount * 100 / parentFeatureLines.Count);
                            foreach (ObjectId featureLineId in allFeatureLines)
                            {
                                if (GetXDataFromChildLine(gradingFamily.FamilyName, gradingFamily.FamilyGuid, featureLineId, parentId, isGradeExistingMethod))
                                {
                                    foundChildLine = true;
                                    // This break only leaves the inner loop; the outer loop still
                                    // visits every parent, so progress reaches 100 even after an
                                    // early match.
                                    break;
                                }
                            }

                            featureLinesCheckCount++;
                        }
                    }
                }
                trans.Commit();
            }
            return foundChildLine;
        }

        /// <summary>
        /// Reads a line's "AutoGrader" XData and decides whether it belongs to the family, which
        /// matches when entry 1 equals the GUID string or the family name. With a parent id, entry
        /// 2 must also equal the parent's handle; grade-existing mode then needs entry 4 to read
        /// "True", otherwise entry 3 must equal the line's own handle. With the default ObjectId,
        /// the family match alone decides. Objects are opened through ObjectId.GetObject, so a top
        /// transaction must be open.
        /// </summary>
        private static bool GetXDataFromChildLine(string gradingFamilyName, Guid gradingFamilyGuid, ObjectId childLineId, ObjectId parentLineId = default, bool isGradeExistingMethod=false)
        {
            bool child = false;
            ResultBuffer rb;// definition of AutoGrader XDATA attached to given line;
            using (DBObject dbObj = childLineId.GetObject(OpenMode.ForRead))
            {
                // A null buffer means the object has no XData for this application, which counts
                // as not a child.
                rb = dbObj.GetXDataForApplication("AutoGrader");
            }
            if (rb == null)
            {
                child = false;
            }
            else
            {

                if (parentLineId != new ObjectId())
                {
                    using (var parentFeatureLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                    {
                        using (var childFeatureLine = childLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            var tvs = rb.AsArray();
                            // Fewer than four entries, or a first entry other than the application
                            // name, fails the match. Entries follow the order AddXDataToChildLine
                            // writes them: name, family GUID, parent handle, child handle, flag.
                            if (tvs != null && tvs.Count() >= 4 && tvs[0].Value.ToString() == "AutoGrader")
                            {
                                string featureLineGradingFamilyGuidFromXData = tvs[1].Value.ToString();
                                if (featureLineGradingFamilyGuidFromXData == gradingFamilyGuid.ToString())
                                {
                                    string parentLineHandleStringFromXData = tvs[2].Value.ToString();
                                    string childLineHandleStringFromXData = tvs[3].Value.ToString();
                                    if (isGradeExistingMethod)
                                    {
                                        // The child handle is not compared here. The stored flag
                                        // must read "True", which is what bool.ToString gives for
                                        // a line added with isPerpFamParallelLine set. The Count
                                        // check guards against a buffer with only four entries.
                                        if (parentLineHandleStringFromXData == parentFeatureLine.Handle.ToString() && tvs.Count() > 4 && tvs[4].Value.ToString() == bool.TrueString)
                                        {
                                            child = true;
                                        }
                                    }
                                    else
                                    {
                                        if (parentLineHandleStringFromXData == parentFeatureLine.Handle.ToString())
                                        {
                                            if (childLineHandleStringFromXData == childFeatureLine.Handle.ToString())
                                            {
                                                child = true;
                                            }
                                        }
                                    }

                                }
                                else if (featureLineGradingFamilyGuidFromXData == gradingFamilyName)
                                {
                                    // Same tests as the GUID branch, reached when entry 1 holds
                                    // the family name instead of the GUID string.
                                    string parentLineHandleStringFromXData = tvs[2].Value.ToString();
                                    string childLineHandleStringFromXData = tvs[3].Value.ToString();
                                    if (isGradeExistingMethod)
                                    {
                                        if (parentLineHandleStringFromXData == parentFeatureLine.Handle.ToString() && tvs.Count() > 4 && tvs[4].Value.ToString() == bool.TrueString)
                                        {
                                            child = true;
                                        }
                                    }
                                    else
                                    {
                                        if (parentLineHandleStringFromXData == parentFeatureLine.Handle.ToString() && childLineHandleStringFromXData == childFeatureLine.Handle.ToString())
                                        {
                                            child = true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {

                    // determine if any XData is found and if it matches AutoGrader
                    var tvs = rb.AsArray();
                    if (tvs != null && tvs.Count() >= 4 && tvs[0].Value.ToString() == "AutoGrader")
                    {
                        string featureLineGradingFamilyGuidFromXData = tvs[1].Value.ToString();
                        // AddXDataToChildLine stores the GUID with the same Guid.ToString call, so
                        // both sides use the same hyphenated form and compare equal.
                        if (featureLineGradingFamilyGuidFromXData == gradingFamilyGuid.ToString())
                        {
                            child = true;
                        }
                        else if (featureLineGradingFamilyGuidFromXData == gradingFamilyName)
                        {
                            child = true;
                        }
                    }
                }
                rb.Dispose();
            }
            return child;
        }

        /// <summary>
        /// Set specific list of data into given entity
        /// This will add the data to the entity, preserving any existing data
        /// </summary>
        private static void AddXDataToChildLine(Guid gradingFamilyGuid, Handle childLineHandle, Handle parentLineHandle, bool isPerpFamParallelLine = false)
        {
            // XData can only name a registered application, so the name is registered first;
            // AddRegAppTableRecord runs its own transaction nested inside this one.
            DB.Database db = AS.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (DB.Transaction trans = AS.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                AddRegAppTableRecord("AutoGrader");
                ObjectId parentLineId = db.GetObjectId(false, parentLineHandle, 0);
                using (var parentFeatureLine = parentLineId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    ObjectId childLineId = db.GetObjectId(false, childLineHandle, 0);
                    using (var childFeatureLine = childLineId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        // Code 1001 marks the application name. The four strings after it are read
                        // back by position in GetXDataFromChildLine, so their order must not
                        // change; the flag is stored as "True" or "False".
                        var rb = new ResultBuffer(new TypedValue(1001, "AutoGrader"), //"regapps" set during earlier routine in this module
                            new TypedValue((int)DxfCode.ExtendedDataAsciiString, gradingFamilyGuid.ToString()),
                            new TypedValue((int)DxfCode.ExtendedDataAsciiString, parentFeatureLine.Handle.ToString()),
                            new TypedValue((int)DxfCode.ExtendedDataAsciiString, childFeatureLine.Handle.ToString()),
                            new TypedValue((int)DxfCode.ExtendedDataAsciiString, isPerpFamParallelLine.ToString()));
                        trans.GetObject(childLineId, OpenMode.ForWrite).XData = rb;
                        trans.Commit();
                        // The commit comes before the return; leaving the using blocks then
                        // disposes the objects and ends the transaction.
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when a polyline's "AutoGrader" XData names the given surface handle and the
        /// polyline's own handle, in the layout AddXDataToSurfaceBoundary writes. Its own
        /// transaction gives polyId.GetObject a top transaction to open through.
        /// </summary>
        private static bool GetXDataFromSurfaceBoundary(Handle surfaceHandle, ObjectId polyId)
        {
            using (Transaction trans = AS.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                bool boundary = false;
                ResultBuffer rb;// definition of AutoGrader XDATA attached to given line;
                Handle polyHandle = new Handle();
                using (DBObject dbObj = polyId.GetObject(OpenMode.ForRead))
                {
                    rb = dbObj.GetXDataForApplication("AutoGrader");
                    polyHandle = dbObj.Handle;
                }
                if (rb == null)
                {
                    boundary = false;
                }
                else
                {
                    // determine if any XData is found and if it matches AutoGrader
                    var tvs = rb.AsArray();
                    // Needs at least three entries, read by position: application name, surface
                    // handle, polyline handle. Both handle strings must match for the polyline to
                    // count as this surface's boundary.
                    if (tvs != null && tvs.Count() >= 3 && tvs[0].Value.ToString() == "AutoGrader")
                    {
                        string surfaceHandleStringFromXData = tvs[1].Value.ToString();
                        string polyHandleStringFromXData = tvs[2].Value.ToString();
                        if (surfaceHandleStringFromXData == surfaceHandle.ToString() && polyHandleStringFromXData == polyHandle.ToString())
                        {
                            boundary = true;
                        }
                    }
                    rb.Dispose();
                }
                return boundary;
            }
        }

        /// <summary>
        /// Tags a polyline as a boundary of the given surface. The entries are positional and must
        /// stay in the order GetXDataFromSurfaceBoundary reads them.
        /// </summary>
        private static void AddXDataToSurfaceBoundary(Handle surfaceHandle, Handle boundaryHandle)
        {
            DB.Database db = AS.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (DB.Transaction trans = AS.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                AddRegAppTableRecord("AutoGrader");
                ObjectId polyId = db.GetObjectId(false, boundaryHandle, 0);
                using (var poly = polyId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    var rb = new ResultBuffer(new TypedValue(1001, "AutoGrader"), //"regapps" set during earlier routine in this module
                        new TypedValue((int)DxfCode.ExtendedDataAsciiString, surfaceHandle.ToString()),
                        new TypedValue((int)DxfCode.ExtendedDataAsciiString, poly.Handle.ToString()));
                    trans.GetObject(polyId, OpenMode.ForWrite).XData = rb;
                    trans.Commit();
                    return;
                }
            }
        }


        /// <summary>
        /// Adds a record for the name to the registered application table only if it is not already
        /// there, so repeated calls are harmless. The table is opened for read and upgraded only
        /// when a record must be added; the new record is added to the transaction so it commits
        /// with it.
        /// </summary>
        private static void AddRegAppTableRecord(string regAppName)
        {
            AS.Document doc = AS.Core.Application.DocumentManager.MdiActiveDocument;
            DB.Database db = doc.Database;
            // get the registered applications table
            using (DB.Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (DB.RegAppTable rat = (DB.RegAppTable)trans.GetObject(db.RegAppTableId,
                    OpenMode.ForRead, false))
                {
                    if (!rat.Has(regAppName))
                    {
                        rat.UpgradeOpen();
                        DB.RegAppTableRecord app = new DB.RegAppTableRecord();
                        app.Name = regAppName;
                        rat.Add(app);
                        trans.AddNewlyCreatedDBObject(app, true);
                    }
                }
                trans.Commit();
            }
        }




    }
}
