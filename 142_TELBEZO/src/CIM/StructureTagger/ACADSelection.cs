/*
 * Prompts the user in the AutoCAD/Civil 3D editor to pick or window-select objects and returns
 * them opened through the caller's transaction, so that transaction must stay open while the
 * results are used. The GetEntity-based methods repeat the prompt until the user stops picking.
 * Each pick is redirected from a profile view part to its model part, checked by class,
 * deduplicated and passed to ZoomToObject. The GetSelection-based methods filter by DXF name and,
 * in legacy mode, offer an "All" keyword that gathers matching model space entities. The last two
 * helpers supply prompt labels and class checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.EditorInput;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.StructureTagger
{
    internal partial class ACADSelection
    {
        /// <summary>
        /// Returns null when the prompt does not end with OK or the redirected id is null;
        /// otherwise returns the object opened for write, with erased objects refused and locked
        /// layers forced open.
        /// </summary>
        internal static object PickObject<T>(Editor activeEditor,Transaction transaction,string prompt)
        {
            if (activeEditor == null)
                throw new ArgumentNullException("activeEditor");
            if (null == transaction)
                throw new ArgumentNullException("transaction");

            object result = null;
            string type = getType<T>();

            // The caller's prompt text follows the generated "Select an element from type" line.
            PromptEntityOptions peo = new PromptEntityOptions(string.Format("\nSelect an element from type {0}.\n", type) + prompt);

            // The reject message is set before AddAllowedClass, because AddAllowedClass requires a
            // reject message to exist already.
            peo.SetRejectMessage(string.Format("\nCan not select object that is not from type: {0}.", type));
            // Passing true means an exact class match, so subclasses of T are rejected at the
            // pick.
            peo.AddAllowedClass(typeof(T), true);
            PromptEntityResult selectObjectId = activeEditor.GetEntity(peo);
            
            if (selectObjectId.Status == PromptStatus.OK)
            {
                // A picked ProfileViewPart is swapped for its model part, so the returned object
                // can be of a different class than T.
                ObjectId id = convertToProfileViewPartModelId(transaction, selectObjectId.ObjectId);
                if (!id.IsNull)
                {
                    result = transaction.GetObject(id, OpenMode.ForWrite, false, true);
                    ZoomToObject(activeEditor, result, true);
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps prompting until the user ends the prompt with any status other than OK, collecting
        /// distinct objects. When multiple is false it stops right after the first object is added.
        /// </summary>
        internal static List<DBObject> PickEntities<T>(Editor activeEditor, Transaction transaction,bool multiple, OpenMode openMode)
        {
            if (activeEditor == null)
                throw new ArgumentNullException("activeEditor");
            if (null == transaction)
                throw new ArgumentNullException("transaction");

            List<DBObject> dbObjects = new List<DBObject>();

            string type = getType<T>();
            string def = string.Format("\nSelect an {0} elements.\n", type);
            PromptEntityOptions peo = new PromptEntityOptions(def);
            peo.SetRejectMessage(string.Format("\nCan not select object that is not from type: {0}.", type));
            peo.AddAllowedClass(typeof(T), true);
            PromptEntityResult per = activeEditor.GetEntity(peo);
            while (per.Status == PromptStatus.OK)
            {
                // The pick is resolved to the model part first, and the class test below checks
                // that resolved id, not the clicked entity.
                ObjectId id = convertToProfileViewPartModelId(transaction, per.ObjectId);
                
                if (!id.IsNull && id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T))))
                {
                    DBObject p = transaction.GetObject(id, openMode, false, true);
                    // Picking the same object again adds nothing, but it still zooms and prompts
                    // again.
                    if (!dbObjects.Contains(p))
                    {
                        dbObjects.Add(p);
                        if (dbObjects.Count == 1 && multiple == false) break;
                    }
                    // Zooms to the resolved object first and then to the clicked entity, which
                    // differs when a profile view part was picked.
                    ZoomToObject(activeEditor, p, true);
                    ZoomToObject(activeEditor, transaction.GetObject(per.ObjectId, openMode, false, true), true);
                }
                // The running count is appended to the prompt, for example "Selected objects
                // Count: 2" after two distinct picks.
                peo.Message = def + string.Format(" Selected objects Count: {0}", dbObjects.Count);
                per = activeEditor.GetEntity(peo);
            }
            return dbObjects;
        }

        /// <summary>
        /// Ids whose class does not derive from ProfileViewPart are returned unchanged; otherwise
        /// the part's ModelPartId is returned.
        /// </summary>
        static ObjectId convertToProfileViewPartModelId(Transaction transaction, ObjectId id)
        {
            ObjectId result = id;

            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
            {
                ProfileViewPart pvp = transaction.GetObject(id, OpenMode.ForRead, false, true) as ProfileViewPart;
                result = pvp.ModelPartId;
            }
            return result;
        }

        /// <summary>
        /// Works like PickEntities with runtime type lists. filterTypes limits what can be clicked
        /// by exact class, objectTypes checks the resolved id by derivation, and def only labels
        /// the prompts.
        /// </summary>
        internal static List<object> PickEntitiesOfTypes(Editor activeEditor, Transaction transaction, List<Type> filterTypes, List<Type> objectTypes, string def, bool multiple, OpenMode openMode)
        {
            if (activeEditor == null)
                throw new ArgumentNullException("activeEditor");
            if (null == transaction)
                throw new ArgumentNullException("transaction");

            List<object> selectObjects = new List<object>();

            PromptEntityOptions peo;
            peo = new PromptEntityOptions(string.Format("\nSelect an {0} elements.\n", def));
            peo.SetRejectMessage(string.Format("\nCan not select object that is not from type: {0}.", def));
            // Each filter type is added as an exact-match allowed class, so at least one entry is
            // needed for any entity to be accepted.
            foreach (Type filterType in filterTypes)
            {
                peo.AddAllowedClass(filterType, true);
            }
            PromptEntityResult per = activeEditor.GetEntity(peo);
            while (per.Status == PromptStatus.OK)
            {
                ObjectId id = convertToProfileViewPartModelId(transaction, per.ObjectId);
                if (!id.IsNull && isAssignableFromAnyType(id, objectTypes))
                {
                    DBObject p = transaction.GetObject(id, openMode, false, true);
                    if (!selectObjects.Contains(p))
                    {
                        selectObjects.Add(p);
                        if (selectObjects.Count == 1 && multiple == false)
                        {
                            break;
                        }
                    }
                    ZoomToObject(activeEditor, p, true);
                    ZoomToObject(activeEditor, transaction.GetObject(per.ObjectId, openMode, false, true), true);
                }
                // The prompt is rebuilt from def on each pass so that the count shown stays
                // current.
                peo.Message = string.Format("\nSelect an {0} elements.\n", def) + string.Format(" Selected objects Count: {0}", selectObjects.Count);
                per = activeEditor.GetEntity(peo);
            }

            return selectObjects;
        }

        /// <summary>
        /// Returns null if the user cancels. Otherwise it returns the collected objects, which can
        /// be an empty list when the prompt ends on a keyword.
        /// </summary>
        internal static List<object> SelectObjects<T>(Editor activeEditor, Transaction transaction, OpenMode openMode, bool multiple, bool legacy)
        {
            if (activeEditor == null)
                throw new ArgumentNullException("activeEditor");
            if (null == transaction)
                throw new ArgumentNullException("transaction");
            
            List<object> objects = new List<object>();

            PromptSelectionOptions peo = new PromptSelectionOptions();
            // When multiple is false, one pick or one window ends the selection.
            peo.SingleOnly = !multiple;
            peo.SinglePickInSpace = !multiple;
            string type = getType<T>();
            string mssg=string.Format("\nSelect an {0} elements.\n", type);
            
            if (legacy)
            {
                peo.Keywords.Add("All");
                // The handler reads model space through the caller's transaction and adds every id
                // whose class derives from T to the current selection.
                peo.KeywordInput += delegate (object sender, SelectionTextInputEventArgs e)
                {
                    if (e.Input.Equals("All"))
                    {
                        BlockTable bt = transaction.GetObject(activeEditor.Document.Database.BlockTableId, OpenMode.ForRead, false, true) as BlockTable;
                        BlockTableRecord ms = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false, true) as BlockTableRecord;
                        e.AddObjects((from objectId in ms.Cast<ObjectId>()
                                      where objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T)))
                                      select objectId).ToArray());
                    }
                };
                // The keyword display string is added to the prompt so the "All" option is shown
                // to the user.
                mssg = string.Format("\nSelect an {0} elements.\n or [{1}]", type, peo.Keywords.GetDisplayString(true));
            }
            
            peo.MessageForAdding = mssg;
            // The filter matches the exact DXF name of T's runtime class. The derivation check
            // below then keeps only objects of T or its subclasses from what the filter let
            // through.
            SelectionFilter filter = new SelectionFilter(
                new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(T)).DxfName) }
            );
            // The prompt repeats while nothing is collected: an OK result with no matching
            // objects, an Error, or any status not handled below leads to another prompt.
            while (objects.Count == 0)
            {
                PromptSelectionResult selectionResult = activeEditor.GetSelection(peo, filter);
                
                if (selectionResult.Status == PromptStatus.Keyword)
                {
                    // The loop only runs while the list is empty, so a keyword result returns an
                    // empty list.
                    break;
                }
                else if (selectionResult.Status == PromptStatus.OK)
                {
                    for (int i = 0; i < selectionResult.Value.Count; i++)
                    {
                        if (selectionResult.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T))))
                        {
                            objects.Add(transaction.GetObject(selectionResult.Value[i].ObjectId, openMode, false, true));
                        }
                    }
                }
                else if (selectionResult.Status == PromptStatus.Error)
                {
                    activeEditor.WriteMessage(string.Format("Selection error: Selection must contain objects of type {0}.  Try again.", type));
                }
                else if (selectionResult.Status == PromptStatus.Cancel)
                {
                    return null; //User cancelled
                }
            }
            return objects;
        }

        /// <summary>
        /// Works like SelectObjects with runtime type lists. filterTypes builds the DXF filter,
        /// objectTypes is used only by the "All" keyword scan, and def labels the prompts.
        /// </summary>
        internal static List<DBObject> SelectObjectsOfTypes(Editor activeEditor, Transaction transaction, List<Type> filterTypes, List<Type> objectTypes, OpenMode openMode, string def, bool multiple, bool legacy)
        {
            if (activeEditor == null)
                throw new ArgumentNullException("activeEditor");
            if (null == transaction)
                throw new ArgumentNullException("transaction");
            
            List<DBObject> objects = new List<DBObject>();

            PromptSelectionOptions peo = new PromptSelectionOptions();
            peo.SingleOnly = !multiple;
            peo.SinglePickInSpace = !multiple;
            string mssg = string.Format("\nSelect an {0} elements.\n", def);
            
            if (legacy)
            {
                peo.Keywords.Add("All");
                peo.KeywordInput += delegate (object sender, SelectionTextInputEventArgs e) {
                    if (e.Input.Equals("All"))
                    {
                        BlockTable bt = transaction.GetObject(activeEditor.Document.Database.BlockTableId, OpenMode.ForRead, false, true) as BlockTable;
                        BlockTableRecord ms = transaction.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false, true) as BlockTableRecord;
                        List<ObjectId> f = new List<ObjectId>();
                        // The model space scan keeps ids whose class derives from any type in
                        // objectTypes.
                        foreach (ObjectId objectId in ms)
                        {
                            if (isAssignableFromAnyType(objectId, objectTypes))
                            {
                                f.Add(objectId);
                            }
                        }
                        e.AddObjects(f.ToArray());
                    }
                };
                mssg = string.Format("\nSelect an {0} elements.\n or [{1}]", def, peo.Keywords.GetDisplayString(true));
            }
            
            peo.MessageForAdding = mssg;
            SelectionFilter filter;
            // When there are no filter types, no filter is built and GetSelection below is called
            // without one, so any entity can be selected.
            if (filterTypes == null || filterTypes.Count == 0)
            {
                filter = null;
            }
            else
            {
                if (filterTypes.Count == 1)
                {
                    filter = new SelectionFilter(
                    new TypedValue[] { new TypedValue((int)DxfCode.Start, RXObject.GetClass(filterTypes.Single()).DxfName) }
                    );
                }
                else
                {
                    // Several types are wrapped in an OR group. Two types, for example, give four
                    // values: "<OR", the first DXF name, the second DXF name and "OR>".
                    List<TypedValue> tv = new List<TypedValue>();
                    tv.Add(new TypedValue(-4, "<OR"));
                    foreach(Type type in filterTypes)
                    {
                        tv.Add(new TypedValue((int)DxfCode.Start, RXObject.GetClass(type).DxfName));
                    }
                    tv.Add(new TypedValue(-4, "OR>"));
                    filter = new SelectionFilter(tv.ToArray());
                }
            }
            while (objects.Count == 0)
            {
                // The filter-less overload is needed here because filter is null when there are no
                // filter types.
                PromptSelectionResult ec = filter == null ? activeEditor.GetSelection(peo) : activeEditor.GetSelection(peo, filter);
                
                if (ec.Status == PromptStatus.Keyword)
                {
                    break;
                }
                else if (ec.Status == PromptStatus.OK)
                {
                    for (int i = 0; i < ec.Value.Count; i++)
                    {
                        // Duplicates are detected by ObjectId before the object is opened. Unlike
                        // SelectObjects, results are not checked against objectTypes here; only
                        // the filter restricts them.
                        if (objects.FirstOrDefault(dbo => dbo.Id.Equals(ec.Value[i].ObjectId)) == null)
                        {
                            objects.Add(transaction.GetObject(ec.Value[i].ObjectId, openMode, false, true));
                        }
                    }
                }
                else if (ec.Status == PromptStatus.Error)
                {
                    activeEditor.WriteMessage(string.Format("Selection error: Selection must contain objects of type {0}.  Try again.", def));
                }
                else if (ec.Status == PromptStatus.Cancel)
                {
                    // A cancel discards everything and returns null, which callers must handle
                    // separately from an empty list.
                    return null; //User cancelled
                }
            }
            return objects;
        }

        /// <summary>
        /// Returns false for an empty list. It returns true at the first type whose runtime class
        /// equals, or is a base of, the id's class.
        /// </summary>
        static bool isAssignableFromAnyType(ObjectId objectId, List<Type> types)
        {
            foreach (Type item in types)
            {
                if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(item)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the text after the last dot of the full type name, so
        /// Autodesk.Civil.DatabaseServices.Structure becomes "Structure" for use in prompts.
        /// </summary>
        static string getType<T>()
        {
            return typeof(T).ToString().Split('.').Last<string>();
        }
    }
}
