/*
 * Lets a command read information from, and extend, sets of linear drawing objects picked in the
 * active AutoCAD document. One method prompts for a single entity and returns one of several
 * values, chosen by a kind string and two flags: the entity's layer name, its layer's description,
 * or, for feature lines, their own description, name or style name. The two Addition methods take
 * a list of handles, highlight the baseline objects that still exist, and ask the user for more
 * objects. They return a merged handle list with the picked handles first and the remaining
 * baseline handles after them. Each method opens its own transaction on the active document, only
 * reads objects, and commits before returning.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Wpf.Shared;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Entity = Autodesk.Aec.DatabaseServices.Entity;

namespace TELBEZO.CIM.AutoGrader
{
    internal partial class AutoGrader : ProgressReporter
    {
        /// <summary>
        /// Returns the requested text for one picked object, or an empty string when the prompt is
        /// cancelled or the kind does not apply to the picked type. isTakeInfoLinealRadial wins
        /// over isClipboard when both are true. "layer" and "description" work for every pickable
        /// type. "object description", "object name" and "object style" give a value only for
        /// feature lines.
        /// </summary>
        public static string GetBasicObjectInformation(string kind, bool isTakeInfoLinealRadial = false, bool isClipboard = false)
        {
            // Stays empty on every path that does not assign it, so callers get string.Empty
            // rather than null.
            string result = string.Empty;

            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;

                // Fallback prompt with an empty message and no class filter. It is kept when a
                // flag is set but kind is neither "layer" nor "description", so such calls accept
                // any entity.
                PromptEntityOptions feOptions = new PromptEntityOptions("");

                // The prompt is chosen before picking, so which object types can be picked depends
                // on the flags and on kind together.
                if (isTakeInfoLinealRadial)
                {
                    if (kind == "layer" || kind == "description")
                    {
                        feOptions = new PromptEntityOptions("Select a polyline/line/arc as basis for information" + Environment.NewLine);
                        feOptions.SetRejectMessage("Object type is not valid");
                        // Passing false also lets classes derived from FeatureLine through; the
                        // other three types must match exactly.
                        feOptions.AddAllowedClass(typeof(FeatureLine), false);
                        feOptions.AddAllowedClass(typeof(Polyline), true);
                        feOptions.AddAllowedClass(typeof(Line), true);
                        feOptions.AddAllowedClass(typeof(Arc), true);
                    }
                }
                else if (isClipboard)
                {
                    if (kind == "layer" || kind == "description")
                    {
                        // Clipboard mode restricts the pick to exact Polyline objects.
                        feOptions = new PromptEntityOptions("Select a polyline as lineal unit" + Environment.NewLine);
                        feOptions.SetRejectMessage("Object type is not valid");
                        feOptions.AddAllowedClass(typeof(Polyline), true);
                    }
                }
                else
                {
                    // With both flags false only feature lines can be picked, whatever the kind.
                    feOptions = new PromptEntityOptions("Select a feature line for lineal/radial information" + Environment.NewLine);
                    feOptions.SetRejectMessage("Object type is not valid");
                    feOptions.AddAllowedClass(typeof(FeatureLine), false);
                }

                PromptEntityResult feResult = editor.GetEntity(feOptions);

                // Any status other than OK, such as a cancelled prompt, skips all reads and
                // returns the empty result.
                if (feResult.Status == PromptStatus.OK)
                {
                    // These tests compare classes for exact equality, so a subclass of Polyline,
                    // Line or Arc is not caught here and falls through to the feature line branch
                    // below.
                    if (feResult.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(Polyline))))
                    {
                        ObjectId feId = feResult.ObjectId;

                        using (Polyline pl = feId.GetObject(OpenMode.ForRead) as Polyline)
                        {
                            if (kind == "layer")
                            {
                                result = pl.Layer;
                            }
                            else if (kind == "description")
                            {
                                // For "description" the layer table record is opened, so the
                                // layer's own description is returned rather than a property of
                                // the picked object.
                                using (LayerTableRecord layer = pl.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                                {
                                    result = layer.Description;
                                }
                            }
                        }
                    }
                    else if (feResult.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(Line))))
                    {
                        ObjectId feId = feResult.ObjectId;

                        using (Line ln = feId.GetObject(OpenMode.ForRead) as Line)
                        {
                            if (kind == "layer")
                            {
                                result = ln.Layer;
                            }
                            else if (kind == "description")
                            {
                                using (LayerTableRecord layer = ln.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                                {
                                    result = layer.Description;
                                }
                            }
                        }
                    }
                    else if (feResult.ObjectId.ObjectClass.Equals(RXObject.GetClass(typeof(Arc))))
                    {
                        ObjectId feId = feResult.ObjectId;

                        using (Arc arc = feId.GetObject(OpenMode.ForRead) as Arc)
                        {
                            if (kind == "layer")
                            {
                                result = arc.Layer;
                            }
                            else if (kind == "description")
                            {
                                using (LayerTableRecord layer = arc.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                                {
                                    result = layer.Description;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every other picked object ends up here. With a flag set and kind not "layer"
                        // or "description" the prompt has no class filter, so any other object casts
                        // to null and the result stays empty.
                        ObjectId featureId = feResult.ObjectId;

                        // A class derived from FeatureLine passes the first and third prompt
                        // filters and is read here, because the exact class checks above do not
                        // match it.
                        using (FeatureLine fl = featureId.GetObject(OpenMode.ForRead) as FeatureLine)
                        {
                            // A failed cast yields the empty string before any kind is checked.
                            if (fl == null)
                            {
                                result = string.Empty;
                            }
                            else if (kind == "layer")
                            {
                                result = fl.Layer;
                            }
                            else if (kind == "description")
                            {
                                using (LayerTableRecord layer = fl.LayerId.GetObject(OpenMode.ForRead) as LayerTableRecord)
                                {
                                    result = layer.Description;
                                }
                            }
                            else if (kind == "object description")
                            {
                                // The three "object ..." kinds read properties of the feature line
                                // itself, so they give a value only through this branch.
                                result = fl.Description;
                            }
                            else if (kind == "object name")
                            {
                                result = fl.Name;
                            }
                            else if (kind == "object style")
                            {
                                result = fl.StyleName;
                            }
                        }
                    }
                }

                // Nothing was opened for write. The commit only ends the transaction that the
                // ObjectId.GetObject calls above need as their top transaction.
                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Returns the baseline handles extended by objects the user picks. Picked handles come
        /// first, in selection order, followed by baseline handles that were not picked. For
        /// example, baseline [A, B] and a pick of [B, C] give [B, C, A]. A cancelled pick returns
        /// the baseline alone.
        /// </summary>
        public static ObservableCollection<Handle> AdditionForLineals(ObservableCollection<Handle> baseline)
        {
            ObservableCollection<Handle> result = new ObservableCollection<Handle>();

            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = doc.Database;
                Editor editor = doc.Editor;

                // Holds ids of baseline objects that still exist and is used only for highlighting
                // and unhighlighting. Erased ones are left out here, but their handles still reach
                // the result in the merge at the end.
                List<ObjectId> lstBaseline = new List<ObjectId>();

                foreach (Handle handle in baseline)
                {
                    // The false argument asks only for an existing id, without creating one for an
                    // unknown handle.
                    ObjectId id = db.GetObjectId(false, handle, 0);
                    if (!id.IsErased)
                    {
                        lstBaseline.Add(id);
                    }
                }

                // Highlighting shows the current baseline while the user picks more; objects that
                // do not cast to the Entity type imported here are skipped.
                foreach (ObjectId id in lstBaseline)
                {
                    // Erased objects were left out above, so every id here can be opened.
                    using (Entity fl = transaction.GetObject(id, OpenMode.ForRead, false) as Entity)
                    {
                        if (fl != null)
                        {
                            fl.Highlight();
                        }
                    }
                }

                // Clearing the pickfirst set first means SelectImplied below normally returns
                // Error, so the user is prompted instead of a preselection being taken over.
                editor.SetImpliedSelection(Array.Empty<ObjectId>());

                PromptSelectionResult select = editor.SelectImplied();

                if (select.Status == PromptStatus.Error)
                {
                    // The count shown is baseline.Count, which includes any handles whose objects
                    // were erased.
                    PromptSelectionOptions otions = new PromptSelectionOptions
                    {
                        MessageForAdding = $"Select Feature Lines \nTotal Selected [{baseline.Count}]:"
                    };

                    // The names passed are DXF entity names for feature lines, lightweight
                    // polylines and lines.
                    SelectionFilter selectionFilter = GenerateFilterOnBlock(new List<string>
                    {
                        "FEATURELINE",
                        "LWPOLYLINE",
                        "LINE"
                    });
                    // GetSelection applies the filter while picking, so objects of other types do
                    // not enter the selection set.
                    select = editor.GetSelection(otions, selectionFilter);
                }
                else
                {
                    // Reached only when SelectImplied did not return Error; the pickfirst set is
                    // cleared again so nothing stays selected after this method.
                    editor.SetImpliedSelection(Array.Empty<ObjectId>());
                }

                if (select.Status == PromptStatus.OK)
                {
                    // If reading the selection throws, the add-in's handler shows the message and
                    // the loop stops there. Handles added before the failure are kept, and the
                    // merge below still runs.
                    try
                    {
                        foreach (ObjectId featureId in select.Value.GetObjectIds())
                        {
                            using (FeatureLine fl = featureId.GetObject(OpenMode.ForRead) as FeatureLine)
                            {
                                result.Add(fl.Handle);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ((AddIn)Commands.CurrentAddIn()).ExceptionHandler.Show(ex,
                            "An error occurred while adjusting additional profiles.");
                    }
                }

                // Where is evaluated lazily against the growing result. A handle repeated in
                // baseline is therefore added only once, and baseline handles the user picked
                // again are not duplicated.
                foreach (Handle item in baseline.Where(item => !result.Contains(item)))
                {
                    result.Add(item);
                }

                // Uses the same ids and the same cast as the highlighting pass, so each object
                // highlighted above is unhighlighted here.
                foreach (ObjectId id in lstBaseline)
                {
                    using (Entity fl = transaction.GetObject(id, OpenMode.ForRead, false) as Entity)
                    {
                        if (fl != null)
                        {
                            fl.Unhighlight();
                        }
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Works like AdditionForLineals but accepts feature lines, polylines, lines and arcs. The
        /// pickfirst set is not cleared before SelectImplied, so a selection made before the call
        /// is taken as the pick without prompting.
        /// </summary>
        public static ObservableCollection<Handle> AdditionForRadials(ObservableCollection<Handle> baseline)
        {
            ObservableCollection<Handle> result = new ObservableCollection<Handle>();

            using (Transaction transaction = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Editor editor = Application.DocumentManager.MdiActiveDocument.Editor;

                // As in AdditionForLineals, erased baseline objects are left out of highlighting,
                // but their handles are still merged into the result.
                List<ObjectId> lstBaseline = new List<ObjectId>();

                foreach (Handle handle in baseline)
                {
                    ObjectId id = db.GetObjectId(false, handle, 0);
                    if (!id.IsErased)
                    {
                        lstBaseline.Add(id);
                    }
                }

                foreach (ObjectId id in lstBaseline)
                {
                    // Each baseline id is tested by class so it can be cast to a matching type;
                    // ids of any other class are neither highlighted nor unhighlighted.
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                    {
                        using (Entity fl = transaction.GetObject(id, OpenMode.ForRead, false) as Entity)
                        {
                            if (fl != null)
                            {
                                fl.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (Polyline fl = transaction.GetObject(id, OpenMode.ForRead, false) as Polyline)
                        {
                            if (fl != null)
                            {
                                fl.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                    {
                        using (Line fl = transaction.GetObject(id, OpenMode.ForRead, false) as Line)
                        {
                            if (fl != null)
                            {
                                fl.Highlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                    {
                        using (Arc arc = transaction.GetObject(id, OpenMode.ForRead, false) as Arc)
                        {
                            if (arc != null)
                            {
                                arc.Highlight();
                            }
                        }
                    }
                }

                PromptSelectionResult select = editor.SelectImplied();

                // Error means there was no preselection, so the user is prompted; a preselection
                // gives OK and skips the prompt.
                if (select.Status == PromptStatus.Error)
                {
                    PromptSelectionOptions otions = new PromptSelectionOptions
                    {
                        MessageForAdding = $"Select lineals and Radials"
                    };

                    // This overload of the filter helper takes the four managed types instead of
                    // DXF names.
                    SelectionFilter selectionFilter = GenerateFilterOnBlock(new System.Type[]
                    {
                        typeof(FeatureLine),
                        typeof(Polyline),
                        typeof(Line),
                        typeof(Arc),
                    });
                    select = editor.GetSelection(otions, selectionFilter);
                }
                else
                {
                    // The preselection was used as the pick, so it is cleared to leave nothing
                    // selected afterwards.
                    editor.SetImpliedSelection(Array.Empty<ObjectId>());
                }

                if (select.Status == PromptStatus.OK)
                {
                    try
                    {
                        // Feature lines are tested first. A selected object outside the four
                        // tested classes adds no handle. Exceptions are reported as in
                        // AdditionForLineals, and handles added before a failure are kept.
                        foreach (ObjectId lastId in select.Value.GetObjectIds())
                        {
                            if (lastId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                            {
                                using (FeatureLine fl = lastId.GetObject(OpenMode.ForRead) as FeatureLine)
                                {
                                    result.Add(fl.Handle);
                                }
                            }
                            else if (lastId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                            {
                                using (Polyline fl = lastId.GetObject(OpenMode.ForRead) as Polyline)
                                {
                                    result.Add(fl.Handle);
                                }
                            }
                            else if (lastId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                            {
                                using (Line fl = lastId.GetObject(OpenMode.ForRead) as Line)
                                {
                                    result.Add(fl.Handle);
                                }
                            }
                            else if (lastId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                            {
                                using (Arc fl = lastId.GetObject(OpenMode.ForRead) as Arc)
                                {
                                    result.Add(fl.Handle);
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ((AddIn)Commands.CurrentAddIn()).ExceptionHandler.Show(ex,
                            "An error occurred while adjusting additional profiles.");
                    }
                }

                // Same lazy merge as in AdditionForLineals: picked handles first, then unpicked
                // baseline handles, each only once.
                foreach (Handle item in baseline.Where(item => !result.Contains(item)))
                {
                    result.Add(item);
                }

                // Mirrors the highlighting pass class by class, so each object highlighted above
                // is unhighlighted.
                foreach (ObjectId id in lstBaseline)
                {
                    if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(FeatureLine))))
                    {
                        using (Entity fl = transaction.GetObject(id, OpenMode.ForRead, false) as Entity)
                        {
                            if (fl != null)
                            {
                                fl.Unhighlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
                    {
                        using (Polyline fl = transaction.GetObject(id, OpenMode.ForRead, false) as Polyline)
                        {
                            if (fl != null)
                            {
                                fl.Unhighlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
                    {
                        using (Line fl = transaction.GetObject(id, OpenMode.ForRead, false) as Line)
                        {
                            if (fl != null)
                            {
                                fl.Unhighlight();
                            }
                        }
                    }
                    else if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
                    {
                        using (Arc fl = transaction.GetObject(id, OpenMode.ForRead, false) as Arc)
                        {
                            if (fl != null)
                            {
                                fl.Unhighlight();
                            }
                        }
                    }
                }

                // Only reads were done, so committing just closes the transaction before the
                // merged list is returned.
                transaction.Commit();
            }

            return result;
        }
    }
}
