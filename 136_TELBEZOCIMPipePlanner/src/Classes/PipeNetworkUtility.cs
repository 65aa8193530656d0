/*
 * Reads the Civil 3D pipe networks of a drawing and their pipes and structures into PipeNetwork
 * and PipeNetworkPart records keyed by handle value. It also lets the user pick parts, either by a
 * selection prompt or one part at a time, in model space or through their profile view copies.
 * GetAllNetworkParts walks GetNetworks and then calls GetPipeNetworkParts for each network, and
 * each of those calls opens its own transaction; the handle helpers turn stored handle values back
 * into ObjectIds or opened objects. GetObjectUsingGetEntity builds an ordered chain of connected
 * parts from single picks, filling the gaps between picks with Network.FindShortestNetworkPath and
 * offering an undo of the last pick. The listing path and the pick session both refill the shared
 * static ProfileViewParts, which the pick session reads to pair each model part with its profile
 * view copy.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.CIM.PipePlanner.Enums;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcEdInput = Autodesk.AutoCAD.EditorInput;
using AcRx = Autodesk.AutoCAD.Runtime;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static partial class PipeNetworkUtility
    {
        /// <summary>
        /// This list is refilled every time network parts are listed and at the start of each pick
        /// session, inside its transaction. The pick session uses it to find the profile view copy
        /// of each model part, so that both copies are highlighted together.
        /// </summary>
        public static List<ProfileViewPart> ProfileViewParts = new List<ProfileViewPart>();
        #region Pipe Network Utility Methods
        /// <summary>
        /// This method is used to get the list of all the pipe networks
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PipeNetwork> GetNetworks(CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document dwgDocument)
        {
            List<PipeNetwork> objDBObjects = new List<PipeNetwork>();
            // With no network ids, the method returns the empty list, so its callers see no
            // networks.
            if (civilDocument.GetPipeNetworkIds() == null)
            {
                return objDBObjects;
            }
            // Each network id is opened read-only only to copy its handle value and name; no
            // Network object is kept after the transaction ends.
            using (var tr = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (var objId in civilDocument.GetPipeNetworkIds())
                {
                    var net = tr.GetObject(objId, AcDb.OpenMode.ForRead) as Network;
                    // The handle value stored as PipeNetworkId is what GetPipeNetworkParts later
                    // turns back into an ObjectId through GetObjectIdFromHandle.
                    objDBObjects.Add(new PipeNetwork { PipeNetworkId = net.Handle.Value, Name = net.Name });
                }
                tr.Commit();
            }
            return objDBObjects;
        }
        /// <summary>
        /// This method is used to get the list of all the parts in all the pipe networks
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PipeNetworkPart> GetAllNetworkParts(CivilDocument civilDocument, Autodesk.AutoCAD.ApplicationServices.Document dwgDocument)
        {
            List<PipeNetworkPart> objDBObject = new List<PipeNetworkPart>();
            // Each GetPipeNetworkParts call opens its own transaction and overwrites
            // ProfileViewParts, so after the loop the field holds the list from the last call;
            // with no networks the result is empty and the field is left as it was.
            var networks = PipeNetworkUtility.GetNetworks(civilDocument, dwgDocument);
            foreach (var pipeNetwork in networks)
            {
                objDBObject.AddRange(PipeNetworkUtility.GetPipeNetworkParts(dwgDocument, pipeNetwork, NetworkType.Both));
            }
            return objDBObject;
        }
        /// <summary>
        /// This method is used to get the profile view part list from the database
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ProfileViewPart> GetProfileViewParts(AcDb.Database db, AcDb.Transaction tr)
        {
            // Scans every entity in model space and keeps those whose runtime class is
            // ProfileViewPart or derives from it, testing the class through the ObjectId so
            // non-matching entities are never opened.
            var bt = tr.GetObject(db.BlockTableId, AcDb.OpenMode.ForRead) as AcDb.BlockTable;
            // Each match is opened read-only with openErased false and forceOpenOnLockedLayer
            // true, so copies on locked layers are included; the returned objects belong to tr and
            // are only usable while it is open.
            return (tr
                .GetObject(
                    bt[AcDb.BlockTableRecord.ModelSpace],
                    AcDb.OpenMode.ForRead
                ) as AcDb.BlockTableRecord)
                .Cast<AcDb.ObjectId>()
                .Where(objectId => objectId.ObjectClass.IsDerivedFrom(
                    AcRx.RXObject.GetClass(typeof(ProfileViewPart)))
                )
                .Select(objectId => (ProfileViewPart)tr.GetObject(objectId, AcDb.OpenMode.ForRead, false, true))
                .ToList();
        }
        /// <summary>
        /// Method to get list of part which is database object of the pipe network and its parts
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PipeNetworkPart> GetPipeNetworkParts(Autodesk.AutoCAD.ApplicationServices.Document dwgDocument, PipeNetwork pipeNetwork, NetworkType networkType)
        {
            List<PipeNetworkPart> objDBObject = new List<PipeNetworkPart>();
            using (var tr = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                // The stored handle value is resolved back to an ObjectId; GetObjectIdFromHandle
                // yields ObjectId.Null when the lookup throws.
                var net = tr.GetObject(GetObjectIdFromHandle(pipeNetwork.PipeNetworkId, dwgDocument), AcDb.OpenMode.ForRead) as Network;
                // Both lists pipes first and then structures; Structure lists only structures, and
                // any other NetworkType value falls to the innermost else and lists only pipes.
                if (networkType == NetworkType.Both)
                {
                    objDBObject.AddRange(GetPipeObjects(net, tr, pipeNetwork));
                    objDBObject.AddRange(GetStructuresObject(net, tr, pipeNetwork));
                }
                else
                {
                    if (networkType == NetworkType.Structure)
                    {
                        objDBObject.AddRange(GetStructuresObject(net, tr, pipeNetwork));
                    }
                    else
                    {
                        objDBObject.AddRange(GetPipeObjects(net, tr, pipeNetwork));
                    }
                }
                // ProfileViewParts is refilled from all of model space in the same transaction,
                // whichever network or part type was asked for.
                ProfileViewParts = PipeNetworkUtility.GetProfileViewParts(dwgDocument.Database, tr);
                tr.Commit();
            }
            return objDBObject;
        }
        /// <summary>
        /// Method used to select the parts from user to be dragged onto the profile view
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PipeNetworkPart> GetPipeNetworkPartsFromSelection(Autodesk.AutoCAD.ApplicationServices.Document dwgDocument)
        {
            List<PipeNetworkPart> objDBObject = new List<PipeNetworkPart>();
            // parts collects one model Part per selected entity; profile view copies are mapped to
            // their model part before being added.
            List<Part> parts = new List<Part>();
            using (var transaction = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                // Multiple objects may be selected, and two keywords are offered during the
                // prompt.
                var ps = new AcEdInput.PromptSelectionOptions
                {
                    SingleOnly = false,
                    SinglePickInSpace = false
                };
                ps.Keywords.Add("Vertical");
                ps.Keywords.Add("AllProfiles");
                // The prompt text is a fixed message key followed by the keyword list that
                // GetDisplayString builds from the two keywords.
                var msg = string.Format("SELECT_OBJECTS_TO_CHOOSE_{0}", ps.Keywords.GetDisplayString(true));
                // The handler runs while GetSelection is still prompting and pushes extra objects
                // into the current selection, reading them through the outer transaction.
                ps.KeywordInput += (sender, e) =>
                {
                    // The keyword is compared exactly and case-sensitively after trimming.
                    // Vertical adds every model space entity whose class derives from Part or
                    // ProfileViewPart, which covers all pipes and structures of all networks plus
                    // their profile view copies.
                    if (e.Input.Trim().Equals("Vertical"))
                    {
                        var blkTbl =
                            transaction.GetObject(dwgDocument.Database.BlockTableId,
                            AcDb.OpenMode.ForRead) as AcDb.BlockTable;
                        var mSpcBlkTblRcd =
                            transaction.GetObject(blkTbl[AcDb.BlockTableRecord.ModelSpace],
                                                  AcDb.OpenMode.ForRead) as
                            AcDb.BlockTableRecord;
                        e.AddObjects(mSpcBlkTblRcd.Cast<AcDb.ObjectId>()
                            .Where(objectId => objectId.ObjectClass.IsDerivedFrom(
                            AcRx.RXObject.GetClass(typeof(Part))) ||
                            objectId.ObjectClass.IsDerivedFrom(
                            AcRx.RXObject.GetClass(typeof(ProfileViewPart)))
                            ).ToArray());
                    }
                    // AllProfiles runs the one-at-a-time pick session with multiple set, so the
                    // user builds a connected chain whose parts join the selection; a null result
                    // from a refused pick adds nothing.
                    if (e.Input.Trim().Equals("AllProfiles"))
                    {
                        var selectedClasses = new List<Type>()
                        {
                            typeof(Pipe),
                            typeof(Structure),
                            typeof(ProfileViewPart)
                        };
                        var profileViewParts = GetObjectUsingGetEntity(dwgDocument.Editor, transaction, selectedClasses, true, dwgDocument);
                        if (profileViewParts != null)
                        {
                            e.AddObjects(profileViewParts.Select(obj => obj.Id).ToArray());
                        }
                    }
                };
                ps.MessageForAdding = msg;

                // The filter keeps only entities whose DXF name matches Pipe, Structure or
                // ProfileViewPart, joined in one OR group, so a window selection skips everything
                // else.
                var filter = new AcEdInput.SelectionFilter(
                    new[] {
                        new AcDb.TypedValue((int)AcDb.DxfCode.Operator, "<or"),
                        new AcDb.TypedValue(0, AcRx.RXObject.GetClass(typeof(Pipe)).DxfName),
                        new AcDb.TypedValue(0, AcRx.RXObject.GetClass(typeof(Structure)).DxfName),
                        new AcDb.TypedValue(0, AcRx.RXObject.GetClass(typeof(ProfileViewPart)).DxfName),
                        new AcDb.TypedValue((int)AcDb.DxfCode.Operator, "or>")
                    }
                );
                // The prompt repeats until at least one part is collected. Cancel or a Keyword
                // status breaks out while parts is still empty, so the method then returns an
                // empty list. Error prints a message and prompts again, as does any other status
                // that adds nothing.
                while (parts.Count == 0)
                {
                    var result = dwgDocument.Editor.GetSelection(ps, filter);

                    if (result.Status == AcEdInput.PromptStatus.Cancel || result.Status == AcEdInput.PromptStatus.Keyword)
                    {
                        break;
                    }
                    if (result.Status == AcEdInput.PromptStatus.OK)
                    {
                        for (int i = 0; i < result.Value.Count; i++)
                        {
                            // A profile view copy is replaced by the object its ModelPartId points
                            // to, so parts holds model objects only.
                            if (result.Value[i].ObjectId.ObjectClass.IsDerivedFrom(
                                        AcRx.RXObject.GetClass(typeof(ProfileViewPart))))
                            {
                                ProfileViewPart obj = transaction.GetObject(result.Value[i].ObjectId, AcDb.OpenMode.ForRead, false, true) as ProfileViewPart;
                                parts.Add(transaction.GetObject(obj.ModelPartId, AcDb.OpenMode.ForRead, false, true) as Part);
                            }
                            else if ((result.Value[i].ObjectId.ObjectClass.IsDerivedFrom(AcRx.RXObject.GetClass(typeof(Structure))))
                                || (result.Value[i].ObjectId.ObjectClass.IsDerivedFrom(AcRx.RXObject.GetClass(typeof(Part)))))
                            {
                                parts.Add(transaction.GetObject(result.Value[i].ObjectId, AcDb.OpenMode.ForRead) as Part);
                            }
                        }
                    }
                    else if (result.Status == AcEdInput.PromptStatus.Error)
                    {
                        dwgDocument.Editor.WriteMessage("INVALID SELECTION ERROR");
                    }
                }
            // parts is never null here, so only the count matters; with no parts the method
            // returns an empty list.
            if (parts != null && parts.Count() > 0)
            {
                foreach (var obj in parts)
                {
                    // Type is Pipe only when the runtime type is exactly Pipe, and every other
                    // part is recorded as Structure. Each record gets its own PipeNetwork, built
                    // from the part's network handle and network name.
                    objDBObject.Add(new PipeNetworkPart
                    {
                        Name = obj.Name,
                        Type = obj.GetType() == typeof(Pipe) ? NetworkType.Pipe : NetworkType.Structure,
                        Description = obj.Description,
                        PipeNetworkPartId = obj.Id.Handle.Value,
                        PipeNetworks = new PipeNetwork { PipeNetworkId = obj.NetworkId.Handle.Value, Name = obj.NetworkName },
                        dBObject = obj
                    });
                }
            }
                // The commit comes after the records are built because reading Name, Description
                // and the ids needs the parts to be open in this transaction.
                transaction.Commit();
            }
            return objDBObject;
        }
        /// <summary>
        /// This function is used to start the GetEntity process, following is the list of steps involved:
        /// 1) User shall select the first pipe network parts
        /// 2) User shall select the next pipe network parts, system checks 
        /// 3) First it will adjust within the first and second selection 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<AcDb.DBObject> GetObjectUsingGetEntity(AcEdInput.Editor activeEditor, AcDb.Transaction transaction, List<Type> filterTypes, bool multiple, Autodesk.AutoCAD.ApplicationServices.Document activeACADDocument)
        {
            // Both checks throw before any prompt, since every pick is prompted through
            // activeEditor and opened through transaction.
            if (activeEditor == null)
            {
                throw new ArgumentNullException("This function need an active editor instance");
            }

            if (transaction == null)
            {
                throw new ArgumentNullException("This function needs an active Autocad transaction instance");
            }
            // ProfileViewParts is refilled first, so the lookups that pair each part with its
            // profile view copy see the current drawing.
            ProfileViewParts = GetProfileViewParts(activeACADDocument.Database, transaction);

            // result is the ordered chain of model parts built so far, including parts filled in
            // between picks. selectedPartsInSequence holds only the picked parts, ordered so that
            // index 0 is the pick at the front of the chain. partsSelectionOrder holds the same
            // picks in the order they were made and drives undo.
            List<AcDb.DBObject> result = new List<AcDb.DBObject>();
            List<AcDb.DBObject> selectedPartsInSequence = new List<AcDb.DBObject>();
            List<AcDb.DBObject> partsSelectionOrder = new List<AcDb.DBObject>();
            // changingBranch records whether the first pick came from a profile view; every later
            // pick must then be of the same kind, either a profile view copy or a model part.
            bool changingBranch = false;
            string mainNetworkName = null;
            // AllowNone lets Enter end the prompt with status None, which is handled after the
            // loop; DONE is offered from the start, so entering it before any pick returns an
            // empty list.
            AcEdInput.PromptEntityOptions entOpts = new AcEdInput.PromptEntityOptions("SELECT_PIPE_NETWORK_PART");
            entOpts.AllowNone = true;
            entOpts.SetRejectMessage(string.Format("WRONG_TYPE_OBJECT_SELECTED_DRAG_VALID_OPERATORS"));
            entOpts.Keywords.Add("DONE");
            // AddAllowedClass with exactMatch true accepts only the listed classes themselves, not
            // classes derived from them.
            foreach (System.Type type in filterTypes)
            {
                entOpts.AddAllowedClass(type, true);
            }
            AcEdInput.PromptEntityResult entRes = activeEditor.GetEntity(entOpts);
            // The loop runs while the user picks or types a keyword; Cancel, None and any other
            // status leave it and are handled after the loop.
            while (entRes.Status == AcEdInput.PromptStatus.OK || entRes.Status == AcEdInput.PromptStatus.Keyword)
            {
                if (entRes.Status == AcEdInput.PromptStatus.OK)
                {
                    AcDb.DBObject obj = transaction.GetObject(
                        entRes.ObjectId,
                        AcDb.OpenMode.ForRead, false, true
                    );
                    // The mode is set only while result is empty, so the first accepted pick
                    // decides it; nothing in this method sets it back to false.
                    if (result.Count == 0 && obj is ProfileViewPart)
                    {
                        changingBranch = true;
                    }
                    // A pick of the other kind ends the whole session: the message is written and
                    // null is returned at once, and the caller at the AllProfiles keyword adds
                    // nothing for null.
                    if (changingBranch && obj is Part || !changingBranch && obj is ProfileViewPart)
                    {
                        activeEditor.WriteMessage("Please select similar type object, you cannot select structure after pipe or vice versa");
                        return null;
                    }
                    // Profile view copies are mapped to their model part, so the chain holds model
                    // parts whichever view was picked.
                    AcDb.ObjectId entId = GetModelPartId(transaction, entRes.ObjectId);
                    if (!entId.IsNull)
                    {
                        AcDb.DBObject dbObject = transaction.GetObject(entId, AcDb.OpenMode.ForRead, false, true);
                        // A part already in the chain, whether picked or filled in, is ignored
                        // without a message and the prompt repeats.
                        if (!result.Contains(dbObject) && !selectedPartsInSequence.Contains(dbObject))
                        {
                            var part = (Part)dbObject;
                            // The first part's network name fixes the network; a later part whose
                            // network name differs in a case-sensitive comparison ends the session
                            // with null.
                            if (result.Count == 0)
                            {
                                mainNetworkName = part.NetworkName;
                            }
                            else
                            {
                                if (!string.Equals(mainNetworkName, part.NetworkName))
                                {
                                    activeEditor.WriteMessage("You cannot select parts across different network");
                                    return null;
                                }
                            }
                            // The pick is recorded before the path check. The path search only
                            // runs when result already has parts, so selectedPartsInSequence[0],
                            // used there, is always an earlier pick.
                            selectedPartsInSequence.Add(dbObject);
                            partsSelectionOrder.Add(dbObject);
                            // isNetworkConditionTrue becomes true when the new part is not
                            // directly connected to the current last part of the chain, so the gap
                            // must be filled with a network path; it stays false for the first
                            // part, which is simply appended.
                            bool isNetworkConditionTrue = false;
                            // After a structure, a part counts as connected only when its name is
                            // among that structure's connected pipe names, so a structure
                            // following a structure goes to the path search unless the names
                            // happen to match.
                            if (result.Count > 0 && result[result.Count - 1] is Structure)
                            {
                                var lastStructure = result[result.Count - 1] as Structure;
                                var latestPart = dbObject as Part;
                                var pipeNames = lastStructure.GetConnectedPipeNames();
                                isNetworkConditionTrue = true;
                                foreach (var pipeName in pipeNames)
                                {
                                    if (string.Equals(pipeName, latestPart.Name))
                                    {
                                        isNetworkConditionTrue = false;
                                        break;
                                    }
                                }
                            }
                            else if (result.Count > 0 && result[result.Count - 1] is Pipe)
                            {
                                // After a pipe, the new part counts as connected only when it is
                                // that pipe's start or end structure, so a pipe following a pipe
                                // always goes to the path search.
                                var lastpipe = result[result.Count - 1] as Pipe;
                                if (lastpipe.StartStructureId == entId || lastpipe.EndStructureId == entId)
                                {
                                    isNetworkConditionTrue = false;
                                }
                                else
                                {
                                    isNetworkConditionTrue = true;
                                }
                            }
                            var net = (dbObject as Part).NetworkId;
                            var networkResult = transaction.GetObject(net, AcDb.OpenMode.ForRead) as Network;

                            if (isNetworkConditionTrue)
                            {
                                double totalDistance1 = 0;
                                double totalDistance2 = 0;
                                AcDb.ObjectIdCollection oIdsColl1 = null;
                                AcDb.ObjectIdCollection oIdsColl2 = null;

                                try
                                {
                                    // Two candidate paths are searched, one from the chain's last
                                    // part to the new part and one from the front pick to the new
                                    // part, with their lengths written to totalDistance1 and
                                    // totalDistance2; any exception from either search ends the
                                    // session with null.
                                    oIdsColl1 = Network.FindShortestNetworkPath(result[result.Count - 1].ObjectId, entId, ref totalDistance1);
                                    oIdsColl2 = Network.FindShortestNetworkPath(selectedPartsInSequence[0].ObjectId, entId, ref totalDistance2);

                                }
                                catch
                                {
                                    return null;
                                }
                                int sum = 0;
                                AcDb.ObjectIdCollection correctPath = null;
                                // correctPath is the shorter of the two paths, and a tie goes to
                                // the path from the front pick.
                                if (totalDistance1 < totalDistance2)
                                {
                                    correctPath = oIdsColl1;
                                }
                                else
                                {
                                    correctPath = oIdsColl2;
                                }
                                // The path's ids that are already in the chain are counted, and
                                // more than one means the path runs back through chain parts
                                // instead of extending one end, so the pick is refused. For
                                // example, a path that passes two chain parts gives sum 2, and the
                                // session returns null.
                                foreach (var objId in correctPath)
                                {
                                    var id = (AcDb.ObjectId)objId;
                                    if (result.Any(r => r.ObjectId.Equals(id)))
                                    {
                                        sum++;
                                    }
                                }
                                if (sum > 1)
                                {
                                    activeEditor.WriteMessage("Please select all the parts across a single direction in forward/backward direction, adjust reference point for reversal");
                                    return null;
                                }
                                // listPipeNetworkParts collects the parts this pick adds, in path
                                // order; previousResult keeps the chain as it was before them, for
                                // the case where they go to the front.
                                List<AcDb.DBObject> listPipeNetworkParts = new List<AcDb.DBObject>();
                                List<AcDb.DBObject> previousResult = new List<AcDb.DBObject>();
                                previousResult.AddRange(result);
                                // The parts are taken from the path from the first pick when that one
                                // is shorter, and the reordering further down moves them to the front;
                                // otherwise from the path that starts at the last part.
                                foreach (var objId in totalDistance1 > totalDistance2 ? oIdsColl2 : oIdsColl1)
                                {
                                    // Path parts not yet in the chain are appended, and
                                    // RedrawObject is called with true for each one and its
                                    // profile view copy; FirstOrDefault gives null when a part has
                                    // no copy.
                                    var id = (AcDb.ObjectId)objId;
                                    dbObject = transaction.GetObject(id, AcDb.OpenMode.ForRead, false, true);
                                    if (!result.Contains(dbObject))
                                    {
                                        result.Add(dbObject);
                                        listPipeNetworkParts.Add(dbObject);
                                        RedrawObject(activeEditor, dbObject, true);
                                        RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                                    }
                                }
                                // The picked part is appended after the filled parts, so in path
                                // order it comes last.
                                result.Add(transaction.GetObject(entId, AcDb.OpenMode.ForRead, false, true));
                                listPipeNetworkParts.Add(transaction.GetObject(entId, AcDb.OpenMode.ForRead, false, true));
                                // When the front pick is closer, the new part becomes the chain's
                                // front: it moves to index 0 of selectedPartsInSequence, and the
                                // added parts are reversed and placed before the old chain, which
                                // replaces the appended version. Example: with chain A,B,C, picks
                                // [A,C,E] and a fill that adds D then E, [D,E] reverses to [E,D],
                                // result becomes E,D,A,B,C and the picks become [E,A,C].
                                if (totalDistance1 > totalDistance2)
                                {
                                    AcDb.DBObject tempObj = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, tempObj);
                                    listPipeNetworkParts.Reverse();
                                    previousResult.InsertRange(0, listPipeNetworkParts);
                                    result = previousResult.ToList();
                                }
                                else if (oIdsColl2.Count == 1 && oIdsColl1.Count == 2)
                                {
                                    // When the path from the front pick has one id and the path
                                    // from the last part has two, the new part also becomes the
                                    // front: it moves from the end of both selectedPartsInSequence
                                    // and result to index 0, while any filled parts stay at the
                                    // end.
                                    AcDb.DBObject tempObj = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, tempObj);
                                    tempObj = result[result.Count - 1];
                                    result.RemoveAt(result.Count - 1);
                                    result.Insert(0, tempObj);
                                }

                                // RedrawObject is called with true for the picked part and its
                                // profile view copy only after the chain order is settled.
                                RedrawObject(activeEditor, transaction.GetObject(entId, AcDb.OpenMode.ForRead, false, true), true);
                                RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == entId), true);
                            }
                            else
                            {
                                // A part directly connected to the last part is appended without
                                // any path search.
                                result.Add(dbObject);
                                RedrawObject(activeEditor, dbObject, true);
                                RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                            }
                            // With multiple false, the loop ends after the first accepted part;
                            // the status is still OK, so neither post-loop branch runs and that
                            // single part is returned.
                            if (result.Count == 1 && !multiple)
                            {
                                break;
                            }
                        }
                    }
                    // Once the chain has a part, the prompt switches to the follow-on message and
                    // keyword string and DONE is added again; while it is empty, the keywords are
                    // cleared, so only a pick or Enter is accepted.
                    if (result.Count >= 1)
                    {
                        entOpts.SetMessageAndKeywords("MAG_PIPE_NETWORK_PART", "DONE_FINISH_SELECTION");
                        entOpts.Keywords.Add("DONE");
                    }
                    else
                    {
                        entOpts.Keywords.Clear();
                        entOpts.Message = "SELECT_PIPE_NETWORK_PART";
                    }
                    entRes = activeEditor.GetEntity(entOpts);
                }
                else if (entRes.Status == AcEdInput.PromptStatus.Keyword)
                {
                    // DONE returns the chain as it stands, leaving its parts with the redraw state
                    // set during picking.
                    if (entRes.StringResult.Equals("DONE"))
                    {
                        return result;
                    }
                    else
                    {
                        // Any other keyword undoes the most recent accepted pick. index is its
                        // position among the picks and index1 its position in the chain. i becomes
                        // the chain position of the neighbouring pick: the next pick when the
                        // undone one is at the front, otherwise the previous one.
                        int index = selectedPartsInSequence.FindIndex(
                          o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]
                          );
                        int index1 = result.FindIndex(
                          o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]
                          );
                        int i = 0;
                        if (index1 == 0)
                        {
                            if ((index + 1) < selectedPartsInSequence.Count)
                            {
                                i = result.FindIndex(
                                  o => o == selectedPartsInSequence[index + 1]
                                  );
                            }
                        }
                        else
                        {
                            if ((index - 1) >= 0)
                                i = result.FindIndex(
                                  o => o == selectedPartsInSequence[index - 1]
                                  );
                        }
                        // The parts from the undone pick up to, but not including, that neighbour
                        // get RedrawObject with false and are removed. Example: with chain
                        // E,D,A,B,C and picks [E,A,C], undoing E gives index1 0 and i 2, so E and
                        // D go; with chain A,B,C and picks [A,C], undoing C gives index1 2 and i
                        // 0, so B and C go.
                        if (index1 < i)
                        {
                            for (int i1 = index1; i1 < i; i1++)
                            {
                                RedrawObject(activeEditor, result[i1], false);
                                RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == result[i1].ObjectId), false);
                            }
                            result.RemoveRange(index1, i - index1);
                        }
                        else if (index1 > i)
                        {
                            for (int i1 = i + 1; i1 <= index1; i1++)
                            {
                                RedrawObject(activeEditor, result[i1], false);
                                RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == result[i1].ObjectId), false);
                            }
                            result.RemoveRange((i + 1), (index1 - i));
                        }
                        else
                        {
                            // With no neighbouring pick, i stays 0 and equals index1 when the
                            // undone part is the only one, so just that part is removed.
                            RedrawObject(activeEditor, result[index1], false);
                            RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == result[index1].ObjectId), false);
                            result.RemoveAt(index1);
                        }
                        // The pick is dropped from both pick lists, so a further undo reaches the
                        // pick made before it.
                        selectedPartsInSequence.RemoveAt(index);
                        partsSelectionOrder.RemoveAt(partsSelectionOrder.Count - 1);
                        if (result.Count >= 1)
                        {
                            entOpts.SetMessageAndKeywords("MAG_PIPE_NETWORK_PART", "DONE_FINISH_SELECTION");
                        }
                        else
                        {
                            entOpts.Keywords.Clear();
                            entOpts.Message = "SELECT_PIPE_NETWORK_PART";
                        }
                        entRes = activeEditor.GetEntity(entOpts);
                    }
                }

            }
            // Cancel calls RedrawObject with false for every chain part and its profile view copy,
            // but still returns the chain rather than null.
            if (entRes.Status == AcEdInput.PromptStatus.Cancel)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    RedrawObject(activeEditor, result[i], false);
                    RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }
                return result;
            }
            // Enter gives status None: "_ " is sent to the command line, and only the profile view
            // copies get RedrawObject with false, so model parts keep the state set during
            // picking.
            if (entRes.Status == AcEdInput.PromptStatus.None)
            {
                activeACADDocument.SendStringToExecute("_ ", true, false, false);
                for (int i = 0; i < result.Count; i++)
                    RedrawObject(activeEditor, ProfileViewParts.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
            }
            // Other statuses, and the single-part break above, return the chain without further
            // redraws.
            return result;
        }
        /// <summary>
        /// This function returns the model ObjectId for all type of  model pipe networkparts
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AcDb.ObjectId GetModelPartId(AcDb.Transaction transaction, AcDb.ObjectId objectId)
        {
            // Only profile view copies are mapped, through their ModelPartId; any other id comes
            // back unchanged.
            AcDb.ObjectId entId = objectId;
            if (entId.ObjectClass.IsDerivedFrom(AcRx.RXObject.GetClass(typeof(ProfileViewPart))))
            {
                entId = ((ProfileViewPart)transaction.GetObject(
                    entId, AcDb.OpenMode.ForRead, false, true
                )).ModelPartId;
            }
            return entId;
        }

        /// <summary>
        /// This method is used to get the ObjectId from the handleId passed on
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AcDb.ObjectId GetObjectIdFromHandle(Int64 handleId, Autodesk.AutoCAD.ApplicationServices.Document dwgDocument)
        {
            // db.GetObjectId is called with createIfNotFound false; any exception from it or from
            // building the handle is caught, and ObjectId.Null is returned so a caller can test
            // IsNull.
            try
            {
                AcDb.Database db = dwgDocument.Database;
                var handle = new AcDb.Handle(handleId);
                return db.GetObjectId(false, handle, 0);
            }
            catch
            {
                return AcDb.ObjectId.Null;
            }
        }
        /// <summary>
        /// this function returns database object read mode , pass the transaction
        /// returns the database object
        /// handle id is taken, a transaction has to be passed
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AcDb.DBObject GetDbObjectFromHandleReadMode(this Int64 handleId, Autodesk.AutoCAD.ApplicationServices.Document dwgDocument, AcDb.Transaction transaction)
        {
            // As an extension method on Int64 it can be called on a stored handle value; the
            // object is opened read-only in the caller's transaction, is only valid while that
            // transaction is open, and any failure yields null.
            try
            {
                AcDb.Database db = dwgDocument.Database;
                var handle = new AcDb.Handle(handleId);
                AcDb.ObjectId objectId = db.GetObjectId(false, handle, 0);
                return transaction.GetObject(objectId, AcDb.OpenMode.ForRead);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// this function returns database object write mode , pass the transaction
        /// returns the database object
        /// handle id is taken, a transaction has to be passed
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AcDb.DBObject GetDbObjectFromHandleWriteMode(Int64 handleId, Autodesk.AutoCAD.ApplicationServices.Document dwgDocument, AcDb.Transaction transaction)
        {
            // The lookup is the same as in the read variant, but the object is opened for write in
            // the caller's transaction, so changes persist only if the caller commits; any
            // failure, including an open error, yields null.
            try
            {
                AcDb.Database db = dwgDocument.Database;
                var handle = new AcDb.Handle(handleId);
                AcDb.ObjectId objectId = db.GetObjectId(false, handle, 0);
                return transaction.GetObject(objectId, AcDb.OpenMode.ForWrite);
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Method to get pipe objects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<PipeNetworkPart> GetPipeObjects(Network net, AcDb.Transaction transaction, PipeNetwork pipeNetwork)
        {
            // Each pipe of the network becomes one record holding the opened Pipe and its handle
            // value, and every record refers to the same pipeNetwork instance passed in.
            List<PipeNetworkPart> objDBObject = new List<PipeNetworkPart>();
            var pipeIds = net.GetPipeIds();
            foreach (var objId in pipeIds)
            {
                var obj = transaction.GetObject(objId, AcDb.OpenMode.ForRead) as Pipe;
                objDBObject.Add(new PipeNetworkPart
                {
                    dBObject = obj,
                    Name = obj.Name,
                    Type = NetworkType.Pipe,
                    Description = obj.Description,
                    PipeNetworkPartId = obj.Id.Handle.Value,
                    PipeNetworks = pipeNetwork
                });
            }
            return objDBObject;
        }
        /// <summary>
        /// Method to get structure objects
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<PipeNetworkPart> GetStructuresObject(Network net, AcDb.Transaction transaction, PipeNetwork pipeNetwork)
        {
            // Structures are gathered the same way as in GetPipeObjects, recorded as
            // NetworkType.Structure and sharing the same pipeNetwork instance.
            List<PipeNetworkPart> objDBObject = new List<PipeNetworkPart>();
            var structureIds = net.GetStructureIds();
            foreach (var objId in structureIds)
            {
                var obj = transaction.GetObject(objId, AcDb.OpenMode.ForRead) as Structure;
                objDBObject.Add(new PipeNetworkPart
                {
                    dBObject = obj,
                    Name = obj.Name,
                    Type = NetworkType.Structure,
                    Description = obj.Description,
                    PipeNetworkPartId = obj.Id.Handle.Value,
                    PipeNetworks = pipeNetwork
                });
            }
            return objDBObject;
        }
        #endregion
    }
}
