/*
 * Reads Civil 3D pipe networks into NetworkInfo and PipeNetworkPart records, either for whole
 * networks or from parts the user picks in plan or profile views. Whole-network reads go from
 * GetAllPipeNetworkParts to GetPipeNetworkInfos, then to GetPipeNetworkParts for each network,
 * which hands one open transaction and network to the pipe and structure helpers. The selection
 * path can hand off to an interactive run pick. That pick builds an ordered, connected list of
 * model parts, fills gaps along shortest network paths, highlights each part with its profile view
 * copy and supports undo. Both paths refresh the shared profile view part cache, which every
 * profile copy highlight looks up.
 */
using Autodesk.Civil.DatabaseServices;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class PipeNetworkUtility
    {
        /// <summary>
        /// Cache of every profile view part in model space, used to highlight or unhighlight the
        /// profile copy of a model part during run picking. It is refreshed by
        /// GetPipeNetworkParts and at the start of each run pick, inside the picking transaction.
        /// </summary>
        private static List<ProfileViewPart> _profileViewParts = new List<ProfileViewPart>();

        /// <summary>
        /// Returns null when the Civil document yields no network id collection, and an empty list
        /// when it yields an empty one. Each network is opened read-only and recorded by the
        /// numeric value of its handle, which GetPipeNetworkParts later turns back into an object
        /// id through Common.GetObjectIdFromHandle.
        /// </summary>
        internal static List<NetworkInfo> GetPipeNetworkInfos()
        {
            var networkInfos = new List<NetworkInfo>();
            if (Common.CivilDoc.GetPipeNetworkIds() == null)
            {
                return null;
            }

            // A single read-only transaction covers all networks; committing it only ends it, as
            // nothing is changed.
            using (var ts = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                foreach (var pipeNetworkId in Common.CivilDoc.GetPipeNetworkIds())
                {
                    var network = ts.GetObject(pipeNetworkId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Network;
                    networkInfos.Add(new NetworkInfo()
                    {
                        NetworkId = network.Handle.Value,
                        Name = network.Name
                    });
                }
                ts.Commit();
            }
            return networkInfos;
        }

        /// <summary>
        /// Collects pipes and then structures for each network in turn. Each GetPipeNetworkParts
        /// call opens its own transaction and rescans model space for profile view parts, so with
        /// three networks the cache is rebuilt three times and keeps the last scan.
        /// </summary>
        internal static List<PipeNetworkPart> GetAllPipeNetworkParts()
        {
            var pipeNetworkParts = new List<PipeNetworkPart>();
            foreach (var pipeNetworkInfo in GetPipeNetworkInfos())
            {
                pipeNetworkParts.AddRange(GetPipeNetworkParts(pipeNetworkInfo, CIM.PipePlanner.Enums.NetworkType.Both));
            }
            return pipeNetworkParts;
        }

        /// <summary>
        /// The stored handle value is converted back to an object id before the network is opened.
        /// Pipe and Structure return one kind of part; any other NetworkType value, Both included,
        /// returns every pipe followed by every structure, all opened in this one transaction.
        /// </summary>
        internal static List<PipeNetworkPart> GetPipeNetworkParts(NetworkInfo networkInfo, CIM.PipePlanner.Enums.NetworkType networkType)
        {
            var pipeNetworkParts = new List<PipeNetworkPart>();
            using (var ts = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                var network = ts.GetObject(Common.GetObjectIdFromHandle(networkInfo.NetworkId), Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Network;
                if (networkType == Enums.NetworkType.Pipe)
                {
                    pipeNetworkParts.AddRange(GetPipeNetworkPartPipe(network, ts, networkInfo));
                }
                else if (networkType == Enums.NetworkType.Structure)
                {
                    pipeNetworkParts.AddRange(GetPipeNetworkPartStructure(network, ts, networkInfo));
                }
                else
                {
                    pipeNetworkParts.AddRange(GetPipeNetworkPartPipe(network, ts, networkInfo));
                    pipeNetworkParts.AddRange(GetPipeNetworkPartStructure(network, ts, networkInfo));
                }
                // The cache is refreshed here, inside the same transaction, so later highlight
                // lookups match model parts to the profile view copies present at this read.
                _profileViewParts = GetAllProfileViewParts(Common.CADDoc.Database, ts);
                ts.Commit();
            }
            return pipeNetworkParts;
        }

        /// <summary>
        /// Prompts for pipes, structures and profile view parts and turns the result into
        /// PipeNetworkPart records for the model parts, replacing each profile view part with the
        /// model part it draws. The prompt repeats until at least one part is gathered, unless it
        /// returns a keyword status or a cancel, and either of those leaves the returned list
        /// empty.
        /// </summary>
        internal static List<PipeNetworkPart> GetPipeNetworkPartsFromSelection()
        {
            var document = Common.CADDoc;
            var pipeNetworkParts = new List<PipeNetworkPart>();
            var selectedParts = new List<Part>();
            using (var transaction = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                // SingleOnly false lets the user keep adding objects in one prompt until it is
                // finished.
                var pso = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions()
                {
                    SingleOnly = false,
                    SinglePickInSpace = false
                };
                pso.Keywords.Add("ALL");
                pso.Keywords.Add("PIpeRun");
                // GetDisplayString(true) appends the keyword list, in brackets, to the prompt
                // text.
                var promptMsg = string.Format("\nSelect Structures and Pipes in Plan or Profile Views {0}: ", pso.Keywords.GetDisplayString(true));

                // Runs when a keyword is typed during the selection prompt. Objects passed to
                // AddObjects join the selection set being built, and the handler uses the outer
                // transaction, which is still open while the prompt runs.
                pso.KeywordInput += delegate (object sender, Autodesk.AutoCAD.EditorInput.SelectionTextInputEventArgs e)
                {
                    // ALL adds every model space object whose class derives from Part or
                    // ProfileViewPart; the input is trimmed and matched without regard to case.
                    if (e.Input.Trim().Equals("ALL", System.StringComparison.OrdinalIgnoreCase))
                    {
                        var blockTable = transaction.GetObject(document.Database.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
                        var modelSpace = transaction.GetObject(blockTable[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
                        e.AddObjects(modelSpace.Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>()
                            .Where(objectId => objectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Part))) || objectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ProfileViewPart)))).ToArray());
                    }
                    // Unlike ALL, this match is case-sensitive. It starts the interactive run pick
                    // with multiple picks allowed and adds the run's model parts in run order; a
                    // null result from an aborted pick adds nothing.
                    if (e.Input.Trim().Equals("PIpeRun"))
                    {
                        var filterTypes = new List<System.Type>() { typeof(Pipe), typeof(Structure), typeof(ProfileViewPart) };
                        var objPartsInSequence = GetObjectUsingGetEntity(document.Editor, transaction, filterTypes, true, document);
                        if (objPartsInSequence != null)
                        {
                            e.AddObjects(objPartsInSequence.Select(obj => obj.Id).ToArray());
                        }
                    }
                };

                pso.MessageForAdding = promptMsg;
                // DXF start codes wrapped in <or and or> make the prompt accept any of the three
                // entity types, so other objects are filtered out before the loop sees them.
                var tvs = new Autodesk.AutoCAD.DatabaseServices.TypedValue[]
                {
                    new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Operator, "<or"),
                    new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Pipe)).DxfName),
                    new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Structure)).DxfName),
                    new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Start, Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ProfileViewPart)).DxfName),
                    new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.Operator, "or>"),
                };
                var acTypValAr = new Autodesk.AutoCAD.EditorInput.SelectionFilter(tvs);
                // Each pass re-issues the same prompt; an error or any status not handled below
                // asks again, and only a non-empty set of parts ends the loop normally.
                while (selectedParts.Count == 0)
                {
                    var psr = document.Editor.GetSelection(pso, acTypValAr);
                    if (psr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Keyword || psr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel)
                    {
                        break;
                    }
                    else if (psr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        // Profile view parts are resolved to their model part through ModelPartId,
                        // and the fourth GetObject argument opens objects even on locked layers.
                        // Nothing removes duplicates, so a part picked in both views is listed
                        // twice.
                        for (int i = 0; i < psr.Value.Count; i++)
                        {
                            if (psr.Value[i].ObjectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ProfileViewPart))))
                            {
                                //Parts in Profile view
                                var profileViewPart = transaction.GetObject(psr.Value[i].ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true) as ProfileViewPart;
                                selectedParts.Add(transaction.GetObject(profileViewPart.ModelPartId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true) as Part);
                            }
                            else if (psr.Value[i].ObjectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Structure))) || psr.Value[i].ObjectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Part))))
                            {
                                //Parts in Plan view
                                selectedParts.Add(transaction.GetObject(psr.Value[i].ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Part);
                            }
                        }
                    }
                    else if (psr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Error)
                    {
                        // The message is shown and the prompt comes back, since the loop condition
                        // still holds.
                        document.Editor.WriteMessage("Object must be pipe or structure.");
                    }

                }
            // Type is Pipe only when the runtime type is exactly Pipe; every other part is
            // recorded as Structure. Each record gets its own NetworkInfo, built from the part's
            // network id and name, and keeps the opened part in DBObject.
            if (selectedParts != null && selectedParts.Count() > 0)
            {
                foreach (var part in selectedParts)
                {
                    pipeNetworkParts.Add(new PipeNetworkPart()
                    {
                        Name = part.Name,
                        Type = part.GetType() == typeof(Pipe) ? Enums.NetworkType.Pipe : Enums.NetworkType.Structure,
                        Description = part.Description,
                        NetworkPartId = part.Id.Handle.Value,
                        NetworkInformation = new NetworkInfo()
                        {
                            NetworkId = part.NetworkId.Handle.Value,
                            Name = part.NetworkName
                        },
                        DBObject = part
                    });
                }
            }
                // The commit comes after the records are built, because they read properties of
                // objects opened in this transaction.
                transaction.Commit();
            }
            return pipeNetworkParts;
        }

        /// <summary>
        /// Finds all the profile view parts in the model space.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns>All the profile view parts in the model space</returns>
        private static List<ProfileViewPart> GetAllProfileViewParts(Autodesk.AutoCAD.DatabaseServices.Database database, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
        {
            // Scans only model space, matching by class before opening, and opens each match with
            // locked layers forced open.
            var blockTable = transaction.GetObject(database.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;

            return ((Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)transaction.GetObject(blockTable[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead))
                .Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>()
                .Where(objectId => objectId.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ProfileViewPart))))
                .Select(objectId => (ProfileViewPart)transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true))
                .ToList();
        }

        /// <summary>
        /// Gets Structure or Pipes user interactively(GetEntity) in the drawing based uon the allowed types
        /// </summary>
        /// <param name="activeEditor">Object of type Editor</param>
        /// <param name="transaction">Object of type transaction</param>
        /// <param name="filterTypes">List of allowed drawing types</param>
        /// <param name="multiple">If multiple selection is to be allowed</param>
        /// <returns>Selected structure or profile</returns>
        private static List<Autodesk.AutoCAD.DatabaseServices.DBObject> GetObjectUsingGetEntity(Autodesk.AutoCAD.EditorInput.Editor activeEditor, Autodesk.AutoCAD.DatabaseServices.Transaction transaction,
            List<System.Type> filterTypes, bool multiple, Autodesk.AutoCAD.ApplicationServices.Document activeACADDocument)
        {
            // Runs a repeating GetEntity prompt that builds an ordered run of connected model
            // parts from one network. Each pick is mapped from a profile part to its model part,
            // then checked against the run's view and network and against the last part. A pick
            // not joined to the last part is bridged by Network.FindShortestNetworkPath, measured
            // from the last run part or from the first pick. Undo removes the latest pick together
            // with its fill parts. Returns null when a check fails, and otherwise the run as it
            // stands when the loop ends.
            if (activeEditor == null)
            {
                throw new System.ArgumentNullException("activeEditor");
            }
            if (transaction == null)
            {
                throw new System.ArgumentNullException("transaction");
            }
            // The cache is rebuilt at the start of each run pick, so profile copies drawn since
            // the last refresh can also be highlighted.
            _profileViewParts = GetAllProfileViewParts(activeACADDocument.Database, transaction);
            // result is the run in order, fill parts included. selectedPartsInSequence holds only
            // the user's picks, rotated so that a pick placed at the run's start sits first.
            // partsSelectionOrder holds the same picks in the order they were made, so Undo can
            // find the latest one.
            List<Autodesk.AutoCAD.DatabaseServices.DBObject> result = new List<Autodesk.AutoCAD.DatabaseServices.DBObject>();
            List<Autodesk.AutoCAD.DatabaseServices.DBObject> selectedPartsInSequence = new List<Autodesk.AutoCAD.DatabaseServices.DBObject>();
            List<Autodesk.AutoCAD.DatabaseServices.DBObject> partsSelectionOrder = new List<Autodesk.AutoCAD.DatabaseServices.DBObject>();
            // Set true when a pick made while the run is empty is a profile view part, and never
            // reset. While true only profile view parts are accepted; while false only plan parts
            // are.
            bool selectedPartsInPlan = false;
            string networkName = null;
            // AllowNone lets Enter end the prompt with status None, which is handled after the
            // loop.
            var pointOptions = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions("\nSelect first connected Network Part(Pipe or Structure):")
            {
                AllowNone = true
            };
            pointOptions.SetRejectMessage(string.Format("\nObject must be Structure or Pipe\n"));
            pointOptions.Keywords.Add("Manual");

            foreach (System.Type type in filterTypes)
            {
                // The true argument requires an exact class match, so only the listed types
                // themselves can be picked.
                pointOptions.AddAllowedClass(type, true);
            }
            var entityResult = activeEditor.GetEntity(pointOptions);

            // OK and Keyword keep the loop going; Enter, Esc or an error leave it with that
            // status.
            while (entityResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK || entityResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Keyword)
            {
                if (entityResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                {
                    // The raw pick is opened first only to tell a profile pick from a plan pick.
                    var selectedObj = transaction.GetObject(entityResult.ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true);
                    if (result.Count == 0 && selectedObj is ProfileViewPart)
                    {
                        selectedPartsInPlan = true;
                    }
                    // A pick from the other view ends the whole pick with null.
                    if ((selectedPartsInPlan && selectedObj is Part) || (!selectedPartsInPlan && selectedObj is ProfileViewPart))
                    {
                        activeEditor.WriteMessage("Parts were selected in both profile and Plan view");
                        return null;
                    }
                    // For a profile view part this is its model part, so the run always holds
                    // model parts; the null check skips a pick that yields no id.
                    Autodesk.AutoCAD.DatabaseServices.ObjectId entId = GetEffectiveObjectId(transaction, entityResult.ObjectId);
                    if (!entId.IsNull)
                    {
                        Autodesk.AutoCAD.DatabaseServices.DBObject dbObject = transaction.GetObject(entId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true);
                        // A part already in the run, fill parts included, is ignored and the
                        // prompt is simply repeated.
                        if (!result.Contains(dbObject) && !selectedPartsInSequence.Contains(dbObject))
                        {
                            var entity = dbObject as Part;
                            // The first part fixes the network. Later parts must match its name
                            // exactly, by ordinal comparison, or the pick ends with null.
                            if (result.Count == 0)
                            {
                                networkName = entity.NetworkName;
                            }
                            else if (!string.Equals(networkName, entity.NetworkName))
                            {
                                activeEditor.WriteMessage("\nParts do not belong to the same network");
                                return null;
                            }
                            selectedPartsInSequence.Add(dbObject);
                            partsSelectionOrder.Add(dbObject);
                            // True here means the new part is not directly joined to the last part
                            // of the run, so the gap must be filled by path search; with an empty
                            // run it stays false.
                            bool isConnectedToLastSelPart = false;
                            // After a structure, the new part counts as joined only when its name
                            // is among the structure's connected pipe names.
                            if (result.Count > 0 && result[result.Count - 1] is Structure)
                            {
                                var structure = result[result.Count - 1] as Structure;
                                var part = dbObject as Part;
                                var connectedPipesNames = structure.GetConnectedPipeNames();
                                isConnectedToLastSelPart = true;

                                foreach (var connectedPipesName in connectedPipesNames)
                                {
                                    if (string.Equals(connectedPipesName, part.Name))
                                    {
                                        isConnectedToLastSelPart = false;
                                        break;
                                    }
                                }
                            }
                            else if (result.Count > 0 && (result[result.Count - 1] as Pipe) != null)
                            {
                                var pipe = result[result.Count - 1] as Pipe;
                                // After a pipe, the new part counts as joined only when it is that
                                // pipe's start or end structure, so a pipe picked after a pipe
                                // always goes to path search.
                                if (pipe.StartStructureId == entId || pipe.EndStructureId == entId)
                                {
                                    isConnectedToLastSelPart = false;
                                }
                                else
                                {
                                    isConnectedToLastSelPart = true;
                                }

                            }

                            try
                            {
                                // The part's network is opened only as a check; any exception
                                // there ends the pick with null.
                                var partObjectID = (dbObject as Part).NetworkId;
                                var network = transaction.GetObject(partObjectID, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Network;
                            }
                            catch
                            {
                                return null;
                            }

                            if (isConnectedToLastSelPart) //in the event you are not selecting all of them in order
                            {
                                double distance = 0;
                                double distance1 = 0;
                                Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection shortestPath = null;
                                Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection shortestPath1 = null;
                                try
                                {
                                    // Two distances are measured to the new part: one from the
                                    // last part of the run and one from the first entry of the
                                    // pick list. Any exception from the path search ends the pick
                                    // with null.
                                    shortestPath = Network.FindShortestNetworkPath(result[result.Count - 1].ObjectId, entId, ref distance);
                                    shortestPath1 = Network.FindShortestNetworkPath(selectedPartsInSequence[0].ObjectId, entId, ref distance1);
                                }
                                catch
                                {
                                    return null;
                                }
                                var count = 0;
                                Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection path = null;
                                // The shorter path is checked for continuity; on a tie the path
                                // from the first pick is used.
                                if (distance < distance1)
                                {
                                    path = shortestPath;
                                }
                                else
                                {
                                    path = shortestPath1;
                                }
                                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in path)
                                {
                                    // Counts run parts lying on the chosen path. More than one
                                    // means the path would pass back through the run, so the pick
                                    // ends with null.
                                    if (result.Any(r => r.ObjectId == id))
                                    {
                                        count++;
                                    }
                                }
                                if (count > 1)
                                {
                                    activeEditor.WriteMessage("There is not a continuous path between the selected parts.");
                                    return null;
                                }
                                // resultToReturn keeps the run as it was before this pick, and
                                // fakeresult collects only the parts this pick adds, in path
                                // order, for the prepend case below.
                                var fakeresult = new List<Autodesk.AutoCAD.DatabaseServices.DBObject>();
                                var resultToReturn = new List<Autodesk.AutoCAD.DatabaseServices.DBObject>();
                                resultToReturn.AddRange(result);
                                // Fill parts are taken from the path the pick extends (from the
                                // first picked part when that one is shorter), skipping any already
                                // in the run.
                                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in distance > distance1 ? shortestPath1 : shortestPath)
                                {
                                    dbObject = transaction.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true);
                                    if (!result.Contains(dbObject))
                                    {
                                        result.Add(dbObject);
                                        fakeresult.Add(dbObject);
                                        // Each fill part is highlighted along with its profile
                                        // copy, which is looked up in the cache by model part id.
                                        Common.SetHighlight(activeEditor, dbObject, true);
                                        //Highlight the profile part also
                                        Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                                    }
                                }
                                // The new part is appended after its fill parts in both lists.
                                result.Add(transaction.GetObject(entId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true));
                                fakeresult.Add(transaction.GetObject(entId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true));
                                // When the path from the first pick is shorter, the new parts
                                // belong before the run. The latest pick moves to the front of the
                                // pick list, and the added parts are reversed and placed ahead of
                                // the old run. Example: with run A,B and first pick A, a new pick
                                // D reached through fill part C gives C,D, reversed to D,C, for a
                                // run of D,C,A,B.
                                if (distance > distance1)
                                {
                                    var temp = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, temp);
                                    fakeresult.Reverse();
                                    resultToReturn.InsertRange(0, fakeresult);
                                    result = resultToReturn.ToList();
                                }
                                else
                                {
                                    // Otherwise the parts stay appended. The exception is when the
                                    // path from the first pick has one entry and the path from the
                                    // last part has two: then the latest pick is moved to the
                                    // front of both the pick list and the run.
                                    if (shortestPath1.Count == 1 && shortestPath.Count == 2)
                                    {
                                        var temp = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                        selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                        selectedPartsInSequence.Insert(0, temp);
                                        temp = result[result.Count - 1];
                                        result.RemoveAt(result.Count - 1);
                                        result.Insert(0, temp);
                                    }
                                }
                                Common.SetHighlight(activeEditor, transaction.GetObject(entId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true), true);
                                Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == entId), true);
                            }
                            else //if in the proper order no need to run all the shortest path code
                            {
                                // A part joined to the last run part, or the first part of a run,
                                // is simply appended and highlighted along with its profile copy.
                                result.Add(dbObject);
                                Common.SetHighlight(activeEditor, dbObject, true);
                                //Highlight the profile part also
                                Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                            }

                            // With multiple false the loop stops after the first accepted part,
                            // and that part stays highlighted.
                            if (result.Count == 1 && !multiple)
                            {
                                break;
                            }
                        }
                    }
                    // The prompt is rebuilt after every pick, accepted or not.
                    // SetMessageAndKeywords replaces the keyword list with Undo alone, so Manual
                    // is added back on the next line.
                    if (result.Count >= 1)
                    {
                        pointOptions.SetMessageAndKeywords("\nSelect next Network Part or [Undo]:", "Undo");
                        pointOptions.Keywords.Add("Manual");
                    }
                    else
                    {
                        // With an empty run the keywords are cleared, so neither Undo nor Manual
                        // is offered.
                        pointOptions.Keywords.Clear();
                        pointOptions.Message = "\nSelect first connected Network Part(Pipe or structure):";
                    }
                    entityResult = activeEditor.GetEntity(pointOptions);
                }
                else if (entityResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Keyword)
                {
                    // Manual returns the run as it stands, with its highlights still on; any other
                    // keyword is treated as Undo.
                    if (entityResult.StringResult.Equals("Manual"))
                    {
                        return result;
                    }
                    // Undo targets the latest pick, found in both the pick list and the run, and
                    // also removes the fill parts between it and its neighbouring pick in the run.
                    var indexOfSelInSelPartsInSeq = selectedPartsInSequence.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
                    var indexOfSelInResult = result.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
                    var indexToRemoveTill = 0;
                    // A pick at the run's start is removed up to the next pick in the pick list;
                    // any other pick is removed back to the previous one. With no such neighbour
                    // the bound stays 0.
                    if (indexOfSelInResult == 0)
                    {
                        if (indexOfSelInSelPartsInSeq + 1 < selectedPartsInSequence.Count)
                        {
                            indexToRemoveTill = result.FindIndex(o => o == selectedPartsInSequence[indexOfSelInSelPartsInSeq + 1]);
                        }
                    }
                    else
                    {
                        if (indexOfSelInSelPartsInSeq - 1 >= 0)
                        {
                            indexToRemoveTill = result.FindIndex(o => o == selectedPartsInSequence[indexOfSelInSelPartsInSeq - 1]);
                        }
                    }
                    // Removes from the undone pick up to, but not including, the next pick.
                    // Example: with run D,C,A,B and pick list D,A,B, undoing D removes indices 0
                    // and 1, leaving A,B.
                    if (indexOfSelInResult < indexToRemoveTill)
                    {
                        for (var i = indexOfSelInResult; i < indexToRemoveTill; i++)
                        {
                            Common.SetHighlight(activeEditor, result[i], false);
                            Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                        }
                        result.RemoveRange(indexOfSelInResult, indexToRemoveTill - indexOfSelInResult);
                    }
                    else if (indexOfSelInResult > indexToRemoveTill)
                    {
                        // Removes from just after the previous pick through the undone pick.
                        // Example: with run A,B,C,E and picks A,B,E, undoing E removes indices 2
                        // and 3, leaving A,B.
                        for (var i = indexToRemoveTill + 1; i <= indexOfSelInResult; i++)
                        {
                            Common.SetHighlight(activeEditor, result[i], false);
                            Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                        }
                        result.RemoveRange(indexToRemoveTill + 1, indexOfSelInResult - indexToRemoveTill);
                    }
                    else
                    {
                        // Equal indices, as with a one-part run, remove only the undone pick.
                        Common.SetHighlight(activeEditor, result[indexOfSelInResult], false);
                        //Highlight the profile part also
                        Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == result[indexOfSelInResult].ObjectId), false);
                        result.RemoveAt(indexOfSelInResult);
                    }
                    // The pick leaves both pick lists, whichever range was removed from the run.
                    selectedPartsInSequence.RemoveAt(indexOfSelInSelPartsInSeq);
                    partsSelectionOrder.RemoveAt(partsSelectionOrder.Count - 1);
                    if (result.Count >= 1)
                    {
                        // Unlike the pick branch, Manual is not added back here, so after an Undo
                        // only Undo is offered until the next pick.
                        pointOptions.SetMessageAndKeywords("\nSelect next Network Part or [Undo]:", "Undo");
                    }
                    else
                    {
                        pointOptions.Keywords.Clear();
                        pointOptions.Message = "\nSelect first connected Network Part(Pipe or structure):";
                    }
                    entityResult = activeEditor.GetEntity(pointOptions);
                }
            }

            // Esc clears every highlight, on run parts and profile copies alike, and still returns
            // the run rather than null.
            if (entityResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.Cancel)
            {
                for (var i = 0; i < result.Count; i++)
                {
                    Common.SetHighlight(activeEditor, result[i], false);
                    Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }
                return result;
            }
            else if (entityResult.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.None)
            {
                // Enter queues a space for the command line, where AutoCAD takes it as Enter, and
                // clears only the profile copy highlights; the model parts stay highlighted.
                activeACADDocument.SendStringToExecute(" ", true, false, false);
                for (var i = 0; i < result.Count; i++)
                {
                    Common.SetHighlight(activeEditor, _profileViewParts.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                }
            }
            // A stop after the first part in single mode, or any other status, returns the run
            // with its highlights unchanged.
            return result;
        }


        /// <summary>
        /// Get the effective object id of a pipenetwork part
        /// </summary>
        /// <param name="transaction">Object of type Autodesk.AutoCAD.DatabaseServices.Transaction</param>
        /// <param name="objectId">Object of type DBObject</param>
        /// <returns>Object of type ObjectId</returns>
        private static Autodesk.AutoCAD.DatabaseServices.ObjectId GetEffectiveObjectId(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.AutoCAD.DatabaseServices.ObjectId objectId)
        {
            // Any id that is not a profile view part is returned unchanged; a profile view part is
            // opened, with locked layers forced open, to read the model part it draws.
            Autodesk.AutoCAD.DatabaseServices.ObjectId selectedPart = objectId;
            if (selectedPart.ObjectClass.IsDerivedFrom(Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(ProfileViewPart))))
            {
                selectedPart = (transaction.GetObject(selectedPart, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true) as ProfileViewPart).ModelPartId;
            }
            return selectedPart;
        }

        /// <summary>
        /// Get PipeNetworkPartType Pipe
        /// </summary>
        /// <param name="network">Object of type Network</param>
        /// <param name="ts">Object of type Transaction</param>
        /// <param name="networkInfo">Object of type NetworkInfo</param>
        /// <returns>List of type PipeNetworkPart</returns>
        private static List<PipeNetworkPart> GetPipeNetworkPartPipe(Network network, Autodesk.AutoCAD.DatabaseServices.Transaction ts, NetworkInfo networkInfo)
        {
            // Wraps every pipe of the network, each opened in the caller's transaction. Every
            // record shares the caller's NetworkInfo instance and is identified by its handle
            // value.
            var pipeNetworkPart = new List<PipeNetworkPart>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId pipeId in network.GetPipeIds())
            {
                var pipe = ts.GetObject(pipeId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Pipe;
                pipeNetworkPart.Add(new PipeNetworkPart()
                {
                    DBObject = pipe,
                    Name = pipe.Name,
                    Type = CIM.PipePlanner.Enums.NetworkType.Pipe,
                    Description = pipe.Description,
                    NetworkPartId = pipe.Id.Handle.Value,
                    NetworkInformation = networkInfo
                });
            }
            return pipeNetworkPart;
        }
        /// <summary>
        /// Get PipeNetworkPartType Structure
        /// </summary>
        /// <param name="network">Object of type Network</param>
        /// <param name="ts">Object of type Transaction</param>
        /// <param name="networkInfo">Object of type NetworkInfo</param>
        /// <returns>List of type PipeNetworkPart</returns>
        private static List<PipeNetworkPart> GetPipeNetworkPartStructure(Network network, Autodesk.AutoCAD.DatabaseServices.Transaction ts, NetworkInfo networkInfo)
        {
            // Works like the pipe helper but over the network's structure ids, with each record
            // typed Structure and sharing the caller's NetworkInfo.
            var pipeNetworkPart = new List<PipeNetworkPart>();
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId structureId in network.GetStructureIds())
            {
                var structure = ts.GetObject(structureId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Structure;
                pipeNetworkPart.Add(new PipeNetworkPart()
                {
                    DBObject = structure,
                    Name = structure.Name,
                    Type = CIM.PipePlanner.Enums.NetworkType.Structure,
                    Description = structure.Description,
                    NetworkPartId = structure.Id.Handle.Value,
                    NetworkInformation = networkInfo
                });
            }
            return pipeNetworkPart;
        }
    }
}
