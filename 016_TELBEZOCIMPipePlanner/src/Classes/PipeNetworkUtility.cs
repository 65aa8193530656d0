using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using CIMPP = TELBEZO.CIM.PipePlanner;
using TELBEZO.Db;
using TELBEZO.DbUtils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Provides methods for interacting with pipe networks in the Pipe Planner.
    /// </summary>
    public static class PipeNetworkUtility
    {
        /// <summary>Contains the full list of ProfileViewParts (aka labels) in the drawing</summary>
        private static List<ProfileViewPart> profileViewPartList = new List<ProfileViewPart>();

        #region Public Methods
        /// <summary>
        /// Gets all the pipe networks in the current drawing.
        /// </summary>
        internal static List<NetworkInfo> GetAllPipeNetworks()
        {
            List<NetworkInfo> networks = new List<NetworkInfo>();

            // A null id collection gives null, not an empty list, and callers such as
            // GetAllPipeNetworkParts iterate the result without a check.
            if (Common.GetPipeNetworks().GetPipeNetworkIds() == null) { return null; }

            using (Transaction transaction = Common.getDWGDocument().Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId pipeNetworkId in Common.GetPipeNetworks().GetPipeNetworkIds())
                {
                    Network net = transaction.GetObject(pipeNetworkId, OpenMode.ForRead) as Network;
                    NetworkInfo networkInfo = new NetworkInfo()
                    {
                        NetworkId = net.Handle.Value,
                        Name = net.Name
                    };
                    networks.Add(networkInfo);
                }
                transaction.Commit();
            }

            return networks;
        }

        /// <summary>
        /// Gets all the pipe network parts in the current drawing.
        /// </summary>
        internal static List<PipeNetworkPart> GetAllPipeNetworkParts()
        {
            List<PipeNetworkPart> networkParts = new List<PipeNetworkPart>();

            foreach (NetworkInfo network in GetAllPipeNetworks())
            {
                networkParts.AddRange(GetPipeNetworkParts(network, CIMPP.Enums.NetworkType.Both));
            }

            return networkParts;
        }

        /// <summary>
        /// Gets all the pipe network parts associated with a given network.
        /// </summary>
        internal static List<PipeNetworkPart> GetPipeNetworkParts(NetworkInfo network, CIMPP.Enums.NetworkType type)
        {
            List<PipeNetworkPart> parts = new List<PipeNetworkPart>();
            using (Transaction transaction = Common.getDWGDocument().Database.TransactionManager.StartTransaction())
            {
                Network pipeNetwork = transaction.GetObject(Common.HandleToObjectId(network.NetworkId), OpenMode.ForRead) as Network;

                if (type == CIMPP.Enums.NetworkType.Pipe)
                {
                    parts.AddRange(GetPipeNetworkPipes(pipeNetwork, transaction, network));
                }
                else if (type == CIMPP.Enums.NetworkType.Structure)
                {
                    parts.AddRange(GetPipeNetworkStructures(pipeNetwork, transaction, network));
                }
                else
                {
                    parts.AddRange(GetPipeNetworkPipes(pipeNetwork, transaction, network));
                    parts.AddRange(GetPipeNetworkStructures(pipeNetwork, transaction, network));
                }

                // The cached label list is refreshed every time parts are listed. The selection
                // code uses it to highlight a part's label next to the part, so labels added after
                // the last listing are not highlighted.
                profileViewPartList = GetProfileViewParts(Common.getDWGDocument().Database, transaction);
                transaction.Commit();
            }
            return parts;
        }

        /// <summary>
        /// Allows user to select pipe network parts in the drawing.
        /// </summary>
        internal static List<PipeNetworkPart> SelectPipeNetworkParts()
        {
            Document dwgDocument = Common.getDWGDocument();
            List<PipeNetworkPart> results = new List<PipeNetworkPart>();
            List<Part> selectedParts = new List<Part>();
            Transaction transaction = Common.getDWGDocument().Database.TransactionManager.StartTransaction();

            try
            {
                PromptSelectionOptions opt = new PromptSelectionOptions();
                opt.SingleOnly = false;
                opt.SinglePickInSpace = false;
                opt.Keywords.Add("Select All");   //do not localize
                opt.Keywords.Add("Select");       //do not localize

                string sKeywords = string.Format($"Or [{opt.Keywords.GetDisplayString(true)}]:");

                // The handler runs during GetSelection with the outer transaction still open, so
                // objects it opens belong to that transaction and are committed or disposed with
                // it.
                opt.KeywordInput += (sender, e) =>
                {
                    if (e.Input.Trim().Equals("Select All"))       //do not localize
                    {
                        BlockTable blockTable = transaction.GetObject(dwgDocument.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord modelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
                        // Model-space parts and labels are added directly, bypassing the selection
                        // filter, so the type checks in the result loop must still sort labels
                        // from model parts.
                        e.AddObjects(modelSpace
                            .Cast<ObjectId>()
                            .Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Part)))
                                || objectId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(ProfileViewPart))))
                            .ToArray());
                    }

                    if (e.Input.Trim().Equals("Select"))    //do not localize
                    {
                        List<Type> typeFilter = new List<Type>() { typeof(Pipe), typeof(Structure), typeof(ProfileViewPart) };
                        List<DBObject> sequence = SelectNetworkPartsInConnectedSequence(dwgDocument.Editor, transaction, typeFilter, true, dwgDocument);
                        if (sequence != null)
                        {
                            e.AddObjects(sequence.Select(obj => obj.Id).ToArray());
                        }
                    }
                };
                opt.MessageForAdding = sKeywords;

                SelectionFilter filter = new SelectionFilter(new TypedValue[] {
                   new TypedValue(-4, "<OR"),  //do not localize
                   new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Pipe)).DxfName),
                   new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(Structure)).DxfName),
                   new TypedValue((int)DxfCode.Start, RXClass.GetClass(typeof(ProfileViewPart)).DxfName),
                   new TypedValue(-4, "OR>")   //do not localize
               });
                // The prompt repeats until a part is gathered. A keyword result or Escape leaves
                // the loop even when nothing was gathered, and the method then returns an empty
                // list.
                while (selectedParts.Count == 0)
                {
                    PromptSelectionResult selection = dwgDocument.Editor.GetSelection(opt, filter);

                    if (selection.Status == PromptStatus.Keyword || selection.Status == PromptStatus.Cancel)
                    {
                        break;
                    }
                    if (selection.Status == PromptStatus.OK)
                    {
                        for (int i = 0; i < selection.Value.Count; i++)
                        {
                            // A label stands for its model part, so the part behind ModelPartId is
                            // what gets listed.
                            if (selection.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(ProfileViewPart))))
                            {
                                ProfileViewPart profileViewPart = transaction.GetObject(selection.Value[i].ObjectId, OpenMode.ForRead, false, true) as ProfileViewPart;
                                selectedParts.Add(transaction.GetObject(profileViewPart.ModelPartId, OpenMode.ForRead, false, true) as Part);
                            }
                            else if (selection.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Structure))) || selection.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(Part))))
                            {
                                selectedParts.Add(transaction.GetObject(selection.Value[i].ObjectId, OpenMode.ForRead) as Part);
                            }
                        }
                    }
                    else if (selection.Status == PromptStatus.Error)
                    {
                        dwgDocument.Editor.WriteMessage("\n You will be selecting all available parts. This might take a long time if there are too many parts in your network" + ".");                  //do not localize
                    }
                }

            // Pipes are typed as Pipe and everything else, structures included, is reported as
            // Structure.
            if (selectedParts != null && selectedParts.Count() > 0)
            {
                foreach (Part p in selectedParts)
                {
                    results.Add(new PipeNetworkPart()
                    {
                        Name = p.Name,
                        Type = p.GetType() == typeof(Pipe) ? CIMPP.Enums.NetworkType.Pipe : CIMPP.Enums.NetworkType.Structure,
                        Description = p.Description,
                        NetworkPartId = p.Id.Handle.Value,
                        NetworkInformation = new NetworkInfo() { NetworkId = p.NetworkId.Handle.Value, Name = p.NetworkName },
                        DBObject = p
                    });
                }
            }
                transaction.Commit();
            }
            finally
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
            }

            return results;
        }
        #endregion

        #region Private
        /// <summary>
        /// Allows user to select parts in a certain order
        /// </summary>
        /// <param name="editor">The editor that we are going to be prompting the user for selections</param>
        /// <param name="transaction">The transaction against which we will be opening the objects selected</param>
        /// <param name="typeFilter">The type of object for whom we need to filter for the selection. This method will allow the user to only select networkparts and profileviewparts derived from this type</param>
        /// <param name="oneSelection">Controls whether the selection ends after the first selected part</param>
        /// <param name="doc">The document the selection is made in</param>
        private static List<DBObject> SelectNetworkPartsInConnectedSequence(
            Editor editor,
            Transaction transaction,
            List<Type> typeFilter,
            bool oneSelection,
            Document doc)
        {
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }

            if (transaction == null)
            {
                throw new ArgumentNullException("transaction");
            }
            profileViewPartList = GetProfileViewParts(doc.Database, transaction);

            List<DBObject> result = new List<DBObject>();
            List<DBObject> selectedPartsInSequence = new List<DBObject>();
            List<DBObject> partsSelectionOrder = new List<DBObject>();
            bool isCrossSectional = false;
            string selectedNetName = null;

            //Prompt user to select parts
            PromptEntityOptions prompt = new PromptEntityOptions("\nSelect pipes and structures in a sequential order. Sequence does not have to remain unbroken: ");
            prompt.AllowNone = true;
            prompt.SetRejectMessage(string.Format("\nAllowed parts : structures or pipes or part labels."));
            prompt.Keywords.Add("(Done with Selection)");
            foreach (Type type in typeFilter)
            {
                prompt.AddAllowedClass(type, true);
            }

            PromptEntityResult promptResult = editor.GetEntity(prompt);

            while (promptResult.Status == PromptStatus.OK
                || promptResult.Status == PromptStatus.Keyword)
            {
                if (promptResult.Status == PromptStatus.OK)
                {
                    //validation : There should not be parts of two different pipe networks in the same drawing
                    DBObject o = transaction.GetObject(promptResult.ObjectId, OpenMode.ForRead, false, true);

                    //If the first selected item is a label, the whole selection is cross sectional.
                    if (result.Count == 0 && o is ProfileViewPart)
                    {
                        isCrossSectional = true;
                    }

                    //Proceed only if there is no mix of cross sectional and plan parts
                    if (isCrossSectional && o is Part || !isCrossSectional && o is ProfileViewPart)
                    {
                        editor.WriteMessage("You cannot connect plan parts and cross sectional parts.");
                        return null;
                    }

                    ObjectId entId = GetNetworkPartObjectId(transaction, promptResult.ObjectId);

                    if (!entId.IsNull)
                    {
                        DBObject dbObject = transaction.GetObject(entId, OpenMode.ForRead, false, true);

                        //if this object is not already present in the list, then add it
                        if (!result.Contains(dbObject) && !selectedPartsInSequence.Contains(dbObject))
                        {
                            Part part = dbObject as Part;

                            //To make sure that we select only parts that are connected and not disconnected parts
                            if (result.Count == 0)
                            {
                                //The first part that we select will determine the selected pipe network
                                selectedNetName = part.NetworkName;
                            }
                            else if (!string.Equals(selectedNetName, part.NetworkName))
                            {
                                editor.WriteMessage("CONNECTION FAILED :  Sequence of selected parts cannot belong to different pipe networks.");
                                return null;
                            }
                            selectedPartsInSequence.Add(dbObject);

                            //Keep track of the order in which the parts are selected. This is going to help us with
                            //decision making while showing subsequent prompts for subsequent parts in the sequence
                            partsSelectionOrder.Add(dbObject);

                            //Validate that the selected item is allowed to be selected
                            //Validation : Check if the previously selected part is connected to this part
                            //We cannot simply use the profile view of the network part to determine this. We need to locate the model space network part object
                            //to confirm that they are in fact connected.
                            bool allowedToConnect = false;
                            // After a structure, a pipe already named among its connected pipes is
                            // adjacent, so no path search is needed and the part is simply
                            // appended. The name match works only because pipe names are unique
                            // inside one network, which the earlier network-name check guarantees.
                            if (result.Count > 0
                                && result[result.Count - 1] is Structure)
                            {
                                Structure structure = result[result.Count - 1] as Structure;
                                Part pobj = dbObject as Part;
                                string[] connectedPipes = structure.GetConnectedPipeNames();
                                allowedToConnect = true;
                                foreach (string ctdpipes in connectedPipes)
                                {
                                    if (string.Equals(ctdpipes, pobj.Name))
                                    {
                                        allowedToConnect = false;
                                        break;
                                    }
                                }
                            }
                            else if (result.Count > 0
                                && result[result.Count - 1] is Pipe)
                            {
                                Pipe pipe = result[result.Count - 1] as Pipe;
                                if (pipe.StartStructureId == entId
                                    || pipe.EndStructureId == entId)
                                {
                                    allowedToConnect = false;
                                }
                                else
                                {
                                    allowedToConnect = true;
                                }
                            }

                            //Validation : We should select only as many parts as possible that are connected
                            var pid = (dbObject as Part).NetworkId;
                            var pnetwork = (Network)transaction.GetObject(pid, OpenMode.ForRead);

                            //Logic only executes if we are allowed to connect
                            if (allowedToConnect)
                            {
                                double pShort1 = 0.0;
                                double pShort2 = 0.0;
                                ObjectIdCollection pathShort1 = null;
                                ObjectIdCollection pathShort2 = null;
                                try
                                {
                                    // A part with no network path to the earlier picks makes
                                    // FindShortestNetworkPath throw, and the whole selection is
                                    // abandoned with null.
                                    pathShort1 = Network.FindShortestNetworkPath(result[result.Count - 1].ObjectId, entId, ref pShort1);
                                    pathShort2 = Network.FindShortestNetworkPath(selectedPartsInSequence[0].ObjectId, entId, ref pShort2);
                                }
                                catch
                                {
                                    return null;
                                }

                                var duplicate = 0;
                                ObjectIdCollection pathTemp = null;

                                //To decide if the shortest path is between the last selected part and the newly selected part or 
                                //between the first selected part and the newly selected part.
                                //It does not necessarily have to be the first or last part, A middle part can be selected, anytnhing in between was the newly selected part is selected.
                                if (pShort1 < pShort2)
                                {
                                    pathTemp = pathShort1;
                                }
                                else
                                {
                                    pathTemp = pathShort2;
                                }
                                //A new part should introduced at most once.
                                foreach (ObjectId item in pathTemp)
                                {
                                    if (result.Any(r => r.ObjectId == item))
                                    {
                                        duplicate++;
                                    }
                                }

                                if (duplicate > 1)
                                {
                                    editor.WriteMessage("CONNECTION FAILED : Network Parts cannot be connected in a Loop within a Pipe Network.");
                                    return null;
                                }

                                //Continue only if there is no duplication.
                                //There should not be any loops in the network
                                List<DBObject> pathObjectsList = new List<DBObject>();
                                List<DBObject> revpathObjectsList = new List<DBObject>();
                                revpathObjectsList.AddRange(result);

                                foreach (ObjectId item in pShort1 > pShort2 ? pathShort2 : pathShort1)
                                {
                                    dbObject = transaction.GetObject(item, OpenMode.ForRead, false, true);
                                    if (!result.Contains(dbObject))
                                    {
                                        result.Add(dbObject);
                                        pathObjectsList.Add(dbObject);
                                        Common.HighlightItem(editor, dbObject, true);
                                        Common.HighlightItem(editor, profileViewPartList.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                                    }
                                }

                                result.Add(transaction.GetObject(entId, OpenMode.ForRead, false, true));
                                pathObjectsList.Add(transaction.GetObject(entId, OpenMode.ForRead, false, true));

                                // A shorter path from the first pick means the new part extends
                                // the front of the chain. The new pick moves to the front of
                                // selectedPartsInSequence and the path is reversed and prepended,
                                // so result stays in network order from one end to the other. Path
                                // parts were already appended to result above, so result is
                                // rebuilt from the copy taken before that loop.
                                if (pShort1 > pShort2)
                                {
                                    DBObject tempObject = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, tempObject);
                                    pathObjectsList.Reverse();
                                    revpathObjectsList.InsertRange(0, pathObjectsList);
                                    result = revpathObjectsList.ToList();
                                }
                                else if (pathShort2.Count == 1 && pathShort1.Count == 2)
                                {
                                    var tempObject = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, tempObject);
                                    tempObject = result[result.Count - 1];
                                    result.RemoveAt(result.Count - 1);
                                    result.Insert(0, tempObject);
                                }
                                Common.HighlightItem(editor, transaction.GetObject(entId, OpenMode.ForRead, false, true), true);
                                Common.HighlightItem(editor, profileViewPartList.FirstOrDefault(p => p.ModelPartId == entId), true);
                            }
                            else
                            {
                                //Logic executes only if the new selection of the part resulted in a disconnect.
                                result.Add(dbObject);
                                Common.HighlightItem(editor, dbObject, true);
                                Common.HighlightItem(editor, profileViewPartList.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                            }

                            // With oneSelection false, the loop stops after the first part is
                            // placed in result, so the caller gets a single part.
                            if (result.Count == 1 && !oneSelection)
                            {
                                break;
                            }
                        }
                    }

                    //If some part was already selected allow user to keep going with options Done or Finish
                    if (result.Count >= 1)
                    {
                        prompt.SetMessageAndKeywords("Select items in the sequence. Enter 'Remove last' Shift + R , or 'Unhighlight All' Shift + U if you would like to remove.", "Remove");
                        prompt.Keywords.Add("(Done with Selection)");
                    }
                    else
                    {
                        prompt.Keywords.Clear();
                        prompt.Message = "To cancel the selection use Escape (Esc)";
                    }

                    //Prompt user for next part to select
                    promptResult = editor.GetEntity(prompt);
                }
                else if (promptResult.Status == PromptStatus.Keyword)
                {
                    if (promptResult.StringResult.Equals("(Done with Selection)"))        //do not localize
                    {
                        return result;
                    }

                    // Keywords in this loop act on the most recent pick only:
                    // partsSelectionOrder's last entry is that pick, index is its place among the
                    // explicit picks and index1 is its place in result. If the last pick was not
                    // recorded (empty list), partsSelectionOrder[Count - 1] throws, so a keyword
                    // before any accepted pick cannot be handled here.
                    int index = selectedPartsInSequence.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
                    int index1 = result.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
                    int indextemp = 0;
                    // When the pick sits at the front of result it was prepended, so its neighbour
                    // in the pick sequence is the next explicit pick; otherwise it was appended
                    // and the neighbour is the previous one. indextemp stays 0 when no neighbour
                    // exists.
                    if (index1 == 0)
                    {
                        if (index + 1 < selectedPartsInSequence.Count)
                        {
                            indextemp = result.FindIndex(o => o == selectedPartsInSequence[index + 1]);
                        }
                    }
                    else
                    {
                        if (index - 1 >= 0)
                        {
                            indextemp = result.FindIndex(o => o == selectedPartsInSequence[index - 1]);
                        }
                    }
                    // Removes the pick together with the path parts that were filled in between it
                    // and its neighbour, but keeps the neighbour. Example: result = [A, p1, p2, B]
                    // with B picked last and A at index 0, so index1 = 3, indextemp = 0, and
                    // indices 1 to 3 are removed, leaving [A].
                    if (index1 < indextemp)
                    {
                        // Unhighlighting runs over the same index range that RemoveRange drops
                        // next, so it has to come first, while result[i] still points at those
                        // parts.
                        for (int i = index1; i < indextemp; i++)
                        {
                            Common.HighlightItem(editor, result[i], false);
                            Common.HighlightItem(
                                editor,
                                profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId),
                                false);
                        }

                        result.RemoveRange(index1, indextemp - index1);
                    }
                    else if (index1 > indextemp)
                    {
                        for (int i = indextemp + 1; i <= index1; i++)
                        {
                            Common.HighlightItem(editor, result[i], false);
                            Common.HighlightItem(
                                editor,
                                profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId),
                                false);
                        }

                        result.RemoveRange(indextemp + 1, index1 - indextemp);
                    }
                    else
                    {
                        // index1 equal to indextemp happens when the pick is the only entry or has
                        // no neighbour, so only the pick itself is dropped.
                        Common.HighlightItem(editor, result[index1], false);
                        Common.HighlightItem(
                            editor,
                            profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[index1].ObjectId),
                            false);
                        result.RemoveAt(index1);
                    }
                    // Both tracking lists lose the pick so the next keyword steps back one more
                    // selection.
                    selectedPartsInSequence.RemoveAt(index);
                    partsSelectionOrder.RemoveAt(partsSelectionOrder.Count - 1);

                    if (result.Count >= 1)
                    {
                        prompt.SetMessageAndKeywords("Select items in the sequence. Enter 'Remove last' Shift + R , or 'Unhighlight All' Shift + U if you would like to remove.", "Remove");
                    }
                    else
                    {
                        prompt.Keywords.Clear();
                        prompt.Message = "To cancel the selection use Escape (Esc)";
                    }

                    promptResult = editor.GetEntity(prompt);
                }
            }

            // Escape clears all highlighting but still returns the parts, so the caller may use
            // them.
            if (promptResult.Status == PromptStatus.Cancel)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    Common.HighlightItem(editor, result[i], false);
                    Common.HighlightItem(editor, profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }
                return result;
            }

            // An empty Enter queues two escapes to end the outer selection prompt as well. Only
            // label highlighting is cleared here, and the model parts stay highlighted.
            if (promptResult.Status == PromptStatus.None)
            {
                doc.SendStringToExecute("\x1b\x1b ", true, false, false);
                for (int i = 0; i < result.Count; i++)
                {
                    Common.HighlightItem(editor, profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the modelpart id of the selected part. if a labelpart is selected, then this method ensures that the
        /// modelpart id is returned.
        /// </summary>
        private static ObjectId GetNetworkPartObjectId(Transaction transaction, ObjectId id)
        {
            ObjectId tempId = id;

            //If a part was selected, get the ModelPartId from the ProfileViewPart
            //this is to make sure that we always get the model part id.
            //This ensures that we get the listings from model space
            if (tempId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(ProfileViewPart))))
            {
                tempId = ((ProfileViewPart)transaction.GetObject(tempId, OpenMode.ForRead, false, true)).ModelPartId;
            }

            return tempId;
        }
        /// <summary>
        /// Gets the pipes in the selected network and produce a representation of the list to be displayed in the view.
        /// </summary>
        private static List<PipeNetworkPart> GetPipeNetworkPipes(Network network, Transaction transaction, NetworkInfo networkInformation)
        {
            List<PipeNetworkPart> parts = new List<PipeNetworkPart>();

            foreach (ObjectId pipeId in network.GetPipeIds())
            {
                Pipe pipe = transaction.GetObject(pipeId, OpenMode.ForRead) as Pipe;
                parts.Add(new PipeNetworkPart()
                {
                    DBObject = pipe,
                    Name = pipe.Name,
                    Type = CIMPP.Enums.NetworkType.Pipe,
                    Description = pipe.Description,
                    NetworkPartId = pipe.Id.Handle.Value,
                    NetworkInformation = networkInformation
                });
            }

            return parts;
        }

        /// <summary>
        /// Constructs a list of pipe network structure parts to be displayed in the view.
        /// </summary>
        private static List<PipeNetworkPart> GetPipeNetworkStructures(Network network, Transaction transaction, NetworkInfo networkInformation)
        {
            List<PipeNetworkPart> parts = new List<PipeNetworkPart>();

            foreach (ObjectId structureId in network.GetStructureIds())
            {
                Structure structure = transaction.GetObject(structureId, OpenMode.ForRead) as Structure;
                parts.Add(new PipeNetworkPart()
                {
                    DBObject = structure,
                    Name = structure.Name,
                    Type = CIMPP.Enums.NetworkType.Structure,
                    Description = structure.Description,
                    NetworkPartId = structure.Id.Handle.Value,
                    NetworkInformation = networkInformation
                });
            }

            return parts;
        }


        /// <summary>
        /// Loads all the label parts of the drawing and returns a list of the same
        /// </summary>
        private static List<ProfileViewPart> GetProfileViewParts(Database database, Transaction transaction)
        {
            BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
            // Labels are opened for read.
            return (transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead)
                                 as BlockTableRecord)
                                 .Cast<ObjectId>()
                                 .Where(objectId => objectId.ObjectClass.IsDerivedFrom(RXClass.GetClass(typeof(ProfileViewPart))))
                                 .Select(objectId =>
                                 transaction.GetObject(objectId, OpenMode.ForRead, false, true)
                                 as ProfileViewPart)
                                 .ToList();
        }
        #endregion
    }
}
