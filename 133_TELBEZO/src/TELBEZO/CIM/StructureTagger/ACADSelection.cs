/*
 * Interactive selection helpers that ask the AutoCAD editor user for entities and open them in the
 * caller's transaction. The Pick methods repeat single-entity prompts, while the Select methods
 * run a selection-set prompt with an optional "All" keyword that gathers model space entities. The
 * Pick methods and SelectEntitiesOfTypes swap a picked profile view part for its model part, so
 * callers receive the underlying model objects. GetSimpleTypeName supplies prompt text, and
 * IsOfAnyType or RXClass derivation decides what is kept. The returned objects are opened in, and
 * belong to, the transaction the caller passes in.
 */
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.StructureTagger {
    internal partial class ACADSelection {

        /// <summary>
        /// Prompts once for an entity of exactly type T (AddAllowedClass with exactMatch true) and
        /// returns it opened for write. It returns null if the prompt is not OK or the resolved id
        /// is null. promptSuffix follows the type name, so a Pipe prompt with suffix "to tag" reads
        /// "Please select a Pipe to tag".
        /// </summary>
        static internal object PickEntity<T>(Editor activeEditor, Transaction transaction, string promptSuffix) {
            if (activeEditor == null) throw new ArgumentNullException(nameof(activeEditor));
            if (null == transaction) throw new ArgumentNullException(nameof(transaction));

            object objectToReturn = null;

            string simpleTypeName = GetSimpleTypeName<T>();

            Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions($"\nPlease select a {simpleTypeName} {promptSuffix}");
            peo.SetRejectMessage($"\n{simpleTypeName} must be selected.");
            peo.AddAllowedClass(typeof(T), true);

            PromptEntityResult per = activeEditor.GetEntity(peo);
            if (per.Status == PromptStatus.OK) {
                ObjectId resolvedId = ResolveModelPartId(transaction, per.ObjectId);
                if (!resolvedId.IsNull) {
                    // The object is opened with openErased false and forceOpenOnLockedLayer true,
                    // so an entity on a locked layer can still be returned for write.
                    objectToReturn = transaction.GetObject(resolvedId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite, false, true);
                    HighlightObject(activeEditor, objectToReturn, true);

                }
            }
            return objectToReturn;
        }

        /// <summary>
        /// Repeats single-entity prompts until the user ends input with any status other than OK,
        /// and collects distinct matches. With allowMultiple false it returns after the first new
        /// object. The list is empty if the user ends input straight away.
        /// </summary>
        static internal List<DBObject> PickEntities<T>(Editor activeEditor, Transaction transaction, bool allowMultiple, OpenMode openMode) {
            if (activeEditor == null) throw new ArgumentNullException(nameof(activeEditor));
            if (null == transaction) throw new ArgumentNullException(nameof(transaction));

            List<DBObject> colOfObjects = new List<DBObject>();

            string simpleTypeName = GetSimpleTypeName<T>();

            string promptText = $"\nPlease select a {simpleTypeName}";
            Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(promptText);
            peo.SetRejectMessage($"\n{simpleTypeName} must be selected.");
            peo.AddAllowedClass(typeof(T), true);

            PromptEntityResult per = activeEditor.GetEntity(peo);

            while (per.Status == PromptStatus.OK) {
                ObjectId resolvedId = ResolveModelPartId(transaction, per.ObjectId);
                // The type is checked again after resolution because a profile view part resolves
                // to its model part, whose class can differ from the picked one.
                if (!resolvedId.IsNull && resolvedId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T)))) {
                    DBObject dbObj = transaction.GetObject(resolvedId, openMode, false, true);
                    // Picking an already collected object again does not add it a second time, but
                    // it is still highlighted below.
                    if (!colOfObjects.Contains(dbObj)) {
                        colOfObjects.Add(dbObj);

                        // In single mode the loop stops here, before the highlighting below, so
                        // this method does not highlight the object it returns.
                        if (colOfObjects.Count == 1 && allowMultiple == false)
                            break;
                    }
                    HighlightObject(activeEditor, dbObj, true);
                    // The originally picked id is highlighted as well; it differs from dbObj only
                    // when a profile view part was resolved.
                    HighlightObject(activeEditor, transaction.GetObject(per.ObjectId, openMode, false, true), true);
                }
                // The prompt shows a running count, for example "Please select a Pipe (2 total)"
                // after two distinct picks.
                peo.Message = promptText + $" ({colOfObjects.Count} total)";
                per = activeEditor.GetEntity(peo);
            }
            return colOfObjects;
        }

        private static ObjectId ResolveModelPartId(Transaction transaction, ObjectId objectId) {
            ObjectId resolvedId = objectId;
            //Catch to check if it's profile view part. Profile view parts aren't derived from the same classes that alignment parts are.
            //Would be better to change how this works with the selection process.
            if (resolvedId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart)))) {
                resolvedId = ((ProfileViewPart)transaction.GetObject(resolvedId, OpenMode.ForRead, false, true)).ModelPartId;
            }

            // Ids of any other class come back unchanged. A resolved ModelPartId may be null, and
            // every caller checks IsNull before opening the result.
            return resolvedId;
        }

        /// <summary>
        /// Uses the same prompt loop as PickEntities, but the types are passed in as lists.
        /// allowedClasses limit what the prompt accepts, as an exact class match. objectTypes,
        /// checked by derivation after profile view resolution, decide what is collected.
        /// typeDescription replaces the type name in the prompts.
        /// </summary>
        static internal List<object> PickEntitiesOfTypes(Editor activeEditor, Transaction transaction, List<Type> allowedClasses, List<Type> objectTypes, string typeDescription, bool allowMultiple, Autodesk.AutoCAD.DatabaseServices.OpenMode openMode) {
            if (activeEditor == null) throw new ArgumentNullException(nameof(activeEditor));
            if (null == transaction) throw new ArgumentNullException(nameof(transaction));

            var colOfObjects = new List<object>();

            string typeofObjPrompt = $"\nPlease select a {typeDescription}";
            Autodesk.AutoCAD.EditorInput.PromptEntityOptions peo = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(typeofObjPrompt);
            peo.SetRejectMessage($"\n{typeDescription} must be selected.");

            // If allowedClasses is empty, the prompt gets no class restriction, so any entity can
            // be picked and only objectTypes filters it.
            foreach (var t in allowedClasses) {
                peo.AddAllowedClass(t, true);
            }

            PromptEntityResult per = activeEditor.GetEntity(peo);

            while (per.Status == PromptStatus.OK) {
                ObjectId resolvedId = ResolveModelPartId(transaction, per.ObjectId);
                if (!resolvedId.IsNull && IsOfAnyType(resolvedId, objectTypes)) {
                    DBObject dbObj = transaction.GetObject(resolvedId, openMode, false, true);
                    if (!colOfObjects.Contains(dbObj)) {
                        colOfObjects.Add(dbObj);

                        if (colOfObjects.Count == 1 && allowMultiple == false)
                            break;
                    }

                    HighlightObject(activeEditor, dbObj, true);
                    HighlightObject(activeEditor, transaction.GetObject(per.ObjectId, openMode, false, true), true);
                }
                peo.Message = typeofObjPrompt + $" ({colOfObjects.Count} total)";
                per = activeEditor.GetEntity(peo);
            }

            return colOfObjects;
        }

        /// <summary>
        /// Runs a selection-set prompt filtered by the DXF name of T and returns the opened
        /// objects, prompting again until at least one is collected. It returns null on cancel. A
        /// keyword result ends the loop with whatever has been collected, which may be nothing.
        /// </summary>
        static internal List<object> SelectEntities<T>(Editor activeEditor, Transaction transaction, OpenMode openMode, bool allowMultiple, bool allowAll) {
            if (activeEditor == null) throw new ArgumentNullException(nameof(activeEditor));
            if (null == transaction) throw new ArgumentNullException(nameof(transaction));

            List<object> colOfObjects = new List<object>();

            // With allowMultiple false, selection finishes after a single pick or window instead
            // of waiting for Enter.
            Autodesk.AutoCAD.EditorInput.PromptSelectionOptions pso = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions {
                SingleOnly = !allowMultiple,
                SinglePickInSpace = !allowMultiple
            };

            string objType = GetSimpleTypeName<T>();
            string typeofObjPrompt = $"\nPlease select a {objType}";

            if (allowAll == true) {
                pso.Keywords.Add("All");
                // Typing All adds every model space entity whose class derives from T to the
                // selection in progress. The handler uses the captured transaction, so it reads
                // through this call's transaction.
                pso.KeywordInput += delegate (object sender, SelectionTextInputEventArgs args) {
                    if (args.Input.Equals("All")) {
                        BlockTable bt = transaction.GetObject(activeEditor.Document.Database.BlockTableId, OpenMode.ForRead, false, true) as BlockTable;
                        BlockTableRecord btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false, true) as BlockTableRecord;

                        args.AddObjects(btr.Cast<ObjectId>().Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T)))).ToArray());
                    }
                };

                typeofObjPrompt = string.Format("\nPlease select a {0} or enter \"All\" for all {0}", objType, pso.Keywords.GetDisplayString(true));
            }

            pso.MessageForAdding = typeofObjPrompt;

            // DxfCode.Start (group 0) matches on entity DXF name, so only entities with the exact
            // DXF name of T are offered. The derivation check below tests the type again for each
            // selected id.
            Autodesk.AutoCAD.EditorInput.SelectionFilter promptSelectionFilter = new Autodesk.AutoCAD.EditorInput.SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(T)).DxfName) });

            // The loop exits only with results, on a keyword, or through the null return on
            // cancel. An Error status prints a message and prompts again, and any other status
            // also prompts again.
            while (colOfObjects.Count == 0) {
                Autodesk.AutoCAD.EditorInput.PromptSelectionResult res = activeEditor.GetSelection(pso, promptSelectionFilter);

                if (res.Status == PromptStatus.Keyword) {
                    break;
                } else if (res.Status == PromptStatus.OK) {

                    for (int i = 0; i < res.Value.Count; i++) {

                        if (res.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T)))) {
                            //Get the object pointed to by the id and add it to our list
                            colOfObjects.Add(transaction.GetObject(res.Value[i].ObjectId, openMode, false, true));
                        }
                    }
                } else if (res.Status == PromptStatus.Error) {
                    activeEditor.WriteMessage($"\nRequired at least one {objType}\n");
                } else if (res.Status == PromptStatus.Cancel) {
                    return null;
                }
            }
            return colOfObjects;
        }

        /// <summary>
        /// Selection-set counterpart of PickEntitiesOfTypes. filterTypes build the DXF-name filter
        /// used during selection, and a null or empty list means no filter at all. objectTypes
        /// decide by derivation which ids are kept, and profile view parts are swapped for their
        /// model parts. It returns null on cancel, and on a keyword the result may be empty.
        /// </summary>
        static internal List<object> SelectEntitiesOfTypes(Editor activeEditor, Transaction transaction, List<Type> filterTypes, List<Type> objectTypes, OpenMode openMode, string typeDescription, bool allowMultiple, bool allowAll) {
            if (activeEditor == null) throw new ArgumentNullException(nameof(activeEditor));
            if (null == transaction) throw new ArgumentNullException(nameof(transaction));

            List<object> colOfObjects = new List<object>();

            Autodesk.AutoCAD.EditorInput.PromptSelectionOptions pso = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions {
                SingleOnly = !allowMultiple,
                SinglePickInSpace = !allowMultiple
            };

            string typeofObjPrompt = $"\nPlease select a {typeDescription}";

            if (allowAll == true) {
                pso.Keywords.Add("All");
                pso.KeywordInput += delegate (object sender, SelectionTextInputEventArgs args) {
                    if (args.Input.Equals("All")) {
                        BlockTable bt = transaction.GetObject(activeEditor.Document.Database.BlockTableId, OpenMode.ForRead, false, true) as BlockTable;
                        BlockTableRecord btr = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false, true) as BlockTableRecord;
                        List<ObjectId> oidl = new List<ObjectId>();
                        foreach (ObjectId oid in btr) {
                            // The All keyword chooses model space ids by objectTypes, not
                            // filterTypes, and does no profile view resolution on this path.
                            if (IsOfAnyType(oid, objectTypes))
                                oidl.Add(oid);
                        }

                        args.AddObjects(oidl.ToArray());
                    }
                };

                typeofObjPrompt = string.Format("\nPlease select a {0} or enter \"All\" for all {0}", typeDescription, pso.Keywords.GetDisplayString(true));
            }

            pso.MessageForAdding = typeofObjPrompt;

            Autodesk.AutoCAD.EditorInput.SelectionFilter promptSelectionFilter = null;

            if ( !(filterTypes == null || filterTypes.Count == 0) )
            {
                // One type gives a single group 0 test. Several types are wrapped in -4 "<OR" and
                // "OR>" markers, so two types give the four values <OR, name1, name2, OR>.
                promptSelectionFilter = filterTypes.Count == 1 ? new Autodesk.AutoCAD.EditorInput.SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(filterTypes.Single()).DxfName) }) : new Autodesk.AutoCAD.EditorInput.SelectionFilter((new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "<OR") }.Concat(from Type individualType in filterTypes select new TypedValue((int)DxfCode.Start, RXObject.GetClass(individualType).DxfName)).ToList()).Concat(new List<TypedValue> { new TypedValue((int)DxfCode.Operator, "OR>") }).ToArray());
            }

            while (colOfObjects.Count == 0) {
                PromptSelectionResult res = filterTypes == null || filterTypes.Count == 0 ? activeEditor.GetSelection(pso) : activeEditor.GetSelection(pso, promptSelectionFilter);

                if (res.Status == PromptStatus.Keyword) {
                    break;
                }

                if (res.Status == PromptStatus.OK) {
                    for (int i = 0; i < res.Value.Count; i++) {

                        var candidateId = res.Value[i].ObjectId;
                        // A candidate is added only if no collected object has its ObjectId and it
                        // is of one of objectTypes. In every other case, duplicates included, a
                        // profile view part is tried through its model part.
                        if (!colOfObjects.OfType<DBObject>().Any(x => x.ObjectId == candidateId) && IsOfAnyType(candidateId, objectTypes)) {
                            colOfObjects.Add(transaction.GetObject(candidateId, openMode, false, true));
                        } else if (candidateId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart)))) {
                            // the parts to tag might be a profile view part - which means we need to grab the actual model part id
                            var pvPart = transaction.GetObject(candidateId, openMode, false, true) as ProfileViewPart;
                            var modelPartId = pvPart.ModelPartId;
                            // The model part goes through the same type and duplicate checks, so a
                            // model part reached from more than one selected id is added only
                            // once.
                            if (!modelPartId.IsNull && IsOfAnyType(modelPartId, objectTypes) && !colOfObjects.OfType<DBObject>().Any(x => x.ObjectId == modelPartId)) {
                                colOfObjects.Add(transaction.GetObject(modelPartId, openMode, false, true));
                            }
                        }
                    }
                }
                else if (res.Status == PromptStatus.Error)
                {
                    activeEditor.WriteMessage($"\nRequired at least one {typeDescription}\n");
                }
                else if (res.Status == PromptStatus.Cancel)
                {
                    return null;
                }
            }
            return colOfObjects;
        }

        /// <summary>
        /// Returns true as soon as the runtime class of the id derives from any listed type; an
        /// empty list gives false.
        /// </summary>
        private static bool IsOfAnyType(ObjectId objectId, List<Type> objectTypes) {
            foreach (Type t in objectTypes) {
                if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(t))) {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Builds the prompt label from the last dot-separated segment of the type's full name, so
        /// Autodesk.Civil.DatabaseServices.Pipe gives "Pipe".
        /// </summary>
        private static string GetSimpleTypeName<T>()
        {
            return typeof(T).ToString().Split('.').Last();
        }
    }
}
