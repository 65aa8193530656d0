/*
 * Tags Civil 3D feature lines and polylines with TELBEZO extended data that links each child line
 * to its grading family and parent feature line, then uses that data to find and delete a family's
 * lines. AddXData writes a five-item record (app name, family guid, parent handle, own handle, end
 * flag), and AddXDataToFL writes a three-item one. Both first call
 * errorHandlingAddRegisteredApplication so the TELBEZO application name is registered.
 * ContainsXData reads the five-item record back, and HasXDataParent reads the three-item one.
 * EDNNFCFIEOCECGMIJKHBIJLOCEONCEEEPNPJ and HAFKBFJBBBOCNCHOKHOPHBFNMDLPIMPDKNCB both scan
 * model-space feature lines through ContainsXData: the first erases matches and the family's
 * surface breaklines after the user confirms, and the second only reports whether any linked child
 * exists.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Common;
using TELBEZO.CIM.AutoGrader.Controls;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.CIM.AutoGrader.Utilities;
using TELBEZO.CIM.AutoGrader.Views;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using LiveCharts;
using LiveCharts.Wpf;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using _Point = System.Windows.Point;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
        #region Deletion

        /// <summary>
        /// Recieves a <see cref="GradingFamilyWrapper"/> e
        /// delete all graded lines in the drawing for the family
        /// and the corresponding breaklines in the surface if
        /// one was selected
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EDNNFCFIEOCECGMIJKHBIJLOCEONCEEEPNPJ(GradingFamilyWrapper e)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
            Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // lst collects the ids to erase, while cAllObjects starts as every model-space feature
            // line and shrinks as lines move into lst. Later passes therefore only look at lines
            // not yet claimed.
            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> lst = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();
            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> cAllObjects = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();


            // This first transaction only reads model space, so committing it leaves the drawing
            // unchanged.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction trans = doc.TransactionManager.StartTransaction())
            {
                using (Autodesk.AutoCAD.DatabaseServices.BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead, false) as Autodesk.AutoCAD.DatabaseServices.BlockTable)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord blockRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)
                    {
                        // Filtering on ObjectClass picks out Civil 3D feature lines without
                        // opening each entity, so other entity types in model space are never
                        // considered by any later pass.
                        cAllObjects = blockRecord.Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().Where(id => id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))).ToList();
                    }
                }

                trans.Commit();
            }

            // Perpendicular grading of existing lines switches ContainsXData to match on the
            // parent handle plus the end flag, instead of the parent and child handle pair.
            bool gradingFamilyPerpendicular = false;
            if (e.GradingType == GradingTypeEnum.Perpendicular && e.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
            {
                gradingFamilyPerpendicular = true;
            }

            // ContainsXData opens objects with ObjectId.GetObject, which needs an active top
            // transaction, so both matching passes run inside readTrans.
            using (Autodesk.AutoCAD.DatabaseServices.Transaction readTrans = doc.TransactionManager.StartTransaction())
            {
            foreach (Autodesk.AutoCAD.DatabaseServices.Handle gradingFamFlHandle in e.ParentFeatureLines)
            {
                // createIfNotFound is false, so the lookup does not create a new id for a parent
                // handle that is absent from the database.
                Autodesk.AutoCAD.DatabaseServices.ObjectId gradingFLID = db.GetObjectId(false, gradingFamFlHandle, 0);

                // Walking backwards lets a match be removed from cAllObjects without shifting
                // indexes still to be visited. For example, with 5 lines and a match at index 3,
                // indexes 2, 1 and 0 are unchanged by the removal.
                for (int i = cAllObjects.Count - 1; i >= 0; --i)
                {
                    Autodesk.AutoCAD.DatabaseServices.ObjectId cObject = cAllObjects[i];

                    if (ContainsXData(e.FamilyName, e.FamilyGuid, cObject, gradingFLID, gradingFamilyPerpendicular))
                    {
                        lst.Add(cObject);
                        cAllObjects.Remove(cObject);
                    }
                }
            }

            // The leftover lines are scanned for any that carry this family's guid or name without
            // a link to a listed parent. One such line is enough to prompt the user.
            bool linesFond = false;

            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId cObject in cAllObjects)
            {
                if (ContainsXData(e.FamilyName, e.FamilyGuid, cObject, default(Autodesk.AutoCAD.DatabaseServices.ObjectId), gradingFamilyPerpendicular))
                {
                    linesFond = true;
                    break;
                }
            }

            bool deleteXDataOnLines = false;

            if (linesFond)
            {
                if (System.Windows.Forms.MessageBox.Show("This family has an unknown number of lines existing within the drawing it is\n" +
                " likely that these lines represent graded lines that were graded before the Grader recieved provisional\n" +
                " development grading, while holding agreement to allowing both grading scripts to function.\n\n" +
                "Assuming they are Application Grading Lines, would you like to select these lines and add them to the \n" +
                "menu to be deleted?", "Found Duplicate Lines", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    deleteXDataOnLines = true;
                }
            }

            // After a Yes, those unlinked family lines move into lst the same way as the linked
            // ones, so they are erased together.
            if (deleteXDataOnLines)
            {
                for (int i = cAllObjects.Count - 1; i >= 0; --i)
                {
                    Autodesk.AutoCAD.DatabaseServices.ObjectId cObject = cAllObjects[i];

                    if (ContainsXData(e.FamilyName, e.FamilyGuid, cObject, default(Autodesk.AutoCAD.DatabaseServices.ObjectId), gradingFamilyPerpendicular))
                    {
                        lst.Add(cObject);
                        cAllObjects.Remove(cObject);
                    }
                }
            }
            readTrans.Commit();
            }
            // The count shown is the size of lst after both passes. Answering No leaves the
            // drawing untouched, and the breakline cleanup further down depends on this same
            // answer.
            var result = System.Windows.Forms.MessageBox.Show("Ready to delete " + lst.Count.ToString() + " applicable feature lines from memory.\n\n", "Final Execution", MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // The document lock is held for the whole erase transaction, since the database is
                // written outside a command context.
                using (doc.LockDocument())
                {
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = doc.TransactionManager.StartTransaction())
                    {
                        // A default handle means no surface was selected, in which case lines are
                        // erased without opening or rebuilding any surface.
                        if (e.SelectedSurface != default(Autodesk.AutoCAD.DatabaseServices.Handle))
                        {
                            Autodesk.AutoCAD.DatabaseServices.ObjectId surfaceId = db.GetObjectId(false, e.SelectedSurface, 0);

                            // The surface is opened for write in the same transaction as the
                            // erasures, so it can be rebuilt once its source lines are gone.
                            using (TinSurface cSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                            {
                                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId cObject in lst)
                                {
                                    using (Autodesk.AutoCAD.DatabaseServices.Entity DBObject = (Autodesk.AutoCAD.DatabaseServices.Entity)acTrans.GetObject(cObject, OpenMode.ForWrite))
                                    {
                                        if (DBObject != null)
                                        {
                                            cAllObjects.Remove(cObject);
                                            DBObject.Erase();
                                        }
                                    }
                                }
                                // Rebuild runs once, after every line in lst has been erased, not
                                // once per line.
                                cSurface.Rebuild();
                                lst.Clear();

                            }
                        }
                        else
                        {
                            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId cObject in lst)
                            {
                                using (Autodesk.AutoCAD.DatabaseServices.Entity DBObject = (Autodesk.AutoCAD.DatabaseServices.Entity)acTrans.GetObject(cObject, OpenMode.ForWrite))
                                {
                                    if (DBObject != null)
                                    {
                                        cAllObjects.Remove(cObject);
                                        DBObject.Erase();
                                    }
                                }
                            }
                        }
                        acTrans.Commit();
                    }
                }
            }

            // Runs only when the user confirmed deletion, so the family's breaklines are removed
            // from the surface together with the lines.
            using (doc.LockDocument())
            using (Autodesk.AutoCAD.DatabaseServices.Transaction surfaceTrans = doc.TransactionManager.StartTransaction())
            if (result == System.Windows.Forms.DialogResult.Yes && e.SelectedSurface != default(Autodesk.AutoCAD.DatabaseServices.Handle))
            {
                // The surface is looked up again by handle because the erase transaction above has
                // already been disposed.
                Autodesk.AutoCAD.DatabaseServices.ObjectId surfaceId = db.GetObjectId(false, e.SelectedSurface, 0);

                using (TinSurface cSurface = surfaceId.GetObject(OpenMode.ForWrite) as TinSurface)
                {
                    // Breaklines are matched by description: the custom text when the family uses
                    // a custom description, otherwise the family name. Only definitions whose
                    // description equals this string are removed.
                    string description = "";
                    if (e.BreaklineSettings.SelectedFamilyDescription == Enums.FamilyDescriptionEnum.CustomDescription)
                    {
                        description = e.BreaklineSettings.DescriptionText;
                    }
                    else
                    {
                        description = e.FamilyName;
                    }

                    // Count is re-read on every pass, and i steps back after RemoveAt so the item
                    // sliding into the freed slot is checked. With matches at 2 and 3, removing 2
                    // moves the old 3 to index 2; i drops to 1 and then returns to 2.
                    for (int i = 0; i < cSurface.BreaklinesDefinition.Count; i++)
                    {
                        if (cSurface.BreaklinesDefinition[i].Description == description)
                        {
                            cSurface.BreaklinesDefinition.RemoveAt(i);
                            i--;
                        }
                    }
                    cSurface.Rebuild();
                }
                surfaceTrans.Commit();
            }

            // Flushing graphics and regenerating makes the erased lines and the rebuilt surface
            // show in the editor without further user action.
            doc.TransactionManager.EnableGraphicsFlush(true);
            doc.TransactionManager.QueueForGraphicsFlush();
            Utils.FlushGraphics();

            editor.Regen();
        }
        #endregion


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HAFKBFJBBBOCNCHOKHOPHBFNMDLPIMPDKNCB(GradingFamilyWrapper e, ProgressEventArgs eventArgs, bool forceDisregardPerpendicular = false)
        {
            // cancel becomes true once any model-space feature line carries a record linking it to
            // one of the family's parents. Nothing resets it to false afterwards.
            bool cancel = false;

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            // This list holds the ids of the family's parent feature lines, resolved from their
            // handles, and it drives the outer loop below.
            List<Autodesk.AutoCAD.DatabaseServices.ObjectId> cChildrenOfGradingFamily = new List<Autodesk.AutoCAD.DatabaseServices.ObjectId>();


            using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = doc.TransactionManager.StartTransaction())
            {
                using (Autodesk.AutoCAD.DatabaseServices.BlockTable blockTable = acTrans.GetObject(db.BlockTableId, OpenMode.ForRead, false) as Autodesk.AutoCAD.DatabaseServices.BlockTable)
                {
                    using (Autodesk.AutoCAD.DatabaseServices.BlockTableRecord blockRecord = acTrans.GetObject(blockTable[BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)
                    {
                        foreach (Autodesk.AutoCAD.DatabaseServices.Handle gradingFamFlHandle in e.ParentFeatureLines)
                        {
                            Autodesk.AutoCAD.DatabaseServices.ObjectId gradingFLID = db.GetObjectId(false, gradingFamFlHandle, 0);
                            cChildrenOfGradingFamily.Add(gradingFLID);
                        }

                        List<Autodesk.AutoCAD.DatabaseServices.ObjectId> cAllLinesInDrawing = blockRecord.Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().Where(id => id.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))).ToList();

                        bool gradingFamilyPerpendicular = false;
                        // forceDisregardPerpendicular lets a caller apply the parent and child
                        // handle check even to a perpendicular family grading existing lines.
                        if (!forceDisregardPerpendicular && e.GradingType == GradingTypeEnum.Perpendicular && e.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
                        {
                            gradingFamilyPerpendicular = true;
                        }

                        // flIndex starts at 1 so the last parent reports 100 percent. With 4
                        // parents, integer division gives progress values of 25, 50, 75 and 100.
                        int flIndex = 1;


                        // Iterate through all grading family FLs
                        foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId gradingFamFlHandle in cChildrenOfGradingFamily)
                        {
                            // update progress
                            RaiseProgressEvent(eventArgs, "Checking lines...", "Analyzing drawing for children.", flIndex * 100 / cChildrenOfGradingFamily.Count);

                            // Each parent is tested against every feature line in the drawing, so
                            // the work grows with the number of parents times the number of lines.
                            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId cObject in cAllLinesInDrawing)
                            {
                                // Iterate through all FLs in drawing
                                if (ContainsXData(e.FamilyName, e.FamilyGuid, cObject, gradingFamFlHandle, gradingFamilyPerpendicular))
                                {
                                    cancel = true;
                                    // The break only leaves this inner scan. The outer loop still
                                    // visits every parent and raises its progress event after a
                                    // child has been found.
                                    break;
                                }
                            }

                            flIndex++;
                        }
                    }
                }

                // The transaction only reads, so committing it leaves the drawing unchanged.
                acTrans.Commit();
            }

            return cancel;
        }

        /// <summary>
        /// Reads the "TELBEZO" xdata laid out by AddXData: app name, guid or family name, parent
        /// handle, child handle, end flag. With a parent id it also requires the handles to match;
        /// with a default id, guid or name alone is enough.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ContainsXData(string familyName, Guid guid, ObjectId cObject, ObjectId gradingFLID, bool gradingFamilyPerpendicular = false)
        {
            bool flag = false;
            ResultBuffer xData;

            // Both openErased and forceOpenOnLockedLayer are false here. Only the TELBEZO xdata is
            // kept, and the DBObject is disposed before that data is examined.
            using (DBObject oDBO = cObject.GetObject(OpenMode.ForRead, false, false))
            {
                xData = oDBO.GetXDataForApplication("TELBEZO");
            }

            // A line without any TELBEZO xdata never matches, whatever the other arguments are.
            if (xData == null)
            {
                flag = false;
            }
            else
            {
                // A real parent id selects the strict handle check. A default id falls through to
                // the guid-or-name check used to find unlinked family lines.
                if (gradingFLID != default(ObjectId))
                {
                    using (Autodesk.Civil.DatabaseServices.FeatureLine gradingFamFl = gradingFLID.GetObject(OpenMode.ForRead) as FeatureLine)
                    {

                        using (FeatureLine cFL = cObject.GetObject(OpenMode.ForRead) as FeatureLine)
                        {

                            // The record needs at least four items and the app name first. Index 1
                            // holds the family id, index 2 the parent handle and index 3 the
                            // child's own handle, in the order AddXData writes them.
                            TypedValue[] data = xData.AsArray();
                            if (data != null && data.Count() >= 4 && data[0].Value.ToString() == "TELBEZO")
                            {
                                string stringOne = data[1].Value.ToString();
                                // The guid is compared first and the family name second, so a
                                // record tagged with either one is accepted. Both branches apply
                                // the same handle rules.
                                if (stringOne == guid.ToString())
                                {
                                    string stringTwo = data[2].Value.ToString();
                                    string stringThree = data[3].Value.ToString();

                                    if (gradingFamilyPerpendicular)
                                    {
                                        // In perpendicular mode the stored child handle is not
                                        // compared. The record only needs the parent handle and an
                                        // end flag equal to bool.TrueString, which is how AddXData
                                        // stores isEnd set to true.
                                        if (stringTwo == gradingFamFl.Handle.ToString() && data[4].Value.ToString() == bool.TrueString)
                                        {
                                            flag = true;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the stored child handle must equal the handle
                                        // of the line the record sits on, so a record whose stored
                                        // child handle differs from its own line does not match.
                                        if (stringTwo == gradingFamFl.Handle.ToString() && stringThree == cFL.Handle.ToString())
                                        {
                                            flag = true;
                                        }
                                    }
                                }
                                else if (stringOne == familyName)
                                {
                                    string stringTwo = data[2].Value.ToString();
                                    string stringThree = data[3].Value.ToString();

                                    if (gradingFamilyPerpendicular)
                                    {
                                        if (stringTwo == gradingFamFl.Handle.ToString() && data[4].Value.ToString() == bool.TrueString)
                                        {
                                            flag = true;
                                        }
                                    }
                                    else
                                    {
                                        if (stringTwo == gradingFamFl.Handle.ToString() && stringThree == cFL.Handle.ToString())
                                        {
                                            flag = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Ran when checking for lines
                    TypedValue[] data = xData.AsArray();
                    // Only the family id is tested here. Any record whose second item equals the
                    // guid string or the family name matches, regardless of handles or end flag.
                    if (data != null && data.Count() >= 4 && data[0].Value.ToString() == "TELBEZO")
                    {
                        string stringOne = data[1].Value.ToString();
                        if (stringOne == guid.ToString())
                        {
                            flag = true;
                        }
                        else if (stringOne == familyName)
                        {
                            flag = true;
                        }
                    }
                }

                // The buffer is disposed only when xdata was found, since the null case has
                // nothing to release.
                xData.Dispose();
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddXData(Guid guid, Handle currentLine, Handle gradingFamFl, bool isEnd = false)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;
            using (Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
            {
                // The TELBEZO name must be in the RegApp table before xdata is stored under it.
                // The helper starts and commits its own nested transaction to ensure this.
                errorHandlingAddRegisteredApplication("TELBEZO");
                var gradingObjectId = db.GetObjectId(false, gradingFamFl, 0);

                // The parent and child are opened just to read their Handle, so the stored handles
                // are those resolved from gradingFamFl and currentLine.
                using (FeatureLine gradingFLFl = gradingObjectId.GetObject(OpenMode.ForRead) as FeatureLine)
                {
                    var c_ObjectId = db.GetObjectId(false, currentLine, 0);

                    using (var cFL = c_ObjectId.GetObject(OpenMode.ForWrite) as FeatureLine)
                    {
                        // Item order matters because ContainsXData reads the guid at index 1, the
                        // parent handle at 2, the child handle at 3 and the end flag at 4.
                        // isEnd.ToString yields the text compared with bool.TrueString.
                        ResultBuffer rb = new ResultBuffer(new TypedValue[]
                        {
                        new TypedValue((int)DxfCode.ExtendedDataRegAppName, "TELBEZO"),
                        new TypedValue((int)DxfCode.ExtendedDataAsciiString, guid.ToString()),
                        new TypedValue((int)DxfCode.ExtendedDataAsciiString, gradingFLFl.Handle.ToString()),
                        new TypedValue((int)DxfCode.ExtendedDataAsciiString, cFL.Handle.ToString()),
                        new TypedValue((int)DxfCode.ExtendedDataAsciiString, isEnd.ToString())
                        });

                        // Assigning XData replaces any existing TELBEZO record on the line instead
                        // of adding to it.
                        acTrans.GetObject(c_ObjectId, OpenMode.ForWrite).XData = rb;
                        acTrans.Commit();
                        // Returning inside the using blocks still disposes both lines and the
                        // transaction, after the commit has stored the xdata.
                        return;
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasXDataParent(Handle gradingFamilyHandle, ObjectId breaklineID)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            // The transaction is disposed by the using block without a commit. Since nothing is
            // written, the drawing is unchanged either way.
            Transaction acTrans = doc.TransactionManager.StartTransaction();
            bool flag = false;
            using (acTrans)
            {
                ResultBuffer xData;
                Handle breaklineHandle = new Handle();

                using (DBObject oDBO = breaklineID.GetObject(OpenMode.ForRead, false, false))
                {
                    xData = oDBO.GetXDataForApplication("TELBEZO");
                    // The object's own handle is kept so the second stored handle can be compared
                    // with the object that carries it.
                    breaklineHandle = oDBO.Handle;
                }

                if (xData == null)
                {
                    flag = false;
                    // Returning inside the using block still disposes the transaction.
                    return flag;
                }

                TypedValue[] data = xData.AsArray();

                // This reads the three-item layout written by AddXDataToFL, with the parent handle
                // at index 1 and the object's own handle at index 2.
                if (data != null && data.Count() >= 3 && data[0].Value.ToString() == "TELBEZO")
                {
                    string stringOne = data[1].Value.ToString();
                    string stringTwo = data[2].Value.ToString();

                    // Both conditions must hold: the parent handle matches, and the stored handle
                    // is this object's own handle.
                    if (stringOne == gradingFamilyHandle.ToString() && stringTwo == breaklineHandle.ToString())
                    {
                        flag = true;
                    }
                }
                xData.Dispose();

                return flag;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddXDataToFL(Handle gradingFamFl, Handle totalFlHandle)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database;

            using (Transaction acTrans = doc.Database.TransactionManager.StartTransaction())
            {
                // Registration happens first so the record below can be stored under TELBEZO.
                errorHandlingAddRegisteredApplication("TELBEZO");
                var objId = db.GetObjectId(false, totalFlHandle, 0);

                // totalFlHandle is resolved and opened as a Polyline, and its handle becomes the
                // second stored value.
                using (Polyline cFL = objId.GetObject(OpenMode.ForRead) as Polyline)
                {
                    // No guid or end flag is stored here, so ContainsXData's four-item check
                    // rejects these records while HasXDataParent accepts them.
                    ResultBuffer rb = new ResultBuffer(new TypedValue[]
                        {
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "TELBEZO"),
                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, gradingFamFl.ToString()),
                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, cFL.Handle.ToString())
                        });

                    // Setting XData replaces any earlier TELBEZO record on the object, the same
                    // way as in AddXData.
                    acTrans.GetObject(objId, OpenMode.ForWrite).XData = rb;
                    acTrans.Commit();
                    return;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void errorHandlingAddRegisteredApplication(string applicationName)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database db = acDoc.Database;

            using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
            {
                // The table is opened for read and upgraded only when the name is missing, so
                // repeated calls add no duplicate record.
                using (RegAppTable acRegAppTbl = (RegAppTable)acTrans.GetObject(db.RegAppTableId, OpenMode.ForRead, false))
                {
                    if (!acRegAppTbl.Has(applicationName))
                    {
                        acRegAppTbl.UpgradeOpen();
                        RegAppTableRecord acRegAppTblRec;
                        acRegAppTblRec = new RegAppTableRecord();
                        acRegAppTblRec.Name = applicationName;
                        acRegAppTbl.Add(acRegAppTblRec);
                        // AddNewlyCreatedDBObject hands the new record to the transaction, so the
                        // commit below keeps it in the table.
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }
                }
                acTrans.Commit();
            }
        }
    }
}
