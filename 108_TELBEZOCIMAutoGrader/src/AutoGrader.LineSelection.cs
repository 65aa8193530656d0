/*
 * Gives the grading tool three interactive pickers in the active AutoCAD drawing. One reads a
 * layer name or layer description from a single picked entity, or the name, description or style
 * of a feature line. The other two build handle lists of feature lines or of general linework.
 * Each method opens a transaction on the active document's database only to read objects, and none
 * of them commits it. The two list pickers follow one path: resolve the incoming handles to ids
 * and highlight them, take the implied selection or prompt with a filter, collect handles, append
 * earlier handles not yet present, then unhighlight. Each returns a new collection and only reads
 * the caller's collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Products.Model.Autograder;
using TELBEZO.Util;
using TextBox = System.Windows.Controls.TextBox;
using TELBEZO.Products.Model;
using Entity = Autodesk.Aec.DatabaseServices.Entity;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Prompts for an entity and returns the requested property of it.
        /// </summary>
        /// <param name="selectionType"></param>
        /// <param name="allowLinework"></param>
        /// <param name="polylinesOnly"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSelectedEntityProperty(string selectionType, bool allowLinework = false, bool polylinesOnly = false)
        {
            // Stays empty when the prompt is cancelled or when selectionType matches none of the
            // cases below for the picked class.
            string methodResult = string.Empty;
            // The transaction is needed because ObjectId.GetObject below opens objects through the
            // top transaction. Nothing is written, so it is disposed without a commit.
            using (var acTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var acEd = Application.DocumentManager.MdiActiveDocument.Editor;

                // These default options have an empty message and no class restriction. They are
                // used as they are whenever no branch below replaces them, for example when
                // allowLinework is true and selectionType is neither of the two line types.
                PromptEntityOptions acPromptEntityOptions1 = new PromptEntityOptions("");

                // allowLinework takes precedence over polylinesOnly: when both are true, only this
                // branch is considered.
                if (allowLinework)
                {
                    if (selectionType == SELECT_SOURCE_LINE_STYLE ||
                        selectionType == SELECT_SOURCE_LINE_LAYER_DESCRIPTION)
                    {
                        // The prompt message, the reject message and the allowed classes are set
                        // together here. The same reject message is used in all three branches.
                        acPromptEntityOptions1 = new PromptEntityOptions
                            (ObfuscatedString.ObsufacatedString(334));
                        acPromptEntityOptions1.SetRejectMessage(ObfuscatedString.ObsufacatedString(436));
                        // Passing false for FeatureLine also accepts classes derived from it.
                        // Passing true for the other three accepts only those exact classes.
                        acPromptEntityOptions1.AddAllowedClass(typeof(FeatureLine), false);
                        acPromptEntityOptions1.AddAllowedClass(typeof(Polyline), true);
                        acPromptEntityOptions1.AddAllowedClass(typeof(Line), true);
                        acPromptEntityOptions1.AddAllowedClass(typeof(Arc), true);
                    }
                }
                else if (polylinesOnly)
                {
                    if (selectionType == SELECT_SOURCE_LINE_STYLE ||
                        selectionType == SELECT_SOURCE_LINE_LAYER_DESCRIPTION)
                    {
                        acPromptEntityOptions1 = new PromptEntityOptions
                            (ObfuscatedString.ObsufacatedString(498));
                        acPromptEntityOptions1.SetRejectMessage(ObfuscatedString.ObsufacatedString(436));
                        // The match is exact, so only Polyline itself can be picked here, not
                        // other polyline classes.
                        acPromptEntityOptions1.AddAllowedClass(typeof(Polyline), true);
                    }
                }
                else
                {
                    // Without either flag, only feature lines and their derived classes can be
                    // picked, and these options are set up whatever selectionType is.
                    acPromptEntityOptions1 = new PromptEntityOptions
                        (ObfuscatedString.ObsufacatedString(550));
                    acPromptEntityOptions1.SetRejectMessage(ObfuscatedString.ObsufacatedString(436)
                        );
                    acPromptEntityOptions1.AddAllowedClass(typeof(FeatureLine), false);
                }

                // Waits until the user picks an entity of an allowed class or cancels. A pick of
                // any other class shows the reject message.
                PromptEntityResult acSSPrompt = acEd.GetEntity(acPromptEntityOptions1);

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    // Dispatch compares the exact runtime class with Equals, so a class derived
                    // from Polyline, Line or Arc falls through to the final branch.
                    if (acSSPrompt.ObjectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline))))
                    {
                        var acEntId = acSSPrompt.ObjectId;

                        using (var acEnt = acEntId.GetObject(OpenMode.ForRead) as Polyline)
                        {
                            // For plain linework only the two line selection types produce a
                            // value, and the alignment types leave the result empty. The style
                            // type returns the entity's layer name.
                            if (selectionType == SELECT_SOURCE_LINE_STYLE)
                            {
                                methodResult = acEnt.Layer;
                            }
                            else if (selectionType == SELECT_SOURCE_LINE_LAYER_DESCRIPTION)
                            {
                                // The layer record is opened through the entity's LayerId because
                                // the description lives on the record, while the layer name is
                                // available on the entity itself.
                                using (var acLyr =
                                        (acEnt.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord))
                                {
                                    methodResult = acLyr.Description;
                                }
                            }
                        }
                    }
                    else if (acSSPrompt.ObjectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line))))
                    {
                        var acEntId = acSSPrompt.ObjectId;

                        using (var acEnt = acEntId.GetObject(OpenMode.ForRead) as Line)
                        {
                            if (selectionType == SELECT_SOURCE_LINE_STYLE)
                            {
                                methodResult = acEnt.Layer;
                            }
                            else if (selectionType == SELECT_SOURCE_LINE_LAYER_DESCRIPTION)
                            {
                                using (var acLyr =
                                        (acEnt.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord))
                                {
                                    methodResult = acLyr.Description;
                                }
                            }
                        }
                    }
                    else if (acSSPrompt.ObjectId.ObjectClass.Equals(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Arc))))
                    {
                        // Applies the same two lookups as the Polyline and Line branches, this
                        // time to an Arc.
                        var acEntId = acSSPrompt.ObjectId;

                        using (var acEnt = acEntId.GetObject(OpenMode.ForRead) as Arc)
                        {
                            if (selectionType == SELECT_SOURCE_LINE_STYLE)
                            {
                                methodResult = acEnt.Layer;
                            }
                            else if (selectionType == SELECT_SOURCE_LINE_LAYER_DESCRIPTION)
                            {
                                using (var acLyr =
                                        (acEnt.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord))
                                {
                                    methodResult = acLyr.Description;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every class not matched above lands here and is read as a FeatureLine.
                        // This is the only branch that also answers the three alignment selection
                        // types.
                        var acEntId = acSSPrompt.ObjectId;

                        using (var acEnt = acEntId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            if (selectionType == SELECT_SOURCE_LINE_STYLE)
                            {
                                methodResult = acEnt.Layer;
                            }
                            else if (selectionType == SELECT_SOURCE_LINE_LAYER_DESCRIPTION)
                            {
                                using (var acLyr =
                                        (acEnt.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord))
                                {
                                    methodResult = acLyr.Description;
                                }
                            }
                            else if (selectionType == SELECT_ALIGNMENT_DESCRIPTION)
                            {
                                // The alignment cases read the feature line's own Description,
                                // Name and StyleName instead of layer data.
                                methodResult = acEnt.Description;
                            }
                            else if (selectionType == SELECT_ALIGNMENT_NAME)
                            {
                                methodResult = acEnt.Name;
                            }
                            else if (selectionType == SELECT_ALIGNMENT_STYLE)
                            {
                                methodResult = acEnt.StyleName;
                            }
                        }
                    }
                }
            }


            // Example: picking a Line whose layer has description X, with
            // SELECT_SOURCE_LINE_LAYER_DESCRIPTION, returns X. Cancelling the prompt returns the
            // empty string.
            return methodResult;
        }

        /// <summary>
        /// Lets the user add feature lines to the given selection.
        /// </summary>
        /// <param name="currentHandles"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> SelectFeatureLines(ObservableCollection<Handle> currentHandles)
        {
            // The newly selected handles go in first, then earlier handles not already present, so
            // new picks lead the order.
            var methodResult = new ObservableCollection<Handle>();

            using (Transaction acTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                var acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
                var acDoc = Application.DocumentManager.MdiActiveDocument.Editor;

                // The ids are resolved once and reused by both the highlight and the unhighlight
                // pass, which keeps the two passes in step.
                var objIds = new List<ObjectId>();

                foreach (var curHandle in currentHandles)
                {
                    // createIfNotFound is false, so the handle is only looked up.
                    var objId = acCurDb.GetObjectId(false, curHandle, 0);
                    objIds.Add(objId);
                }

                foreach (var objId in objIds)
                {
                    // Highlighting the existing set shows the user which entities are already
                    // chosen while picking more. Any entity type is highlighted, and a failed cast
                    // is skipped.
                    using (var mySite = acTrans.GetObject(objId, OpenMode.ForRead) as Entity)
                    {
                        if (mySite != null)
                        {
                            mySite.Highlight();
                        }
                    }
                }

                // The pickfirst set is cleared before SelectImplied reads it, so objects
                // pre-picked before this call are not taken as the new selection.
                acDoc.SetImpliedSelection(new ObjectId[0]);
                PromptSelectionResult acSStatus = acDoc.SelectImplied();

                // Only an Error status from SelectImplied leads to the filtered prompt. Any other
                // status skips the prompt and clears the pickfirst set instead.
                if (acSStatus.Status == PromptStatus.Error)
                {
                    var optSelect = new PromptSelectionOptions();

                    optSelect.MessageForAdding = ObfuscatedString.ObsufacatedString(674);

                    // BuildSelectionFilter builds the filter from three type strings, so the
                    // prompt accepts only objects that match them.
                    var acFeatLinesFilter = BuildSelectionFilter(new List<string>
                    {
                        ObfuscatedString.ObsufacatedString(724),
                        ObfuscatedString.ObsufacatedString(762),
                        ObfuscatedString.ObsufacatedString(810)
                    });

                    // This result replaces the implied one. If the user cancels, the status is not
                    // OK, so no new handles are added, but the earlier handles are still merged
                    // below.
                    acSStatus = acDoc.GetSelection(optSelect, acFeatLinesFilter);
                }
                else
                {
                    acDoc.SetImpliedSelection(new ObjectId[0]);
                }

                if (acSStatus.Status == PromptStatus.OK)
                {
                    try
                    {
                        // Each selected id is opened as a FeatureLine to read its handle. An
                        // exception on any id ends the loop, and the handles gathered before it
                        // are kept.
                        foreach (ObjectId myId in acSStatus.Value.GetObjectIds())
                        {
                            using (var feat =
                                myId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                methodResult.Add(feat.Handle);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is shown to the user instead of being thrown, so the merge and
                        // unhighlight steps below still run.
                        Common.ShowException(ex, ObfuscatedString.ObsufacatedString(876));
                    }
                }

                // Example: currentHandles {A, B} and a new selection {B, C} give {B, C, A}, and B
                // appears once. Contains is a linear scan, so the cost of this merge grows with
                // both counts.
                foreach (Handle curHandle in currentHandles)
                {
                    if (!methodResult.Contains(curHandle))
                    {
                        methodResult.Add(curHandle);
                    }
                }

                // Unhighlights the same ids highlighted earlier, so the highlight is removed
                // whether or not the user picked anything.
                foreach (ObjectId objId in objIds)
                {
                    using (Entity mySite = acTrans.GetObject(objId, OpenMode.ForRead) as Entity)
                    {
                        if (mySite != null)
                        {
                            mySite.Unhighlight();
                        }
                    }
                }
            }
            return methodResult;
        }

        /// <summary>
        /// Lets the user add feature lines, polylines, lines and arcs to the given selection.
        /// </summary>
        /// <param name="currentHandles"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObservableCollection<Handle> SelectLinework(ObservableCollection<Handle> currentHandles)
        {
            // Uses the same merge order as SelectFeatureLines: new picks first, then earlier
            // handles not already present.
            ObservableCollection<Handle> methodResult = new ObservableCollection<Handle>();

            using (Transaction acTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
                Editor acDoc = Application.DocumentManager.MdiActiveDocument.Editor;

                var objIds = new List<ObjectId>();

                foreach (Handle curHandle in currentHandles)
                {
                    ObjectId objId = acCurDb.GetObjectId(false, curHandle, 0);
                    objIds.Add(objId);
                }

                // Highlighting goes by class with IsDerivedFrom, so subclasses of the four types
                // count. Ids of any other class are left unhighlighted.
                foreach (ObjectId objId in objIds)
                {
                    if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine))))
                    {
                        using (Entity mySite = acTrans.GetObject(objId, OpenMode.ForRead) as Entity)
                        {
                            if (mySite != null)
                            {
                                mySite.Highlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var acEnt =
                            acTrans.GetObject(objId, OpenMode.ForRead) as Polyline)
                        {
                            if (acEnt != null)
                            {
                                acEnt.Highlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line))))
                    {
                        using (var acEnt =
                            acTrans.GetObject(objId, OpenMode.ForRead) as Line)
                        {
                            if (acEnt != null)
                            {
                                acEnt.Highlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Arc))))
                    {
                        using (var acEnt =
                            acTrans.GetObject(objId, OpenMode.ForRead) as Arc)
                        {
                            if (acEnt != null)
                            {
                                acEnt.Highlight();
                            }
                        }
                    }
                }

                // Unlike SelectFeatureLines, the pickfirst set is not cleared first, so objects
                // the user pre-picked are used in place of the prompt.
                PromptSelectionResult acSStatus = acDoc.SelectImplied();

                if (acSStatus.Status == PromptStatus.Error)
                {
                    PromptSelectionOptions optSelect = new PromptSelectionOptions();

                    optSelect.MessageForAdding = ObfuscatedString.ObsufacatedString(948);

                    // The type filter limits the prompt to the same four types that the collection
                    // loop below accepts.
                    SelectionFilter acFeatLinesFilter = BuildTypeSelectionFilter(new Type[]
                    {
                        typeof(FeatureLine),
                        typeof(Polyline),
                        typeof(Line),
                        typeof(Arc)
                    });

                    acSStatus = acDoc.GetSelection(optSelect, acFeatLinesFilter);
                }
                else
                {
                    // Clears the pickfirst set once it has been consumed, so the same objects are
                    // not applied again.
                    acDoc.SetImpliedSelection(new ObjectId[0]);
                }

                if (acSStatus.Status == PromptStatus.OK)
                {
                    try
                    {
                        // A pre-picked set is not type-filtered, so this IsDerivedFrom chain is
                        // what drops objects outside the four types. Those objects add no handle.
                        foreach (ObjectId myId in acSStatus.Value.GetObjectIds())
                        {
                            if (myId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine))))
                            {
                                using (FeatureLine feat =
                                    myId.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    methodResult.Add(feat.Handle);
                                }
                            }
                            else if (myId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline))))
                            {
                                using (Polyline acEnt =
                                    myId.GetObject(OpenMode.ForRead) as Polyline)
                                {
                                    methodResult.Add(acEnt.Handle);
                                }
                            }
                            else if (myId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line))))
                            {
                                using (Line acEnt =
                                    myId.GetObject(OpenMode.ForRead) as Line)
                                {
                                    methodResult.Add(acEnt.Handle);
                                }
                            }
                            else if (myId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Arc))))
                            {
                                using (Arc acEnt =
                                    myId.GetObject(OpenMode.ForRead) as Arc)
                                {
                                    methodResult.Add(acEnt.Handle);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // As in SelectFeatureLines, the error is reported, and the handles
                        // collected before it still reach the merge.
                        Common.ShowException(ex, ObfuscatedString.ObsufacatedString(994));
                    }
                }

                // Example: currentHandles {A} and a pick of {B, A} give {B, A}. A cancelled pick
                // returns a new collection holding just A.
                foreach (Handle curHandle in currentHandles)
                {
                    if (!methodResult.Contains(curHandle))
                    {
                        methodResult.Add(curHandle);
                    }
                }

                // Mirrors the highlight pass with the same class tests and null checks, so exactly
                // the entities highlighted above are unhighlighted.
                foreach (ObjectId objId in objIds)
                {
                    if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(FeatureLine))))
                    {
                        using (Entity mySite = acTrans.GetObject(objId, OpenMode.ForRead) as Entity)
                        {
                            if (mySite != null)
                            {
                                mySite.Unhighlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var acEnt =
                            acTrans.GetObject(objId, OpenMode.ForRead) as Polyline)
                        {
                            if (acEnt != null)
                            {
                                acEnt.Unhighlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Line))))
                    {
                        using (var acEnt =
                            acTrans.GetObject(objId, OpenMode.ForRead) as Line)
                        {
                            if (acEnt != null)
                            {
                                acEnt.Unhighlight();
                            }
                        }
                    }
                    else if (objId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Arc))))
                    {
                        using (var acEnt =
                            acTrans.GetObject(objId, OpenMode.ForRead) as Arc)
                        {
                            if (acEnt != null)
                            {
                                acEnt.Unhighlight();
                            }
                        }
                    }
                }
            }


            return methodResult;
        }
    }
}
