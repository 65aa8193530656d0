/*
 * Reads Civil 3D pressure pipe networks from the active drawing and wraps their pipes, fittings
 * and appurtenances as PressureNetworkPart records, either by listing whole networks or from an
 * editor selection. Listing goes one network at a time: each network is opened in its own
 * transaction, its parts are wrapped in category order, and the shared cache of profile view
 * pressure parts is rebuilt before that transaction commits. An interactive picker builds a
 * connected run of parts from a single network, filling gaps with shortest network paths. It
 * highlights each part in plan and mirrors the highlight on its profile view counterpart, found
 * through that cache. The picker refreshes the cache itself on entry, so it does not depend on an
 * earlier listing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Static helpers; the only state is the profile part cache below, which every refresh replaces
    /// with parts read from whichever document is active at that moment.
    /// </summary>
    public static class PressureNetworkUtility
    {
        /// <summary>
        /// Profile view parts for the whole model space, opened for read. They are refreshed each
        /// time GetNetworkParts runs and again in the picker's own transaction, and are used to
        /// mirror plan highlights in profile views.
        /// </summary>
        static List<ProfileViewPressurePart> allPressurePartsOnProfile = new List<ProfileViewPressurePart>();

        /// <summary>
        /// Records the handle value and name of each pressure network the document lists, reading
        /// them all in one short transaction. GetNetworkParts later turns the handle value back
        /// into an ObjectId to reopen the network.
        /// </summary>
        internal static List<NetworkInfo> GetPressurePipeNetworks()
        {
            // When the document reports no pressure network ids this returns null rather than an
            // empty list, which GetAllPressurePipeNetworkParts treats as no networks.
            if (Common.GetDoc().GetPressurePipeNetworkIds() == null)
            {
                return null;
            }

            List<NetworkInfo> result = new List<NetworkInfo>();
            using (Transaction tr = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in Common.GetDoc().GetPressurePipeNetworkIds())
                {
                    PressurePipeNetwork pressureNetwork = tr.GetObject(id, OpenMode.ForRead) as PressurePipeNetwork;
                    result.Add(new NetworkInfo() { NetworkId = pressureNetwork.Handle.Value, Name = pressureNetwork.Name });
                }

                // Nothing was modified; the commit only ends the read transaction.
                tr.Commit();
            }

            return result;
        }

        /// <summary>
        /// Concatenates the parts of all networks in network order, each network contributing
        /// pipes, then fittings, then appurtenances. A null network list is treated as none and
        /// yields an empty list. Each GetNetworkParts call rebuilds the profile part cache, so
        /// afterwards the cache holds the objects from the last network's transaction.
        /// </summary>
        internal static List<PressureNetworkPart> GetAllPressurePipeNetworkParts()
        {
            List<PressureNetworkPart> result = new List<PressureNetworkPart>();
            foreach (NetworkInfo network in GetPressurePipeNetworks() ?? new List<NetworkInfo>())
            {
                result.AddRange(GetNetworkParts(network, NetworkType.Both));
            }
            return result;
        }

        /// <summary>
        /// Prompts for a pick or window selection of pressure parts in plan or in profile views and
        /// wraps each picked part, resolving profile view parts to the plan parts they show.
        /// Cancelling, or pressing Enter before anything is selected, returns an empty list.
        /// </summary>
        internal static List<PressureNetworkPart> GetSelectedPressurePipeNetworkParts()
        {
            List<PressureNetworkPart> result = new List<PressureNetworkPart>();
            List<PressurePart> selectedParts = new List<PressurePart>();

            using (Transaction transaction = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                PromptSelectionOptions pOpts = new PromptSelectionOptions();
                pOpts.SingleOnly = false;
                pOpts.SinglePickInSpace = false;
                pOpts.Keywords.Add(Common.selectAllPlanText);
                string keywordMessage = string.Format(Common.selectAllPipePlanText, pOpts.Keywords.GetDisplayString(true));
                // Typing the select-all keyword pushes every pressure part and every profile view
                // pressure part in model space into the selection set, so the prompt can end with
                // them as if they had been picked.
                pOpts.KeywordInput += (sender, e) =>
                {
                    if (e.Input.Trim().Equals(Common.selectAllPlanText))
                    {
                        // The handler runs while GetSelection is waiting, so the outer transaction
                        // is still open and can be used here.
                        BlockTable blockTable = transaction.GetObject(Common.GetActiveDocument().Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

                        e.AddObjects(modelSpace.Cast<ObjectId>().Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePart))) || objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPressurePart)))).ToArray());
                    }
                };
                pOpts.MessageForAdding = keywordMessage;

                // OR filter on DXF names limits picks to the three plan part classes plus profile
                // view pressure parts; the operator strings come from Common.
                SelectionFilter plFilter = new SelectionFilter(new TypedValue[] {
                     new TypedValue((int)DxfCode.Operator, Common.OrOperator),
                     new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressurePipe)).DxfName),
                     new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressureFitting)).DxfName),
                     new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(PressureAppurtenance)).DxfName),
                     new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(ProfileViewPressurePart)).DxfName),
                     new TypedValue((int)DxfCode.Operator, Common.CloseOperator)
                });

                // Repeats the prompt until at least one part lands in selectedParts. Cancel or
                // None leave the loop with the list still empty, and an OK result whose entries
                // match neither class prompts again.
                while (selectedParts.Count == 0)
                {
                    PromptSelectionResult pSr = Common.GetActiveDocument().Editor.GetSelection(pOpts, plFilter);
                    if (pSr.Status == PromptStatus.Cancel || pSr.Status == PromptStatus.None)
                    {
                        break;
                    }
                    else if (pSr.Status == PromptStatus.OK)
                    {
                        for (int i = 0; i < pSr.Value.Count; i++)
                        {
                            // A profile view part is opened only to read ModelPartId; the plan
                            // part it represents is what gets stored. The trailing true lets
                            // objects on locked layers open.
                            if (pSr.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPressurePart))))
                            {
                                ProfileViewPressurePart pressurePart = transaction.GetObject(pSr.Value[i].ObjectId, OpenMode.ForRead, false, true) as ProfileViewPressurePart;
                                selectedParts.Add(transaction.GetObject(pressurePart.ModelPartId, OpenMode.ForRead, false, true) as PressurePart);
                            }
                            else if (pSr.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePart))))
                            {
                                selectedParts.Add(transaction.GetObject(pSr.Value[i].ObjectId, OpenMode.ForRead) as PressurePart);
                            }
                        }
                    }
                    else if (pSr.Status == PromptStatus.Keyword)
                    {
                        // A keyword that comes back as the prompt result instead of being handled
                        // by the event is reported as invalid, and the loop prompts again.
                        Common.GetActiveDocument().Editor.WriteMessage(Common.invalidPipeSelectionText);
                    }
                }

            if (selectedParts != null && selectedParts.Count() > 0)
            {
                foreach (PressurePart pressurePart in selectedParts)
                {
                    NetworkType networkType = NetworkType.PressurePipe;
                    // The category comes from the runtime class name. Any class other than the two
                    // named ones, PressurePipe included, is recorded as a pipe.
                    switch (pressurePart.GetType().Name.ToString())
                    {
                        case "PressureFitting":
                            networkType = NetworkType.PressureFitting;
                            break;
                        case "PressureAppurtenance":
                            networkType = NetworkType.PressureAppurtenance;
                            break;
                        default:
                            networkType = NetworkType.PressurePipe;
                            break;
                    }

                    // DBObject holds the object as opened in this transaction, which is committed
                    // before the list is returned.
                    result.Add(new PressureNetworkPart()
                    {
                        Name = pressurePart.Name,
                        Type = networkType,
                        Description = pressurePart.Description,
                        NetworkPartId = pressurePart.Id.Handle.Value,
                        NetworkInformation = new NetworkInfo() { NetworkId = pressurePart.NetworkId.Handle.Value, Name = pressurePart.NetworkName },
                        DBObject = pressurePart,
                    });
                }
            }
                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Collects every profile view pressure part in model space. Each one is opened for read.
        /// </summary>
        static List<ProfileViewPressurePart> GetAllPressurePartsOnProfile(Transaction transaction)
        {
            BlockTable blockTable = transaction.GetObject(Common.GetActiveDocument().Database.BlockTableId, OpenMode.ForRead) as BlockTable;
            // Filtering on ObjectClass first means only matching entities are opened. Erased
            // objects are skipped, and objects on locked layers are opened anyway.
            return (from ObjectId objectId in transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord
                   where objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPressurePart)))
                   select (ProfileViewPressurePart)transaction.GetObject(objectId, OpenMode.ForRead, false, true)).ToList();
        }

        /// <summary>
        /// Builds an ordered, connected run of parts from one network. result holds the run in path
        /// order. selectedPartsInSequence holds only the clicked parts, ordered as they sit along
        /// the run, and partsSelectionOrder holds the same clicks in the order made, which drives
        /// undo. types lists the classes the prompt accepts. With selectAll false it stops after
        /// the first part. docSelected receives an Enter when the prompt ends with None. Returns
        /// null for mixed views, mixed networks, a failed path search or an overlapping path.
        /// </summary>
        private static List<DBObject> SelectPressureNetworkParts(Editor ed, Transaction tr, List<Type> types, bool selectAll, Document docSelected)
        {
            if (ed == null)
            {
                throw new ArgumentNullException(nameof(ed));
            }
            if (tr == null)
            {
                throw new ArgumentNullException(nameof(tr));
            }

            // Refreshing the cache here means the profile parts used for mirrored highlights are
            // opened in tr, the same transaction as the picked parts.
            allPressurePartsOnProfile = GetAllPressurePartsOnProfile(tr);

            List<DBObject> result = new List<DBObject>();
            List<DBObject> selectedPartsInSequence = new List<DBObject>();
            List<DBObject> partsSelectionOrder = new List<DBObject>();
            // Set when the first pick is a profile view part. While it is true every pick must be
            // a profile view part; while false every pick must be a plan part.
            bool instructPipePartChoice = false;

            string networkName = null;

            // Loop until a valid selection is made
            PromptEntityOptions peo = new PromptEntityOptions(Common.selectPressurePartText)
            {
                AllowNone = true,
            };
            // Because AddAllowedClass below passes true for exact matching, classes derived from
            // the listed types are rejected with this message as well.
            peo.SetRejectMessage(string.Format(Common.objectNotInClassListText));
            peo.Keywords.Add(Common.isCompleteOptionText);

            foreach (Type type in types)
            {
                peo.AddAllowedClass(type, true);
            }

            // Each pass handles one prompt result and then prompts again; any status other than OK
            // or Keyword ends the loop.
            PromptEntityResult res = ed.GetEntity(peo);
            while (res.Status == PromptStatus.OK || res.Status == PromptStatus.Keyword)
            {
                if (res.Status == PromptStatus.OK)
                {
                    DBObject dbObject = tr.GetObject(res.ObjectId, OpenMode.ForRead, false, true);
                    if (result.Count == 0 && dbObject is ProfileViewPressurePart)
                    {
                        instructPipePartChoice = true;
                    }
                    // Mixing plan picks with profile picks aborts the whole selection.
                    if ((instructPipePartChoice && dbObject is PressurePart) || (!instructPipePartChoice && dbObject is ProfileViewPressurePart))
                    {
                        ed.WriteMessage(Common.selectPressurePartsFromOneView);
                        return null;
                    }

                    // get the entity id from the selection.  The selection could be a profile view part. in which case we want the model part
                    ObjectId entId = GetEntId(tr, res.ObjectId);
                    if (!entId.IsNull)
                    {
                        DBObject o = tr.GetObject(entId, OpenMode.ForRead, false, true);
                        // A part already in the run, whether clicked or filled in along a path, is
                        // ignored and the prompt just repeats.
                        if (!result.Contains(o) && !selectedPartsInSequence.Contains(o))
                        {
                            PressurePart pressurePart = o as PressurePart;
                            // The first part fixes the network name; later parts must match it
                            // exactly, because string.Equals compares ordinally and
                            // case-sensitively.
                            if (result.Count == 0)
                            {
                                networkName = pressurePart.NetworkName;
                            }
                            else if (!string.Equals(networkName, pressurePart.NetworkName))
                            {
                                ed.WriteMessage(Common.selectPartsFromOneNetwork);
                                return null;
                            }

                            selectedPartsInSequence.Add(o);
                            partsSelectionOrder.Add(o);

                            // Despite its name, insertBefore true means the new part is not
                            // directly connected to the last part of the run, so a connecting path
                            // must be searched. If the last part is neither a fitting nor a pipe
                            // it stays false and the part is simply appended.
                            bool insertBefore = false;
                            if (result.Count > 0 && result[result.Count - 1] is PressureFitting)
                            {
                                PressureFitting prev = result[result.Count - 1] as PressureFitting;
                                PressurePart cur = o as PressurePart;
                                insertBefore = true;
                                for (int j = 0; j < prev.ConnectionCount; j++)
                                {
                                    // A fitting counts as adjacent when one of its connection
                                    // entries equals the new part's name.
                                    if (object.Equals(prev.GetConnectionAt(j), cur.Name))
                                    {
                                        insertBefore = false;
                                        break;
                                    }
                                }
                            }
                            else if (result.Count > 0 && result[result.Count - 1] is PressurePipe)
                            {
                                PressurePipe prev = result[result.Count - 1] as PressurePipe;
                                // A pipe counts as adjacent when the new part sits at its start or
                                // its end.
                                if (prev.StartPartId == entId || prev.EndPartId == entId)
                                {
                                    insertBefore = false;
                                }
                                else
                                {
                                    insertBefore = true;
                                }
                            }


                            ObjectId networkId = (o as PressurePart).NetworkId;
                            PressurePipeNetwork network = tr.GetObject(networkId, OpenMode.ForRead) as PressurePipeNetwork;

                            if (insertBefore)
                            {
                                // Compute the distance from the last and the first selection
                                // to the current selected part
                                double distStart = 0;
                                double distEnd = 0;
                                ObjectIdCollection pathEntIds1 = null;
                                ObjectIdCollection pathEntIds2 = null;
                                // Both searches must succeed. If either throws, the pick is
                                // abandoned and the method returns null.
                                try
                                {
                                    pathEntIds1 = Network.FindShortestNetworkPath(result[result.Count - 1].ObjectId, entId, ref distStart);
                                    pathEntIds2 = Network.FindShortestNetworkPath(selectedPartsInSequence[0].ObjectId, entId, ref distEnd);
                                }
                                catch
                                {
                                    // no valid path found
                                    return null;
                                }

                                // Count the number of intersections between this selection and
                                // the previous selections
                                int intersectingWithPrevSel = 0;
                                ObjectIdCollection combinedPathEntIds = null;
                                // The shorter path wins. For example, distStart 12 and distEnd 30
                                // extend the run from its tail, while distStart 30 and distEnd 12
                                // grow it from the first clicked part.
                                if (distStart < distEnd)
                                {
                                    combinedPathEntIds = pathEntIds1;
                                }
                                else
                                {
                                    combinedPathEntIds = pathEntIds2;
                                }


                                // At most one part of the chosen path may already be in the run;
                                // two or more would make the new segment overlap the existing run.
                                foreach (ObjectId id in combinedPathEntIds)
                                {
                                    if (result.Any(x => x.ObjectId == id))
                                    {
                                        intersectingWithPrevSel++;
                                    }
                                }

                                if (intersectingWithPrevSel > 1)
                                {
                                    // This item intersects with 2 previous selections.  It
                                    // could not be inserted before it.
                                    ed.WriteMessage(Common.badSelectionSequence);
                                    return null;
                                }

                                List<DBObject> pathPressurePartGeometries = new List<DBObject>();
                                // oldResult keeps the run as it was before the path is appended,
                                // for the case below where the segment must go at the front
                                // instead.
                                List<DBObject> oldResult = new List<DBObject>();
                                oldResult.AddRange(result);
                                // The shorter path is added; parts already in the run are
                                // skipped so none appears twice.
                                foreach (ObjectId pId in combinedPathEntIds)
                                {
                                    o = tr.GetObject(pId, OpenMode.ForRead, false, true);
                                    if (!result.Contains(o))
                                    {
                                        result.Add(o);
                                        pathPressurePartGeometries.Add(o);

                                        ed.Redraw(o, true);
                                        // The plan highlight is mirrored on the cached profile
                                        // view part whose ModelPartId matches.
                                        ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == o.ObjectId), true);
                                    }
                                }

                                // The new part goes last, after the filler parts, both in the run
                                // and in the segment list.
                                result.Add(tr.GetObject(entId, OpenMode.ForRead, false, true));
                                pathPressurePartGeometries.Add(tr.GetObject(entId, OpenMode.ForRead, false, true));

                                // When the first clicked part is closer, the segment is rebuilt at
                                // the front. With run [A, p, B] and a path from A to C that adds
                                // filler q, the segment is [q, C]; reversed it becomes [C, q], so
                                // the run turns into [C, q, A, p, B] and C moves to the head of
                                // selectedPartsInSequence.
                                if (distStart > distEnd)
                                {
                                    // new selection is nearer to start of selection thus
                                    //swapping positions
                                    DBObject lastObject = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, lastObject);


                                    pathPressurePartGeometries.Reverse();
                                    oldResult.InsertRange(0, pathPressurePartGeometries);
                                    result = oldResult.ToList();


                                }
                                else if (pathEntIds2.Count == 1 && pathEntIds1.Count == 2)
                                {
                                    DBObject firstPartObject = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, firstPartObject);

                                    firstPartObject = result[result.Count - 1];
                                    result.RemoveAt(result.Count - 1);
                                    result.Insert(0, firstPartObject);
                                }


                                ed.Redraw(
                                    tr.GetObject(entId, OpenMode.ForRead, false, true),
                                    true);
                                ed.Redraw(
                                allPressurePartsOnProfile
                                .FirstOrDefault(p => p.ModelPartId == entId),
                                true);
                            }
                            else
                            {
                                // A directly connected part is appended to the tail and
                                // highlighted in plan and on profile.
                                result.Add(o);
                                ed.Redraw(o, true);
                                ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == o.ObjectId), true);

                            }

                            // we only select one part
                            if (result.Count == 1 && !selectAll)
                            {
                                // The break leaves the prompt loop with status OK, so neither the
                                // Cancel nor the None handling below runs and the single part
                                // stays highlighted.
                                break;
                            }
                        }
                    }

                    // Once the run has a part, the prompt switches to the follow-up message with
                    // the complete and undo keywords. An empty run gets the first message back
                    // with no keywords.
                    if (result.Count >= 1)
                    {
                        peo.SetMessageAndKeywords(
                        Common.selectOtherPressurePartText,
                        Common.completeUndoOptionsText);
                        peo.Keywords.Add(Common.isCompleteOptionText);
                    }
                    else
                    {
                        peo.Keywords.Clear();
                        peo.Message = Common.selectPressurePartText;
                    }

                    res = ed.GetEntity(peo);
                }
                else if (res.Status == PromptStatus.Keyword)
                {
                    // Completing returns the run as it stands, with the highlights left on.
                    if (res.StringResult.Equals(Common.isCompleteOptionText))
                    {
                        return result;
                    }

                    // Any other keyword is taken as undo of the most recent click. index is that
                    // click's place among the clicked parts, and index1 is its place in the run.
                    int index = selectedPartsInSequence.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
                    int index1 = result.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);

                    int nextItemToSelect = 0;
                    // At the head of the run, the removal stops at the next clicked part along the
                    // run. Anywhere else it stops at the previous clicked part. With no such
                    // neighbour, nextItemToSelect stays 0.
                    if (index1 == 0)
                    {
                        if (index + 1 < selectedPartsInSequence.Count)
                        {
                            nextItemToSelect = result.FindIndex(o => o == selectedPartsInSequence[index + 1]);
                        }
                    }
                    else
                    {
                        if (index - 1 >= 0)
                        {
                            nextItemToSelect = result.FindIndex(o => o == selectedPartsInSequence[index - 1]);
                        }
                    }

                    // Example: run [A, p1, p2, B] with clicks A then B. Undoing B gives index 1,
                    // index1 3 and nextItemToSelect 0 for A. Entries 1 to 3 are unhighlighted and
                    // removed, leaving [A]. If B had been put at the head, as in [B, p2, p1, A],
                    // index1 is 0, nextItemToSelect is 3, and entries 0 to 2 go.
                    if (index1 < nextItemToSelect)
                    {
                        for (int i = index1; i < nextItemToSelect; i++)
                        {
                            ed.Redraw(result[i], false);
                            ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                        }
                        result.RemoveRange(index1, nextItemToSelect - index1);
                    }
                    else if (index1 > nextItemToSelect)
                    {
                        for (int i = nextItemToSelect + 1; i <= index1; i++)
                        {
                            ed.Redraw(result[i], false);
                            ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                        }
                        result.RemoveRange(nextItemToSelect + 1, index1 - nextItemToSelect);
                    }
                    else
                    {
                        // Equal positions occur when the undone part has no neighbour, for example
                        // a single-part run where both are 0, so only that part is removed.
                        ed.Redraw(result[index1], false);
                        ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == result[index1].ObjectId), false);
                        result.RemoveAt(index1);
                    }

                    // The undone click is dropped from both bookkeeping lists, so the next undo
                    // reaches the click made before it.
                    selectedPartsInSequence.RemoveAt(index);
                    partsSelectionOrder.RemoveAt(partsSelectionOrder.Count - 1);

                    if (result.Count >= 1)
                    {
                        peo.SetMessageAndKeywords(
                        Common.selectOtherPressurePartText,
                        Common.completeUndoOptionsText);
                    }
                    else
                    {
                        peo.Keywords.Clear();
                        peo.Message = Common.selectPressurePartText;
                    }

                    res = ed.GetEntity(peo);
                }
            }

            // On cancel every highlight, in plan and on profile, is cleared, but the parts
            // collected so far are still returned rather than an empty list.
            if (res.Status == PromptStatus.Cancel)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    ed.Redraw(result[i], false);
                    ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }

                return result;
            }

            // Enter ends the prompt and is passed on to the document's command line. Only the
            // profile highlights are cleared here; the plan highlights stay on.
            if (res.Status == PromptStatus.None)
            {
                docSelected.SendStringToExecute(Common.enter, true, false, false);
                for (int i = 0; i < result.Count; i++)
                {
                    ed.Redraw(allPressurePartsOnProfile.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }
            }


            return result;
        }
       
        /// <summary>
        /// Maps any profile view part to the plan part it represents; other ids are returned
        /// unchanged.
        /// </summary>
        static ObjectId GetEntId(Transaction trans, ObjectId id)
        {
            ObjectId entId = id;
            if (id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
            {
                ProfileViewPart pvp = trans.GetObject(id, OpenMode.ForRead, false, true) as ProfileViewPart;
                entId = pvp.ModelPartId;
            }

            return entId;
        }

        #region Helpers


        /// <summary>
        /// Opens one network in its own transaction and wraps the parts of the requested category.
        /// Both, or any other value, yields pipes, then fittings, then appurtenances.
        /// </summary>
        private static List<PressureNetworkPart> GetNetworkParts(NetworkInfo networkInfo, NetworkType type)
        {
            List<PressureNetworkPart> result = new List<PressureNetworkPart>();
            using (Transaction tr = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                // The stored handle value is turned back into an ObjectId to reopen the network.
                PressurePipeNetwork pressureNetwork = tr.GetObject(networkInfo.NetworkId.ToObjectId(), OpenMode.ForRead) as PressurePipeNetwork;

                // Get pipes
                if (type == NetworkType.PressurePipe)
                {
                    result.AddRange(GetPipes(pressureNetwork, tr, networkInfo));
                }
                else if (type == NetworkType.PressureFitting)
                {
                    result.AddRange(GetPressureFittings(pressureNetwork, tr, networkInfo));
                }
                else if (type == NetworkType.PressureAppurtenance)
                {
                    result.AddRange(GetAppurtenances(pressureNetwork, tr, networkInfo));
                }
                else
                {
                    result.AddRange(GetPipes(pressureNetwork, tr, networkInfo));
                    result.AddRange(GetPressureFittings(pressureNetwork, tr, networkInfo));
                    result.AddRange(GetAppurtenances(pressureNetwork, tr, networkInfo));
                }

                // The profile part cache is rebuilt whenever the network parts are listed, and the
                // picker rebuilds it again in its own transaction; the objects here belong to this
                // transaction, which is committed right after.
                allPressurePartsOnProfile = GetAllPressurePartsOnProfile(tr);
                tr.Commit();
            }
            return result;
        }

        /// <summary>
        /// Wraps each pipe id the network reports. Every entry shares the caller's NetworkInfo
        /// instance and holds the pipe as opened in tr.
        /// </summary>
        private static List<PressureNetworkPart> GetPipes(PressurePipeNetwork pressureNetwork, Transaction tr, NetworkInfo networkInfo)
        {
            List<PressureNetworkPart> result = new List<PressureNetworkPart>();

            foreach (ObjectId pipeId in pressureNetwork.GetPipeIds())
            {
                PressurePipe pipe = tr.GetObject(pipeId, OpenMode.ForRead) as PressurePipe;
                result.Add(
                    new PressureNetworkPart()
                    {
                        DBObject = pipe,
                        Name = pipe.Name,
                        Type = NetworkType.PressurePipe,
                        Description = pipe.Description,
                        NetworkPartId = pipe.Id.Handle.Value,
                        NetworkInformation = networkInfo,
                    });
            }

            return result;
        }

        /// <summary>
        /// Same wrapping for fittings, tagged with the fitting category.
        /// </summary>
        private static List<PressureNetworkPart> GetPressureFittings(PressurePipeNetwork pressureNetwork, Transaction tr, NetworkInfo networkInfo)
        {
            List<PressureNetworkPart> result = new List<PressureNetworkPart>();
            foreach (ObjectId fittingId in pressureNetwork.GetFittingIds())
            {
                PressureFitting fitting = tr.GetObject(fittingId, OpenMode.ForRead) as PressureFitting;
                result.Add(
                    new PressureNetworkPart()
                    {
                        DBObject = fitting,
                        Name = fitting.Name,
                        Type = NetworkType.PressureFitting,
                        Description = fitting.Description,
                        NetworkPartId = fitting.Id.Handle.Value,
                        NetworkInformation = networkInfo,
                    });
            }

            return result;
        }

        /// <summary>
        /// Same wrapping for appurtenances, tagged with the appurtenance category.
        /// </summary>
        private static List<PressureNetworkPart> GetAppurtenances(PressurePipeNetwork pressureNetwork, Transaction tr, NetworkInfo networkInfo)
        {
            List<PressureNetworkPart> result = new List<PressureNetworkPart>();

            foreach (ObjectId appurtenanceId in pressureNetwork.GetAppurtenanceIds())
            {
                PressureAppurtenance appurtenance = tr.GetObject(appurtenanceId, OpenMode.ForRead) as PressureAppurtenance;
                result.Add(
                    new PressureNetworkPart()
                    {
                        DBObject = appurtenance,
                        Name = appurtenance.Name,
                        Type = NetworkType.PressureAppurtenance,
                        Description = appurtenance.Description,
                        NetworkPartId = appurtenance.Id.Handle.Value,
                        NetworkInformation = networkInfo,
                    });
            }

            return result;
        }

        #endregion Helpers
    }
}
