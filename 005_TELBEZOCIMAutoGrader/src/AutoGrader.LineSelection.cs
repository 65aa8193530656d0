/*
 * Lets the user choose the drawing lines a grading run works on, and builds such a list from
 * filter settings. Each of the two prompt methods resolves the handles already chosen to live
 * object ids and highlights them. It then takes the pickfirst selection if there is one, or else
 * prompts with a type filter. It returns the newly picked handles followed by any earlier handles
 * not picked again, and removes the highlight before committing. The filter method instead walks
 * model space, keeps feature lines whose property values pass include/exclude checks, and can drop
 * lines that GetXDataFromChildLine reports for a grading family. All three open their own
 * transaction on the active document and return a new collection without changing the one passed
 * in.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Line = Autodesk.AutoCAD.DatabaseServices.Line;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
using Arc = Autodesk.AutoCAD.DatabaseServices.Arc;

using TELBEZO.Wpf.Shared;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Prompts the end user to select child line(s) in the model space.
        /// Supports the following AutoCAD object types:
        ///     FeatureLine, Polyline and Line, Arc
        /// </summary>
        public static ObservableCollection<Handle> GetUserSelectedChildLineObjects(ObservableCollection<Handle> childLineHandles)
        {
            // Built fresh each call: new picks are added first, and the caller's handles are
            // appended afterwards.
            var resultingChildLineHandles = new ObservableCollection<Handle>();

            // Objects are only opened for read, to highlight them and to read their handles.
            using (Transaction trans = AcApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database blockTableDatabase = AcApp.DocumentManager
                    .MdiActiveDocument.Database;

                Editor ed = AcApp.DocumentManager
                        .MdiActiveDocument.Editor;

                // Only handles that resolve to objects that are not erased end up here, so only
                // those are highlighted and unhighlighted. The final merge still works from the
                // raw handle list.
                List<ObjectId> childLineIds = new List<ObjectId>();

                foreach (Handle handle in childLineHandles)
                {
                    // A handle with no object in this drawing, or whose object was erased, is left
                    // out.
                    if (blockTableDatabase.TryGetObjectId(handle, out ObjectId id) && !id.IsErased)
                    {
                        childLineIds.Add(id);
                    }
                }


                // Highlights the current picks so the user can see what is already chosen while
                // the prompt runs. Ids of any type outside these four branches are left as they
                // are. The same type chain runs again near the end to undo the highlight.
                foreach (ObjectId id in childLineIds)
                {
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        // Feature lines are opened as the broader Aec entity type. If the cast
                        // fails it gives null, and the object is simply not highlighted.
                        using (Autodesk.Aec.DatabaseServices.Entity featureLine = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                        {
                            if (featureLine != null)
                            {
                                featureLine.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                        {
                            if (polyline != null)
                            {
                                polyline.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                    {
                        using (var line = trans.GetObject(id, OpenMode.ForRead) as Line)
                        {
                            if (line != null)
                            {
                                line.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                    {
                        using (var arc = trans.GetObject(id, OpenMode.ForRead) as Arc)
                        {
                            if (arc != null)
                            {
                                arc.Highlight();
                            }
                        }
                    }
                }


                // SelectImplied returns the pickfirst set, meaning objects selected before the
                // command ran. Status Error means no such set exists.
                var selectImpliedResult = ed.SelectImplied();

                if (selectImpliedResult.Status == PromptStatus.Error)
                {

                    // The prompt is only shown when nothing was preselected.
                    var options = new PromptSelectionOptions()
                    {
                        MessageForAdding = "\nSelect child line(s)"
                    };

                    // Specify the type of objects that are allowed to be selected.
                    var filter = CreateSelectionFilter(new Type[] { typeof(FeatureLine), typeof(Polyline), typeof(Line), typeof(Arc) });
                    // A Cancel or other non-OK status adds no new picks, so only the earlier
                    // handles are returned.
                    selectImpliedResult = ed.GetSelection(options, filter);
                }
                else
                {
                    // A preselection is taken as it is, without the type filter, and cleared here
                    // so it does not stay selected. Objects of unsupported types in it fall
                    // through every branch below and are ignored.
                    ed.SetImpliedSelection(new ObjectId[] { });
                }

                if (selectImpliedResult.Status == PromptStatus.OK)
                {
                    try
                    {
                        // Feature lines are tested first, then polylines, lines and arcs, so each
                        // id is classified by the first class it derives from. Handle is read
                        // without a null check, which relies on the class test having matched the
                        // cast type.
                        foreach (ObjectId id in selectImpliedResult.Value.GetObjectIds())
                        {
                            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                            {
                                using (var featureLine = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                {
                                    resultingChildLineHandles.Add(featureLine.Handle);
                                }
                            }
                            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                            {
                                using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                                {
                                    resultingChildLineHandles.Add(polyline.Handle);
                                }
                            }
                            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                            {
                                using (var line = trans.GetObject(id, OpenMode.ForRead) as Line)
                                {
                                    resultingChildLineHandles.Add(line.Handle);
                                }
                            }
                            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                            {
                                using (var arc = trans.GetObject(id, OpenMode.ForRead) as Arc)
                                {
                                    resultingChildLineHandles.Add(arc.Handle);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Handles added before the failure stay in the result, and the merge and
                        // unhighlight below still run.
                        Commands.CivilAddIn.ExceptionHandler.Show(ex, "Getting user selected child line");
                    }
                }
                // Earlier handles are kept even if they did not resolve in this drawing, and
                // Contains stops duplicates. Example: earlier {A, B} and new picks {B, C} give {B,
                // C, A}.
                foreach(var handle in childLineHandles)
                {
                    if (!resultingChildLineHandles.Contains(handle))
                    {
                        resultingChildLineHandles.Add(handle);
                    }
                }
                // Undoes the highlight on the same ids that were highlighted before the prompt,
                // whatever the user picked.
                foreach (ObjectId id in childLineIds)
                {
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        using (Autodesk.Aec.DatabaseServices.Entity featureLine = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                        {
                            if (featureLine != null)
                            {
                                featureLine.Unhighlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                        {
                            if (polyline != null)
                            {
                                polyline.Unhighlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                    {
                        using (var line = trans.GetObject(id, OpenMode.ForRead) as Line)
                        {
                            if (line != null)
                            {
                                line.Unhighlight();
                            }
                        }
                    } else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                    {
                        using (var arc = trans.GetObject(id, OpenMode.ForRead) as Arc)
                        {
                            if (arc != null)
                            {
                                arc.Unhighlight();
                            }
                        }
                    }
                }



                // Nothing was opened for write, so the commit only ends the transaction.
                trans.Commit();
            }

            return resultingChildLineHandles;
        }

        /// <summary>
        /// Prompts the end user to select target line(s) in the model space.
        /// Supports the following AutoCAD object types:
        ///     FeatureLine, or Polyline when findPolylines is set
        /// </summary>
        public static ObservableCollection<Handle> GetUserSelectedTargetLines(ObservableCollection<Handle> targetLineHandles, bool findPolylines = false)
        {
            // Fresh result; the caller's handles are appended after the new picks.
            var resultingTargetLineHandles = new ObservableCollection<Handle>();

            using (Transaction trans = AcApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database blockTableDatabase = AcApp.DocumentManager
                    .MdiActiveDocument.Database;

                Editor ed = AcApp.DocumentManager.MdiActiveDocument.Editor;
                // Only handles that resolve to objects that are not erased; these drive the
                // highlight and unhighlight.
                List<ObjectId> targetLineIds = new List<ObjectId>();

                foreach (Handle handle in targetLineHandles)
                {
                    if (blockTableDatabase.TryGetObjectId(handle, out ObjectId id) && !id.IsErased)
                    {
                        targetLineIds.Add(id);
                    }
                }


                // Feature lines and polylines are highlighted whatever findPolylines is set to.
                foreach (ObjectId id in targetLineIds)
                {
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        using (Autodesk.Aec.DatabaseServices.Entity featureLine = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                        {
                            if (featureLine != null)
                            {
                                featureLine.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                        {
                            if (polyline != null)
                            {
                                polyline.Highlight();
                            }
                        }
                    }
                }


                // Status Error means there is no pickfirst selection, so the filtered prompt is
                // used.
                var selectImpliedResult = ed.SelectImplied();

                if (selectImpliedResult.Status == PromptStatus.Error)
                {
                    var options = new PromptSelectionOptions()
                    {
                        MessageForAdding = "\nSelect target line(s)"
                    };

                    // Specify the type of objects that are allowed to be selected.
                    var filter = !findPolylines ? CreateSelectionFilter(new Type[] { typeof(FeatureLine) }) : CreateSelectionFilter(new Type[] { typeof(Polyline) });



                    // With findPolylines false the prompt accepts only feature lines; with true,
                    // only polylines.
                    selectImpliedResult = ed.GetSelection(options, filter);

                }
                else
                {
                    // A preselection of either type is accepted regardless of findPolylines; the
                    // pickfirst set is then cleared.
                    ed.SetImpliedSelection(new ObjectId[] { });
                }

                if (selectImpliedResult.Status == PromptStatus.OK)
                {
                    try
                    {
                        // Feature lines are tested before polylines; ids of other types in a
                        // preselection are skipped.
                        foreach (ObjectId id in selectImpliedResult.Value.GetObjectIds())
                        {
                            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                            {
                                using (var featureLine = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
                                {
                                    resultingTargetLineHandles.Add(featureLine.Handle);
                                }
                            }
                            else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                            {
                                using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                                {
                                    resultingTargetLineHandles.Add(polyline.Handle);
                                }

                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Handles gathered before the exception are kept, and the merge still
                        // runs.
                        Commands.CivilAddIn.ExceptionHandler.Show(ex, "Getting user selected target line");
                    }
                }
                // Earlier handles not picked again are appended in their original order, including
                // ones that did not resolve. Example: earlier {A}, picked {B} gives {B, A}.
                foreach (var handle in targetLineHandles)
                {
                    if (!resultingTargetLineHandles.Contains(handle))
                    {
                        resultingTargetLineHandles.Add(handle);
                    }
                }
                // Removes the highlight set at the start, using the same resolved ids.
                foreach (ObjectId id in targetLineIds)
                {
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine))))
                    {
                        using (Autodesk.Aec.DatabaseServices.Entity featureLine = trans.GetObject(id, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
                        {
                            if (featureLine != null)
                            {
                                featureLine.Unhighlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (var polyline = trans.GetObject(id, OpenMode.ForRead) as Polyline)
                        {
                            if (polyline != null)
                            {
                                polyline.Unhighlight();
                            }
                        }
                    }
                }



                // The transaction only read and highlighted objects, so committing writes no
                // changes.
                trans.Commit();
            }

            return resultingTargetLineHandles;
        }


        /// <summary>
        /// Lists model-space feature lines whose layer, layer description, name, style and site
        /// values pass the filter settings. The object description is also checked when
        /// useObjectDescription is true. gradingFamilyGuid is only used when gradingFamilyName is
        /// given.
        /// </summary>
        public static ObservableCollection<Handle> GetFilterSelectedFeatureLines(FilterSettingsWrapper filterSettings, Guid gradingFamilyGuid, string? gradingFamilyName = null, bool useObjectDescription = false)
        {
            // Filled in model-space order, then possibly shrunk by the grading-family pass.
            var filteredLinesHandles = new ObservableCollection<Handle>();
            // This transaction is never committed; disposing it ends it, and nothing is written in
            // it.
            using (Transaction trans = AcApp.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database blockTableDatabase = AcApp.DocumentManager
                    .MdiActiveDocument.Database;

                using (var blockTable = trans.GetObject(blockTableDatabase.BlockTableId, OpenMode.ForRead) as BlockTable)
                {
                    using (var blockModelSpaceTableRecord = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
                    {
                        // Keeps ids whose class derives from FeatureLine but drops those whose
                        // exact class name matches SurveyFigure's. Comparing names excludes only
                        // that exact class, not classes derived from it.
                        var blockModelSpaceTableRecordFeatureLineObjectIds = blockModelSpaceTableRecord.Cast<ObjectId>().Where(id => (id.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine)))) && id.ObjectClass.Name != RXClass.GetClass(typeof(Autodesk.Civil.DatabaseServices.SurveyFigure)).Name).ToList();
                        var featureLineObjectInfos = new List<FeatureLineObjectInfo>();

                        // first create the object infos without filtering
                        foreach (var selectedObjectId in blockModelSpaceTableRecordFeatureLineObjectIds)
                        {
                            // One info object per id; the property values the checks below read
                            // come from it.
                            FeatureLineObjectInfo featureLineObjectInfo = new(selectedObjectId);

                            featureLineObjectInfos.Add(featureLineObjectInfo);
                        }

                        foreach (var featureLineObjectInfo in featureLineObjectInfos)
                        {
                            // Stays false unless every check passes.
                            bool includeInList = false;
                            if (useObjectDescription)
                            {
                                // The checks are joined with &&, so evaluation stops at the first
                                // property that fails and the line is left out.
                                includeInList = FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Layer"), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Layer Description"), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Name"), filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Style"), filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Site"), filterSettings.Site.Include, filterSettings.Site.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Object Description"), filterSettings.ObjectDescription.Include, filterSettings.ObjectDescription.Exclude);
                            } else
                            {
                                // Same checks as above without the object description, so the
                                // description has no effect on the result here.
                                includeInList = FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Layer"), filterSettings.Layer.Include, filterSettings.Layer.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Layer Description"), filterSettings.LayerDescription.Include, filterSettings.LayerDescription.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Name"), filterSettings.Name.Include, filterSettings.Name.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Style"), filterSettings.Style.Include, filterSettings.Style.Exclude) &&
                                   FeatureLineObjectInfo.ShouldInclude(featureLineObjectInfo.GetPropertyData("Site"), filterSettings.Site.Include, filterSettings.Site.Exclude);
                            }

                            // Each model-space id appears once, so the list holds no duplicate
                            // handles.
                            if (includeInList)
                            {
                                filteredLinesHandles.Add(featureLineObjectInfo.Handle);
                            }
                        }

                        // filter out lines that already belong to the grading family
                        if (gradingFamilyName != null)
                        {
                            // Walks backwards so removing an item does not shift the indices still
                            // to be visited.
                            for (int i = filteredLinesHandles.Count - 1; i >= 0; i--)
                            {
                                var handle = filteredLinesHandles[i];
                                // createIfNotFound is false; the handle came from a model-space id
                                // just read, so it resolves in this database.
                                var objectId = blockTableDatabase.GetObjectId(false, handle, 0);
                                // A true result from GetXDataFromChildLine for this name and guid
                                // marks the line for removal.
                                if (GetXDataFromChildLine(gradingFamilyName, gradingFamilyGuid, objectId))
                                {
                                    // Remove drops the first equal handle; since handles are
                                    // unique here, that is the one at index i.
                                    filteredLinesHandles.Remove(handle);
                                }
                            }
                        }
                    }
                }
            }

            // An empty collection is returned when model space has no matching feature lines or
            // every line is filtered out.
            return filteredLinesHandles;
        }
    }


}
