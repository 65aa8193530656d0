using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using _CivilDatabaseServices = Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class ACADSelection
    {
        internal static List<DBObject> ModifiedFindShortestNetworkPath(Editor e, Transaction t, List<Type> inputList, List<Type> outputList, bool addToList, OpenMode mode, MainForm mainForm, List<_CivilDatabaseServices.ProfileViewPart> profileViewPartList)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }
            if (t == null)
            {
                throw new ArgumentNullException(nameof(t));
            }

            List<DBObject> result = new List<DBObject>();
            List<DBObject> selectedPartsInSequence = new List<DBObject>();
            List<DBObject> partsSelectionOrder = new List<DBObject>();
            bool isProfile = false;
            string networkName = null;

            PromptEntityOptions peo = new PromptEntityOptions("Please select a part:")
            {
                AllowNone = true
            };
            peo.SetRejectMessage("Please enter a valid part:");
            foreach (Type t1 in inputList)
            {
                peo.AddAllowedClass(t1, true);
            }
            PromptEntityResult per = e.GetEntity(peo);
            while (per.Status == PromptStatus.OK || per.Status == PromptStatus.Keyword)
            {
                if (per.Status == PromptStatus.OK)
                {
                    var dbObj = t.GetObject(per.ObjectId, OpenMode.ForRead, false, true);

                    if (result.Count == 0 && dbObj is _CivilDatabaseServices.ProfileViewPart)
                    {
                        isProfile = true;
                    }

                    if (isProfile && dbObj is _CivilDatabaseServices.Part || !isProfile && dbObj is _CivilDatabaseServices.ProfileViewPart)
                    {
                        e.WriteMessage("Please select only parts or profile views to make selections.");
                        mainForm.UserCommand = UserCommand.InvalidSelection;
                        return null;
                    }
                    var entId = ModifiedGetModelPartId(t, per.ObjectId);
                    if (!entId.IsNull)
                    {
                        DBObject dbObject = t.GetObject(entId, OpenMode.ForRead, false, true);
                        if (!result.Contains(dbObject) && !selectedPartsInSequence.Contains(dbObject))
                        {
                            _CivilDatabaseServices.Part part = dbObject as _CivilDatabaseServices.Part;
                            if (result.Count == 0)
                            {
                                networkName = part.NetworkName;
                            }
                            else
                            {
                                if (!string.Equals(networkName, part.NetworkName))
                                {
                                    e.WriteMessage("Please select parts only from the same network to make a valid selection.");
                                    mainForm.UserCommand = UserCommand.InvalidSelection;
                                    return null;
                                }
                            }
                            selectedPartsInSequence.Add(dbObject);
                            partsSelectionOrder.Add(dbObject);
                            var isDifferent = false;
                            if (result.Count > 0 && result[result.Count - 1] is _CivilDatabaseServices.Structure)
                            {
                                var structure = result[result.Count - 1] as _CivilDatabaseServices.Structure;
                                var currentObj = dbObject as _CivilDatabaseServices.Part;
                                var connectedPipeNames = structure.GetConnectedPipeNames();
                                isDifferent = true;
                                foreach (var pipeName in connectedPipeNames)
                                {
                                    if (string.Equals(pipeName, currentObj.Name))
                                    {
                                        isDifferent = false;
                                        break;
                                    }
                                }
                            }
                            else if (result.Count > 0 && result[result.Count - 1] is _CivilDatabaseServices.Pipe)
                            {
                                var pipe = result[result.Count - 1] as _CivilDatabaseServices.Pipe;
                                if (pipe.StartStructureId == entId || pipe.EndStructureId == entId)
                                {
                                    isDifferent = false;
                                }
                                else
                                {
                                    isDifferent = true;
                                }
                            }
                            var selectedPart = dbObject as _CivilDatabaseServices.Part;
                            var network = t.GetObject(selectedPart.NetworkId, OpenMode.ForRead) as _CivilDatabaseServices.Network;
                            if (isDifferent)
                            {
                                double distance = 0.0;
                                double distance2 = 0.0;
                                ObjectIdCollection objIdsCollec = null;
                                ObjectIdCollection objIdsCollec2 = null;
                                try
                                {
                                    objIdsCollec = _CivilDatabaseServices.Network.FindShortestNetworkPath(result[result.Count - 1].ObjectId, entId, ref distance);
                                    objIdsCollec2 = _CivilDatabaseServices.Network.FindShortestNetworkPath(selectedPartsInSequence[0].ObjectId, entId, ref distance2);

                                }
                                catch
                                {
                                    mainForm.UserCommand = UserCommand.InvalidSelection;
                                    return null;
                                }

                                int partCountInCollection = 0;
                                ObjectIdCollection objIds = null;
                                if (distance < distance2)
                                {
                                    objIds = objIdsCollec;
                                }
                                else
                                {
                                    objIds = objIdsCollec2;
                                }
                                foreach (ObjectId id in objIds)
                                {
                                    if (result.Any(r => r.ObjectId == id))
                                        partCountInCollection++;
                                }
                                if (partCountInCollection > 1)
                                {
                                    e.WriteMessage("Please select parts along the direction of the network to make a valid selection.");
                                    mainForm.UserCommand = UserCommand.InvalidSelection; return null;
                                }
                                List<DBObject> temp = new List<DBObject>();
                                List<DBObject> tempParts = new List<DBObject>();
                                tempParts.AddRange(result);
                                foreach (ObjectId id in objIds)
                                {
                                    var p = t.GetObject(id, OpenMode.ForRead, false, true);
                                    if (!result.Contains(p))
                                    {
                                        result.Add(p);
                                        temp.Add(p);
                                        SetAndEraseGripsOfParts(e, p, true);
                                        SetAndEraseGripsOfParts(e, profileViewPartList.FirstOrDefault(pdp => pdp.ModelPartId == p.ObjectId), true);

                                    }
                                }

                                result.Add(t.GetObject(entId, OpenMode.ForRead, false, true));
                                temp.Add(t.GetObject(entId, OpenMode.ForRead, false, true));
                                if (distance > distance2)
                                {
                                    var temp2 = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, temp2);
                                    temp.Reverse();
                                    tempParts.InsertRange(0, temp);
                                    result = tempParts.ToList();
                                }
                                else if (objIdsCollec2.Count == 1 && objIdsCollec.Count == 2)// If a part has to be selected that is present between current set of parts and the 1st part then this cond will be true. 
                                {
                                    var temp2 = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
                                    selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
                                    selectedPartsInSequence.Insert(0, temp2);
                                    temp2 = result[result.Count - 1];
                                    result.RemoveAt(result.Count - 1);
                                    result.Insert(0, temp2);
                                }
                                SetAndEraseGripsOfParts(e, t.GetObject(entId, OpenMode.ForRead, false, true), true);
                                SetAndEraseGripsOfParts(e, profileViewPartList.FirstOrDefault(p => p.ModelPartId == entId), true);
                            }
                            else
                            {
                                result.Add(dbObject);
                                SetAndEraseGripsOfParts(e, dbObject, true);
                                SetAndEraseGripsOfParts(e, profileViewPartList.FirstOrDefault(p => p.ModelPartId == dbObject.ObjectId), true);
                            }
                            if (result.Count == 1 && !addToList)
                            {
                                break;
                            }
                        }
                    }
                    if (result.Count >= 1)
                    {
                        peo.SetMessageAndKeywords("Select more parts or press Enter key to confirm selection:", "Undo");
                    }
                    else
                    {
                        peo.Keywords.Clear();
                        peo.Message = "Please select a part:";
                    }
                    per = e.GetEntity(peo);
                }
                else if (per.Status == PromptStatus.Keyword)
                {
                    int index = selectedPartsInSequence.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
                    int index1 = result.FindIndex(o => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);

                    int index2 = 0;

                    if (index1 == 0)
                    {
                        if ((index + 1) < selectedPartsInSequence.Count)
                        {
                            index2 = result.FindIndex(o => o == selectedPartsInSequence[index + 1]);
                        }
                    }
                    else
                    {
                        if ((index - 1) >= 0)
                        {
                            index2 = result.FindIndex(o => o == selectedPartsInSequence[index - 1]);
                        }
                    }

                    if (index1 < index2)
                    {
                        for (int i = index1; i < index2; i++)
                        {
                            SetAndEraseGripsOfParts(e, result[i], false);
                            SetAndEraseGripsOfParts(e, profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                        }
                        result.RemoveRange(index1, index2 - index1);
                    }
                    else if (index1 > index2)
                    {
                        for (int i = index2 + 1; i <= index1; i++)
                        {
                            SetAndEraseGripsOfParts(e, result[i], false);
                            SetAndEraseGripsOfParts(e, profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[i].ObjectId), false);
                        }
                        result.RemoveRange(index2 + 1, index1 - index2);
                    }
                    else
                    {
                        SetAndEraseGripsOfParts(e, result[index1], false);
                        SetAndEraseGripsOfParts(e, profileViewPartList.FirstOrDefault(p => p.ModelPartId == result[index1].ObjectId), false);
                        result.RemoveAt(index1);
                    }

                    selectedPartsInSequence.RemoveAt(index);
                    partsSelectionOrder.RemoveAt(partsSelectionOrder.Count - 1);

                    if (result.Count >= 1)
                    {
                        peo.SetMessageAndKeywords("Select more parts or press Enter key to confirm selection:", "Undo");
                    }
                    else
                    {
                        peo.Keywords.Clear();
                        peo.Message = "Please select a part:";
                    }
                    per = e.GetEntity(peo);
                }
            }
            if (per.Status == PromptStatus.Cancel)
            {
                return null;
            }
            return result;
        }

        private static ObjectId ModifiedGetModelPartId(Transaction t, ObjectId entId)
        {
            var entity = entId;
            if (entity.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(_CivilDatabaseServices.ProfileViewPart))))
            {
                var profileViewPart = (_CivilDatabaseServices.ProfileViewPart)t.GetObject(entity, OpenMode.ForRead, false, true);
                entity = profileViewPart.ModelPartId;
            }
            return entity;
        }
    }
}
