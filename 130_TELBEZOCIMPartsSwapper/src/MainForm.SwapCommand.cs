/*
 * An AutoCAD Civil command that switches the catalog part type of selected pipe network parts to
 * match a template part the user picks, then copies data fields into each switched part. Control
 * runs through separate transactions in sequence: read the template's description, switch matching
 * parts while detached from the corridor, reattach them, then overwrite named fields in each
 * switched part's data record with values from a catalog part of the same description. The array
 * of switched ids is the state these steps share: an entry at index i is set only if selection i
 * was switched, and later steps skip the rest. An exception that escapes any step is handed to the
 * error-reporting helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using System.Collections;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Database = Autodesk.AutoCAD.DatabaseServices.Database;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;
using Autodesk.AutoCAD.Windows;
using TELBEZO.Util.ExceptionReporting;
using TELBEZO.Analytics;
using TELBEZO.Products;
using TELBEZO.Util.CommonDialogs;

[assembly: CommandClass(typeof(TELBEZO.CIM.PartsSwapper.MainForm))]
namespace TELBEZO.CIM.PartsSwapper
{
    internal partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// With UsePickSet, the selection prompt in step 2 can take a set of objects already
        /// selected before the command started instead of asking for a new one.
        /// </summary>
        [CommandMethod("TELBEZO_PartsSwapper", CommandFlags.UsePickSet | CommandFlags.Redraw | CommandFlags.Modal)]
        public void TELBEZO_PartsSwapper()
        {            
            try
            {
                // The command works on whichever drawing has focus when it is invoked.
                Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;

                Autodesk.AutoCAD.EditorInput.Editor ed = doc.Editor;

                //== Step 1: select a Pipe or Structure that you want to swap the part(s) with
                PromptEntityResult referencePartSelectionResult = ed.GetEntity("\nSelect a template part to create new parts from: ");
                // Cancelling or missing the pick ends the command before any transaction has been
                // opened.
                if (referencePartSelectionResult.Status != PromptStatus.OK) return;

                ObjectId referencePartId = referencePartSelectionResult.ObjectId;
                // Only the description is carried from the template into step 4. Candidates are
                // matched by this string, not by object or type.
                string referencePartDescription;

                using (Transaction tx = db.TransactionManager.StartTransaction())
                {
                    // The template must be a pipe network part. For any other entity the cast
                    // yields null, reading its description throws, and the outer handler reports
                    // it before anything is changed.
                    Autodesk.Civil.DatabaseServices.Part rp = tx.GetObject(referencePartId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;
                    referencePartDescription = rp.Description;
                    tx.Commit();
                }

                //== Step 2: select parts you want to change to the new part type
                PromptSelectionResult partsToChangeSelection = ed.GetSelection();

                // The selection is not filtered, so it may hold any entity. Entities that are not
                // parts are passed over by the null check in step 4.
                if (partsToChangeSelection.Status != PromptStatus.OK) return;

                // The ids stay in selection order, and index i links each selected id to its slot
                // in the switched array.
                ObjectId[] partsToChangeIDs = partsToChangeSelection.Value.GetObjectIds();
                // A new ObjectId array starts with every entry equal to ObjectId.Null. Example:
                // three parts are selected and only the second finds a match; the array ends as
                // [Null, id2, Null], and steps 5 and 6 touch only id2.
                ObjectId[] swappedParts = new ObjectId[partsToChangeIDs.Length];

                // Step 4: process and update parts
                using (Transaction tx = db.TransactionManager.StartTransaction())
                {
                    // All switches happen in one transaction and are committed together after the
                    // loop.
                    for (int i = 0; i < partsToChangeIDs.Length; i++)
                    {
                        // The part is opened for write because its corridor flag, description and
                        // type may change. For a selected entity that is not a part, the cast
                        // gives null and it is skipped.
                        Autodesk.Civil.DatabaseServices.Part curpart = tx.GetObject(partsToChangeIDs[i], OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part;
                        if (curpart != null)
                        {
                            // An exception thrown while one part is handled is caught here, and
                            // the loop goes on with the next selected part.
                            try
                            {
                                // Only part types offered by this part's own catalog can be
                                // chosen. If none has the template's description, the part keeps
                                // its type, its description and its corridor connection.
                                ObjectId[] switchableParts = curpart.GetAvailableParts();
                                foreach (ObjectId objectId in switchableParts)
                                {
                                    Autodesk.Civil.DatabaseServices.Part curswitchpart = tx.GetObject(objectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part;
                                    if (curswitchpart != null)
                                    {
                                        // The == comparison is ordinal and case-sensitive, so
                                        // descriptions that differ only in case or spacing do not
                                        // match.
                                        if (curswitchpart.Description == referencePartDescription)
                                        {
                                            // The first available part whose description matches
                                            // exactly wins, and the search stops there. If several
                                            // share the description, their order in
                                            // GetAvailableParts decides which one is used.
                                            // The part is detached from the corridor before its
                                            // type is switched. Step 5 reattaches the parts that
                                            // were switched.
                                            curpart.ConnectToCorridor = false;
                                            // Step 6 reads the description back from this part
                                            // when it looks up the data source.
                                            curpart.Description = referencePartDescription;
                                            // The part is switched to the catalog entry found
                                            // above, identified by its id.
                                            curpart.SwitchPartType(objectId, false);
                                            // Recording the id at the same index is what marks
                                            // this selection as switched for steps 5 and 6.
                                            swappedParts[i] = partsToChangeIDs[i];
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (Exception e) { }
                        }
                    }
                    // Committing here makes the switched types and descriptions visible to the
                    // separate transactions that follow.
                    tx.Commit();
                }

                // Step 5: connect the parts to the corridor
                using (Transaction tx = db.TransactionManager.StartTransaction())
                {
                    // Only parts switched in step 4 are reconnected; a part that found no match
                    // was never detached.
                    for (int i = 0; i < swappedParts.Length; i++)
                    {
                        // Null entries are selections that were not switched in step 4.
                        if (!swappedParts[i].IsNull)
                        {
                            // The part is reopened because the step 4 transaction has already been
                            // committed and its objects can no longer be used.
                            Autodesk.Civil.DatabaseServices.Part curpart = tx.GetObject(swappedParts[i], OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part;
                            try
                            {
                                // Each reconnection is attempted on its own, so a failure on one
                                // part still lets the others reconnect.
                                curpart.ConnectToCorridor = true;
                            }
                            catch (Exception ae) { }
                        }
                    }
                    tx.Commit();
                }

                // Step 6: update data fields
                using (Transaction tx = db.TransactionManager.StartTransaction())
                {
                    // The template's runtime type, structure or pipe, decides which set of fields
                    // is copied. Its dimensions decide whether the diameter fields are copied.
                    Autodesk.Civil.DatabaseServices.Part referencePart = tx.GetObject(referencePartId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;
                    for (int i = 0; i < swappedParts.Length; i++)
                    {
                        if (!swappedParts[i].IsNull)
                        {
                            Autodesk.Civil.DatabaseServices.Part currpart = tx.GetObject(swappedParts[i], OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part;
                            if (currpart != null)
                            {
                                // Fields are edited in place in this record and written back to
                                // the part at the end of this iteration.
                                PartDataRecord pdrOld = currpart.PartData;
                                // This stays null unless a catalog part matching the switched
                                // part's description is found below.
                                PartDataRecord pdrNew = null;

                                // if you selected a structure, use these data fields
                                if (referencePart is Autodesk.Civil.DatabaseServices.Structure)
                                {
                                    // The query keeps available structures whose description
                                    // equals the part's description, which step 4 set to the
                                    // template's. Grouping by that same description produces at
                                    // most one group, so it yields at most one part: the first
                                    // match in catalog order. Example: three catalog structures
                                    // share the description, and only the first is used.
                                    IEnumerable<Autodesk.Civil.DatabaseServices.Part> avaliableParts = from p in currpart.GetAvailableParts()
                                                                                                       let s = tx.GetObject(p, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part
                                                                                                       where s is Autodesk.Civil.DatabaseServices.Structure && s.Description == currpart.Description
                                                                                                       group s by (s as Autodesk.Civil.DatabaseServices.Part).Description into g
                                                                                                       select g.First<Autodesk.Civil.DatabaseServices.Part>();

                                    // The data record of the matched catalog part is the source of
                                    // every value copied below.
                                    if (avaliableParts.ToList<Autodesk.Civil.DatabaseServices.Part>().Count > 0)
                                        pdrNew = (tx.GetObject(avaliableParts.ToList<Autodesk.Civil.DatabaseServices.Part>()[0].ObjectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part).PartData;
                                    
                                    // The inner-diameter fields are copied only when the template
                                    // structure's inner diameter is positive. At zero the part
                                    // keeps its old values.
                                    double innerDiameter = (referencePart as Autodesk.Civil.DatabaseServices.Structure).InnerDiameterOrWidth;


                                    // always called
                                    if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                        pdrOld.RecordFields.FirstOrDefault(delegate (PartDataField p)
                                        {
                                            // This selects the first field named either shape code
                                            // or operational shape code, and puts the new type's
                                            // first field of those names into it, so a record that
                                            // holds only one of them copies that one. A null result
                                            // throws on assignment.
                                            return p.Name.Equals("TELBEZO-SHAPE-CODE") || p.Name.Equals("TELBEZO-OPERATIONAL-SHAPE-CODE");
                                        }).FieldValue = pdrNew.RecordFields.FirstOrDefault(t => t.Name == "TELBEZO-SHAPE-CODE" || t.Name == "TELBEZO-OPERATIONAL-SHAPE-CODE").FieldValue;

                                    // only if iDiameter
                                    if (innerDiameter > 0)
                                    {
                                        // Each lookup below expects the field name at most once.
                                        // SingleOrDefault throws when a name occurs twice, and a
                                        // missing field gives null, so the assignment throws.
                                        // Steps 4 and 5 are already committed, so a throw here
                                        // discards only this step's field edits, for every part.
                                        if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                            pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                            {
                                                return p.Name.Equals("TELBEZO-INNER-DIAMETER-NOMINAL");
                                            }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-INNER-DIAMETER-NOMINAL").FieldValue;
                                        if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                            pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                            {
                                                return p.Name.Equals("TELBEZO-INNER-DIAMETER-ACTUAL");
                                            }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-INNER-DIAMETER-ACTUAL").FieldValue;
                                    }
                                    // The depth and wall-thickness fields are copied for every
                                    // structure, whatever its inner diameter.
                                    if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                        pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                        {
                                            return p.Name.Equals("TELBEZO-DEPTH-NOMINAL");
                                        }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-DEPTH-NOMINAL").FieldValue;
                                    if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                        pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                        {
                                            return p.Name.Equals("TELBEZO-DEPTH-ACTUAL");
                                        }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-DEPTH-ACTUAL").FieldValue;
                                    if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                        pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                        {
                                            return p.Name.Equals("TELBEZO-WALL-THICKNESS-NOMINAL");
                                        }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-WALL-THICKNESS-NOMINAL").FieldValue;
                                    if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                        pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                        {
                                            return p.Name.Equals("TELBEZO-WALL-THICKNESS-ACTUAL");
                                        }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-WALL-THICKNESS-ACTUAL").FieldValue;
                                }
                                else if (referencePart is Autodesk.Civil.DatabaseServices.Pipe) // if you selected a pipe, use these data fields
                                {
                                    // This is the same lookup as the structure branch, restricted
                                    // to pipes. It yields at most one catalog pipe, the first
                                    // whose description matches.
                                    IEnumerable<Autodesk.Civil.DatabaseServices.Part> avaliableParts = from p in currpart.GetAvailableParts()
                                                                                                       let s = tx.GetObject(p, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part
                                                                                                       where s is Autodesk.Civil.DatabaseServices.Pipe && s.Description == currpart.Description
                                                                                                       group s by (s as Autodesk.Civil.DatabaseServices.Part).Description into g
                                                                                                       select g.First<Autodesk.Civil.DatabaseServices.Part>();

                                    if (avaliableParts.ToList<Autodesk.Civil.DatabaseServices.Part>().Count > 0)
                                        pdrNew = (tx.GetObject(avaliableParts.ToList<Autodesk.Civil.DatabaseServices.Part>()[0].ObjectId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Part).PartData;

                                    double innerDiameter = (referencePart as Autodesk.Civil.DatabaseServices.Pipe).InnerDiameterOrWidth;
                                    // For a pipe, only the template's outer diameter decides
                                    // whether the diameter fields are copied.
                                    double outerDiameter = (referencePart as Autodesk.Civil.DatabaseServices.Pipe).OuterDiameterOrHeight;

                                    // only if outer diameter
                                    if (outerDiameter > 0)
                                    {
                                        // The nominal and actual diameters are copied only when
                                        // the template pipe's outer diameter is greater than zero.
                                        // At zero the old values stay.
                                        if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                            pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                            {
                                                return p.Name.Equals("TELBEZO-PIPE-DIAM-NOM");
                                            }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-PIPE-DIAM-NOM").FieldValue;
                                        if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                            pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                            {
                                                return p.Name.Equals("TELBEZO-PIPE-DIAM-ACTUAL");
                                            }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-PIPE-DIAM-ACTUAL").FieldValue;
                                    }
                                }

                                // always update shape code
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Any(p => p.Name == "TELBEZO-SHAPE-CODE") && pdrNew.RecordFields.Any(t => t.Name == "TELBEZO-SHAPE-CODE"))
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        // For structures the shape code was already set above.
                                        // This sets it again by its own name, so each of the two
                                        // shape codes gets its own value; a code that either
                                        // record lacks is skipped.
                                        return p.Name.Equals("TELBEZO-SHAPE-CODE");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-SHAPE-CODE").FieldValue;
                                // Like the shape code above, this copy checks that the field
                                // exists in both records, so a record without it is left as it is
                                // instead of throwing.
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Any(p => p.Name == "TELBEZO-OPERATIONAL-SHAPE-CODE") && pdrNew.RecordFields.Any(t => t.Name == "TELBEZO-OPERATIONAL-SHAPE-CODE"))
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-OPERATIONAL-SHAPE-CODE");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-OPERATIONAL-SHAPE-CODE").FieldValue;

                                // always called
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-INLET-AREA-ACTUAL");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-INLET-AREA-ACTUAL").FieldValue;

                                // From here on, the fields are copied for pipes and structures
                                // alike, each looked up by exact name in both records.
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-JUNCTION-WASTE-LOSS-COEF");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-JUNCTION-WASTE-LOSS-COEF").FieldValue;
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-LENGTH-ACTUAL");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-LENGTH-ACTUAL").FieldValue;
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-MITERED-ANGLE-ACTUAL");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-MITERED-ANGLE-ACTUAL").FieldValue;
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-SLOPE-ACTUAL");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-SLOPE-ACTUAL").FieldValue;
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-WALL-THICKNESS-ACTUAL");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-WALL-THICKNESS-ACTUAL").FieldValue;
                                if (pdrOld.RecordFields != null && pdrOld.RecordFields.Count > 0)
                                    pdrOld.RecordFields.SingleOrDefault(delegate (PartDataField p)
                                    {
                                        return p.Name.Equals("TELBEZO-ROUGHNESS-COEFFICIENT-ACTUAL");
                                    }).FieldValue = pdrNew.RecordFields.SingleOrDefault(t => t.Name == "TELBEZO-ROUGHNESS-COEFFICIENT-ACTUAL").FieldValue;
                                // The edited record is assigned back only after every copy above
                                // has succeeded for this part.
                                currpart.PartData = pdrOld;
                            }
                        }
                    }
                    // One commit stores the field updates of every switched part together.
                    tx.Commit();
                }
            }            
            catch (System.Exception ex)
            {
                // This handler covers all steps. Transactions committed before the exception keep
                // their changes; only the transaction that was open at the time is discarded.
                TELBEZO.Util.ExceptionReporting.ErrorReporting.ShowError(ex);                
            }
        }        
    }
}
