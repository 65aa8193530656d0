/*
 * Reads the Civil 3D pressure pipe networks in the active drawing, turns their pipes, fittings and
 * appurtenances into PressureNetworkPart records, and lets the user pick parts either with a
 * filtered window selection or with an interactive chain of single picks. Network listing records
 * each network's handle and name. The part readers take that NetworkInfo, reopen the network from
 * the handle and build one record per part. Each part read also replaces a static cache of all
 * profile view pressure parts in model space. The chain pick then uses that cache to highlight the
 * profile view twin of every model part it touches, so it reflects the most recent network read.
 */
#pragma warning disable CS8500

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.General.AutoCAD;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Exception = System.Exception;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public static class PressureNetworkUtility
	{
		// corresponding profileview parts of the same model parts. made this global to help with profile view highlights
		private static List<ProfileViewPressurePart> _profileViewPressureParts = new();

		#region General Methods
		
		/// <summary>
		/// Returns null, not an empty list, when the civil document yields no network id
		/// collection; otherwise one NetworkInfo per network, whose handle value
		/// GetPressureNetworkParts later turns back into an ObjectId.
		/// </summary>
		internal static List<NetworkInfo> GetPressureNetworkInfos()
		{
			if (Common.CivilDoc.GetPressurePipeNetworkIds() == null)
			{
				return null;
			}

			var pressureNetworkInfos = new List<NetworkInfo>();
			using (var transaction = Common.CADDoc.Database.TransactionManager.StartTransaction())
			{
				foreach (ObjectId networkId in Common.CivilDoc.GetPressurePipeNetworkIds())
				{
					var pressurePipeNetwork = transaction.GetObject(networkId, OpenMode.ForRead) as PressurePipeNetwork;
					pressureNetworkInfos.Add(new NetworkInfo()
						                         { NetworkId = pressurePipeNetwork.Handle.Value, Name = pressurePipeNetwork.Name });
				}

				transaction.Commit();
			}

			return pressureNetworkInfos;
		}
		
		/// <summary>
		/// Each network is read in its own transaction with NetworkType.Both, so every call also
		/// rebuilds the profile view cache; after the loop it holds the result of the last network
		/// read.
		/// </summary>
		internal static List<PressureNetworkPart> GetAllPressureNetworkParts()
		{
			var pressureNetworkParts = new List<PressureNetworkPart>();
			foreach (var pressurePipeNetworkInfo in GetPressureNetworkInfos())
			{
				pressureNetworkParts.AddRange(GetPressureNetworkParts(pressurePipeNetworkInfo, NetworkType.Both));
			}

			return pressureNetworkParts;
		}

		/// <summary>
		/// Maps every picked plan or profile view object to its model PressurePart and returns one
		/// record per part; network handle and name come from each part, so parts of several
		/// networks can come back together.
		/// </summary>
		internal static List<PressureNetworkPart> GetPressureNetworkPartsFromSelection()
		{
			var pressureNetworkParts = new List<PressureNetworkPart>();
			var pressureParts = new List<PressurePart>();
			
			using (var transaction = Common.CADDoc.Database.TransactionManager.StartTransaction())
			{
				var promptSelectionOptions = new PromptSelectionOptions()
				{
					SingleOnly = false,
					SinglePickInSpace = false
				};
				promptSelectionOptions.Keywords.Add("ALL");
				var messageForAdding = string.Format(string.Concat(new string[]
				{
					"\nSelect Pipes and Fittings in Plan or Profile Views",
					" ",
					"{0}",
					": "
				}), promptSelectionOptions.Keywords.GetDisplayString(true));
				// Runs while the prompt is still open: typing ALL injects every model space object
				// derived from PressurePart or ProfileViewPressurePart into the current selection
				// instead of ending the prompt.
				promptSelectionOptions.KeywordInput += delegate (object? sender, SelectionTextInputEventArgs e)
				{
					if (e.Input.Trim().Equals("ALL", System.StringComparison.OrdinalIgnoreCase))
					{
						var blockTable = transaction.GetObject(Common.CADDoc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
						var blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
						e.AddObjects((from objectId in blockTableRecord.Cast<ObjectId>()
						              where objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePart))) || objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPressurePart)))
						              select objectId).ToArray<ObjectId>());
					}
				};

				promptSelectionOptions.MessageForAdding = messageForAdding;
				// The type-0 entries sit inside an <or ... or> group, so an entity passes when its
				// DXF name matches any one of the four classes and everything else is rejected
				// while picking.
				var selectionFilter = new SelectionFilter(new TypedValue[]
				{
					new TypedValue((int)DxfCode.Operator, "<or"),
					new TypedValue(0, RXObject.GetClass(typeof(PressurePipe)).DxfName),
					new TypedValue(0, RXObject.GetClass(typeof(PressureFitting)).DxfName),
					new TypedValue(0, RXObject.GetClass(typeof(PressureAppurtenance)).DxfName),
					new TypedValue(0, RXObject.GetClass(typeof(ProfileViewPressurePart)).DxfName),
					new TypedValue((int)DxfCode.Operator, "or>")
				});

				// Repeats until at least one part is gathered; a keyword or cancel result leaves
				// the loop even with none, and an error status prints a message and prompts again.
				while (pressureParts.Count == 0)
				{
					var promptSelectionResult = Common.CADDoc.Editor.GetSelection(promptSelectionOptions, selectionFilter);
					if (promptSelectionResult.Status == PromptStatus.Keyword || promptSelectionResult.Status == PromptStatus.Cancel)
					{
						break;
					}

					if (promptSelectionResult.Status == PromptStatus.OK)
					{
						for (var i = 0; i < promptSelectionResult.Value.Count; i++)
						{
							// Profile view parts are opened with erased objects allowed and
							// swapped for their model part through ModelPartId, so a pick in
							// either view yields the same kind of PressurePart.
							if (promptSelectionResult.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPressurePart))))
							{
								var profileViewPressurePart = 
									transaction.GetObject(promptSelectionResult.Value[i].ObjectId, OpenMode.ForRead, false, true) as
										ProfileViewPressurePart;
								// get the model part of the profile view part
								pressureParts.Add(transaction.GetObject(profileViewPressurePart.ModelPartId, OpenMode.ForRead, false,true) as PressurePart);
							}
							else if (promptSelectionResult.Value[i].ObjectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(PressurePart))))
							{
								pressureParts.Add(transaction.GetObject(promptSelectionResult.Value[i].ObjectId, OpenMode.ForRead) as PressurePart);
							}
						}
					}
					else if (promptSelectionResult.Status == PromptStatus.Error)
					{
						Common.CADDoc.Editor.WriteMessage("Object must be Pressure Pipe or Fitting.");
					}
				}

			if (pressureParts != null && pressureParts.Count() > 0)
			{
				foreach (var pressurePart in pressureParts)
				{
					var networkType = NetworkType.PressurePipe;
					// The runtime class name selects the NetworkType; any name not matched falls
					// through to PressurePipe.
					switch (pressurePart.GetType().Name.ToString())
					{
						case "PressureFitting":
							networkType = NetworkType.PressureFitting;
							break;
						case "PressureAppurtenance":
							networkType = NetworkType.PressureAppurtenance;
							break;
						case "PressurePipe":
						default:
							networkType = NetworkType.PressurePipe;
							break;
					}

					pressureNetworkParts.Add(new PressureNetworkPart()
					{
						Name = pressurePart.Name,
						Type = networkType,
						Description = pressurePart.Description,
						NetworkPartId = pressurePart.Id.Handle.Value,
						NetworkInformation = new NetworkInfo()
						{
							NetworkId = pressurePart.NetworkId.Handle.Value,
							Name = pressurePart.NetworkName,
						},
						DBObject = pressurePart
					});
				}
			}

				transaction.Commit();
			}

			return pressureNetworkParts;
		}

		/// <summary>
		/// Collects every profile view pressure part in model space, opened for read with erased
		/// objects included. The caller keeps them in the static cache that is used for
		/// highlighting.
		/// </summary>
		private static List<ProfileViewPressurePart> GetAllProfileViewParts(Transaction transaction)
		{
			var blockTable = transaction.GetObject(Common.CADDoc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
			var partIds = (transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as
				BlockTableRecord).Cast<ObjectId>();
		
			// ObjectClass is tested on each id before opening, so only profile view pressure parts
			// are opened and the direct cast matches the tested class.
			List<ProfileViewPressurePart> profileViewPressureParts = (from objectId in partIds
			                                                          where objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPressurePart)))
			                                                          select (ProfileViewPressurePart)transaction.GetObject(objectId, OpenMode.ForRead, false, true)).ToList<ProfileViewPressurePart>();
			return profileViewPressureParts;
		}
		
		/// <summary>
		/// Reopens the network from the stored handle and collects the requested kind of part;
		/// Both, or any other value not matched, collects pipes, then fittings, then appurtenances.
		/// The profile view cache is rebuilt in the same transaction before commit.
		/// </summary>
		private static List<PressureNetworkPart> GetPressureNetworkParts(NetworkInfo networkInfo, NetworkType networkType)
		{
			var pressureNetworkParts = new List<PressureNetworkPart>();
			
			using (var transaction = Common.CADDoc.Database.TransactionManager.StartTransaction())
			{
				var pressurePipeNetwork = transaction.GetObject(Common.GetObjectIdFromHandle(networkInfo.NetworkId), OpenMode.ForRead) as PressurePipeNetwork;
				
				if (networkType == NetworkType.PressurePipe)
				{
					pressureNetworkParts.AddRange(GetPressureNetworkPartPipe(pressurePipeNetwork, transaction, networkInfo));
				}
				else if (networkType == NetworkType.PressureFitting)
				{
					pressureNetworkParts.AddRange(GetPressureNetworkPartFitting(pressurePipeNetwork, transaction, networkInfo));
				}
				else if (networkType == NetworkType.PressureAppurtenance)
				{
					pressureNetworkParts.AddRange(GetPressureNetworkPartAppurtenance(pressurePipeNetwork, transaction, networkInfo));
				}
				else
				{
					pressureNetworkParts.AddRange(GetPressureNetworkPartPipe(pressurePipeNetwork, transaction, networkInfo));
					pressureNetworkParts.AddRange(GetPressureNetworkPartFitting(pressurePipeNetwork, transaction, networkInfo));
					pressureNetworkParts.AddRange(GetPressureNetworkPartAppurtenance(pressurePipeNetwork, transaction, networkInfo));
				}
				
				// get all profile view parts in one go
				_profileViewPressureParts = GetAllProfileViewParts(transaction);
				transaction.Commit();
			}
			return pressureNetworkParts;
		}
		
		/// <summary>
		/// Builds an ordered chain of connected parts from repeated single picks. The first pick
		/// fixes both the view kind (plan or profile) and the network name; a later pick that
		/// breaks either returns null. result holds the chain in path order, and
		/// selectedPartsInSequence holds only the user's picks in the same order.
		/// partsSelectionOrder records picks in the order made. Ends: Manual returns the chain with
		/// highlights kept, Cancel clears highlights and returns it, and Enter on an empty pick
		/// sends a space and clears profile highlights. With multiple false the loop stops after
		/// the first part.
		/// </summary>
		private static List<DBObject> GetObjectUsingGetEntity(Editor activeEditor, Transaction transaction, List<Type> filterTypes, bool multiple, Document activeACADDocument)
		{
			if (activeEditor == null)
			{
				throw new ArgumentNullException(nameof(activeEditor));
			}
			if (transaction == null)
			{
				throw new ArgumentNullException(nameof(transaction));
			}
			var result = new List<DBObject>();
			var selectedPartsInSequence = new List<DBObject>();
			
			var partsSelectionOrder = new List<DBObject>(); // needed for undo
			
			var isProfileView = false;
			string networkName = null;
			var promptEntityOptions = new PromptEntityOptions("\nSelect first connected Network Part(Pipe or Fitting):")
			{
				AllowNone = true
			};
			promptEntityOptions.SetRejectMessage(string.Format("\nObject must be Fitting or Pipe\n"));
			promptEntityOptions.Keywords.Add("Manual");
			foreach (var filterType in filterTypes)
			{
				// The true argument asks for exact class matches, so classes derived from the
				// listed types are rejected.
				promptEntityOptions.AddAllowedClass(filterType, true);
			}
			var promptEntityResult = activeEditor.GetEntity(promptEntityOptions);
			// Loops while picks or keywords come back; any other status ends the selection and is
			// handled after the loop.
			while (promptEntityResult.Status == PromptStatus.OK || promptEntityResult.Status == PromptStatus.Keyword)
			{
				if (promptEntityResult.Status == PromptStatus.OK)
				{
					var objectFromSelection = transaction.GetObject(promptEntityResult.ObjectId, OpenMode.ForRead, false, true);
					if (result.Count == 0 && objectFromSelection is ProfileViewPressurePart)
					{
						isProfileView = true;
					}
					// The view check uses the raw pick, before it is mapped to its model part.
					if ((isProfileView && objectFromSelection is PressurePart) || (!isProfileView && objectFromSelection is ProfileViewPressurePart))
					{
						activeEditor.WriteMessage("Parts were selected in both Profile and Plan view");
						return null;
					}
					var entId = GetEffectiveObjectId(transaction, promptEntityResult.ObjectId);
					if (!entId.IsNull)
					{
						var dbObject = transaction.GetObject(entId, OpenMode.ForRead, false, true);
						// A part already in the chain or already picked is ignored, but the prompt
						// below is still reissued.
						if (!result.Contains(dbObject) && !selectedPartsInSequence.Contains(dbObject))
						{
							var pressurePart = dbObject as PressurePart;
							if (result.Count == 0)
							{
								networkName = pressurePart.NetworkName;
							}
							else if (!string.Equals(networkName, pressurePart.NetworkName))
							{
								activeEditor.WriteMessage("\nParts do not belong to the same network");
								return null;
							}
							selectedPartsInSequence.Add(dbObject);
							partsSelectionOrder.Add(dbObject);
							// validObject true means the new pick is not directly connected to the
							// chain's last part, so the gap must be filled from a network path;
							// with an empty chain it stays false and the part is simply appended.
							// For a fitting each connection is compared with the new part's name;
							// for a pipe its start and end part ids are compared with the new id.
							var validObject = false;
							if (result.Count > 0 && result[result.Count - 1] is PressureFitting)
							{
								var pressureFitting = result[result.Count - 1] as PressureFitting;
								var nextPart = dbObject as PressurePart;
								validObject = true;
								for (var i = 0; i < pressureFitting.ConnectionCount; i++)
								{
									if (object.Equals(pressureFitting.GetConnectionAt(i), nextPart.Name))
									{
										validObject = false;
										break;
									}
								}
							}
							else if (result.Count > 0 && result[result.Count - 1] is PressurePipe)
							{
								var pressurePipe = result[result.Count - 1] as PressurePipe;
								if (!(pressurePipe.StartPartId == entId) && !(pressurePipe.EndPartId == entId))
								{
									validObject = true;
								}
								else
								{
									validObject = false;
								}
							}
							var id = (dbObject as PressurePart).NetworkId;
							var _ = transaction.GetObject(id, OpenMode.ForRead) as PressurePipeNetwork;
							if (validObject)
							{
								double lengthFromLast = 0;
								double lengthFromFirst = 0;
								ObjectIdCollection pathFromLast = null;
								ObjectIdCollection pathFromFirst = null;
								try
								{
									// Paths are searched from the chain's tail and from the head
									// pick, which is the first element of selectedPartsInSequence;
									// any exception from the search abandons the whole selection
									// with null.
									pathFromLast = Network.FindShortestNetworkPath(result[result.Count - 1].ObjectId, entId, ref lengthFromLast);
									pathFromFirst = Network.FindShortestNetworkPath(selectedPartsInSequence[0].ObjectId, entId, ref lengthFromFirst);
								}
								catch
								{
									return null;
								}
								var alreadySelectedCount = 0;
								ObjectIdCollection shortestPath = null;
								// The shorter path wins; on a tie the path from the head pick is
								// used.
								if (lengthFromLast < lengthFromFirst)
								{
									shortestPath = pathFromLast;
								}
								else
								{
									shortestPath = pathFromFirst;
								}
								foreach (ObjectId pathPartId in shortestPath)
								{
									if (result.Any((DBObject r) => r.ObjectId == pathPartId))
									{
										alreadySelectedCount++;
									}
								}
								// One overlap with the chain is allowed, since the path may start
								// at a chain end; for example, the path [Tail, X, New] counts 1
								// and passes, while [Tail, B, X, New] with B already chained
								// counts 2 and returns null.
								if (alreadySelectedCount > 1)
								{
									activeEditor.WriteMessage("There is not a continuous path between the selected parts.");
									return null;
								}
								var addedParts = new List<DBObject>();
								// Snapshot of the chain before additions, used when the new pick
								// attaches at the head.
								var reorderedResult = new List<DBObject>();
								reorderedResult.AddRange(result);
								// The parts between the chain and the pick come from the shorter
								// path. They are appended and highlighted in plan view and in the
								// matching profile view part.
								foreach (ObjectId pathPartId in shortestPath)
								{									
									dbObject = transaction.GetObject(pathPartId, OpenMode.ForRead, false, true);
									if (!result.Contains(dbObject))
									{
										result.Add(dbObject);
										addedParts.Add(dbObject);
										activeEditor.SetHighlight(dbObject, true);
										activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == dbObject.ObjectId), true);
									}
								}
								result.Add(transaction.GetObject(entId, OpenMode.ForRead, false, true));
								addedParts.Add(transaction.GetObject(entId, OpenMode.ForRead, false, true));
								// When the pick is closer to the head, it moves to the front of
								// selectedPartsInSequence and the added parts, reversed so the
								// pick comes first, are prepended to the snapshot. For example,
								// chain [A,B] plus pick N reached from A through X gives
								// addedParts [X,N], then [N,X], then [N,X,A,B].
								if (lengthFromLast > lengthFromFirst)
								{
									var movedPart = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
									selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
									selectedPartsInSequence.Insert(0, movedPart);
									addedParts.Reverse();
									reorderedResult.InsertRange(0, addedParts);
									result = reorderedResult.ToList<DBObject>();
								}
								else if (pathFromFirst.Count == 1 && pathFromLast.Count == 2)
								{
									var movedPart = selectedPartsInSequence[selectedPartsInSequence.Count - 1];
									selectedPartsInSequence.RemoveAt(selectedPartsInSequence.Count - 1);
									selectedPartsInSequence.Insert(0, movedPart);
									movedPart = result[result.Count - 1];
									result.RemoveAt(result.Count - 1);
									result.Insert(0, movedPart);
								}
								activeEditor.SetHighlight(transaction.GetObject(entId, OpenMode.ForRead, false, true), true);
								activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == entId), true);
							}
							else
							{
								// No gap to fill: the pick is appended at the tail and highlighted
								// in both views.
								result.Add(dbObject);
								activeEditor.SetHighlight(dbObject, true);
								activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == dbObject.ObjectId), true);
							}
							// Single-part mode breaks out with status still OK, so none of the end
							// handlers below run and highlights stay on.
							if (result.Count == 1 && !multiple)
							{
								break;
							}
						}
					}
					// Once the chain has a part the prompt offers Undo and Manual; an empty chain
					// clears all keywords, Manual included.
					if (result.Count >= 1)
					{
						promptEntityOptions.SetMessageAndKeywords("\nSelect next Network Part(Pipe or Fitting) or [Undo]:", "Undo");
						promptEntityOptions.Keywords.Add("Manual");
					}
					else
					{
						promptEntityOptions.Keywords.Clear();
						promptEntityOptions.Message = "\nSelect first connected Network Part(Pipe or Fitting):";
					}
					promptEntityResult = activeEditor.GetEntity(promptEntityOptions);
				}
				else if (promptEntityResult.Status == PromptStatus.Keyword)
				{
					if (promptEntityResult.StringResult.Equals("Manual"))
					{
						return result;
					}
					// Undo removes the last pick together with the gap parts added with it, back
					// to the neighbouring pick. The neighbour is the next pick when the undone
					// pick heads the chain, otherwise the previous pick. For example, result
					// [A,X,N] with picks [A,N] has N at index 2 and A at 0, so indices 1 to 2 go
					// and [A] remains. Head case: [N,X,A,B] with picks [N,A] removes indices 0 to
					// 1, leaving [A,B].
					var index = selectedPartsInSequence.FindIndex((DBObject o) => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
					var resultIndex = result.FindIndex((DBObject o) => o == partsSelectionOrder[partsSelectionOrder.Count - 1]);
					// Stays 0 when no neighbour exists, so undoing a lone pick at index 0 lands in
					// the single-removal branch.
					var neighbourIndex = 0;
					if (resultIndex == 0)
					{
						if (index + 1 < selectedPartsInSequence.Count)
						{
							neighbourIndex = result.FindIndex((DBObject o) => o == selectedPartsInSequence[index + 1]);
						}
					}
					else if (index - 1 >= 0)
					{
						neighbourIndex = result.FindIndex((DBObject o) => o == selectedPartsInSequence[index - 1]);
					}
					if (resultIndex < neighbourIndex)
					{
						// The undone pick lies before its neighbour: every entry from the pick up
						// to, but not including, the neighbour is unhighlighted and removed.
						for (var i = resultIndex; i < neighbourIndex; i++)
						{
							activeEditor.SetHighlight(result[i], false);
							activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == result[i].ObjectId), false);
						}
						result.RemoveRange(resultIndex, neighbourIndex - resultIndex);
					}
					else if (resultIndex > neighbourIndex)
					{
						// The undone pick lies after its neighbour: entries after the neighbour up
						// to and including the pick are removed.
						for (var i = neighbourIndex + 1; i <= resultIndex; i++)
						{
							activeEditor.SetHighlight(result[i], false);
							activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == result[i].ObjectId), false);
						}
						result.RemoveRange(neighbourIndex + 1, resultIndex - neighbourIndex);
					}
					else
					{
						activeEditor.SetHighlight(result[resultIndex], false);
						activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == result[resultIndex].ObjectId), false);
						result.RemoveAt(resultIndex);
					}
					selectedPartsInSequence.RemoveAt(index);
					partsSelectionOrder.RemoveAt(partsSelectionOrder.Count - 1);
					// After an undo the prompt offers Undo only, not Manual.
					if (result.Count >= 1)
					{
						promptEntityOptions.SetMessageAndKeywords("\nSelect next Network Part(Pipe or Fitting) or [Undo]:", "Undo");
					}
					else
					{
						promptEntityOptions.Keywords.Clear();
						promptEntityOptions.Message = "\nSelect first connected Network Part(Pipe or Fitting):";
					}
					promptEntityResult = activeEditor.GetEntity(promptEntityOptions);
				}
			}
			// Cancel unhighlights the whole chain in both views but still returns it rather than
			// null.
			if (promptEntityResult.Status == PromptStatus.Cancel)
			{
				for (var i = 0; i < result.Count; i++)
				{
					activeEditor.SetHighlight(result[i], false);
					activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == result[i].ObjectId), false);
				}
				return result;
			}
			// Enter with no pick is allowed by AllowNone; a space is sent to the command line, and
			// only the profile view highlights are cleared.
			if (promptEntityResult.Status == PromptStatus.None)
			{
				activeACADDocument.SendStringToExecute(" ", true, false, false);
				for (var i = 0; i < result.Count; i++)
				{
					activeEditor.SetHighlight(_profileViewPressureParts.FirstOrDefault((ProfileViewPressurePart p) => p.ModelPartId == result[i].ObjectId), false);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Any ProfileViewPart, not only pressure ones, is replaced by its ModelPartId; every other
		/// id is returned unchanged.
		/// </summary>
		private static ObjectId GetEffectiveObjectId(Transaction transaction, ObjectId objectId)
		{
			var result = objectId;
			if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(ProfileViewPart))))
			{
				result = (transaction.GetObject(objectId, OpenMode.ForRead, false, true) as ProfileViewPart).ModelPartId;
			}
			return result;
		}
		
		#endregion
		
		#region Get Network Parts

		/// <summary>
		/// One record per pipe of the network, each sharing the same NetworkInfo instance and
		/// holding the pipe opened in the caller's transaction.
		/// </summary>
		private static List<PressureNetworkPart> GetPressureNetworkPartPipe(PressurePipeNetwork pressurePipeNetwork, Transaction ts, NetworkInfo networkInfo)
		{
			var pressureNetworkParts = new List<PressureNetworkPart>();
			foreach (ObjectId objectId in pressurePipeNetwork.GetPipeIds())
			{
				var pressurePipe = ts.GetObject(objectId, OpenMode.ForRead) as PressurePipe;
				pressureNetworkParts.Add(new PressureNetworkPart()
				{
					DBObject = pressurePipe,
					Name = pressurePipe.Name,
					Type = NetworkType.PressurePipe,
					Description = pressurePipe.Description,
					NetworkPartId = pressurePipe.Id.Handle.Value,
					NetworkInformation = networkInfo,
				});
			}
			
			return pressureNetworkParts;
		}

		/// <summary>
		/// Same as the pipe reader, applied to the network's fittings.
		/// </summary>
		private static List<PressureNetworkPart> GetPressureNetworkPartFitting(PressurePipeNetwork pressurePipeNetwork, Transaction ts, NetworkInfo pressureNetwork)
		{
			var pressureNetworkParts = new List<PressureNetworkPart>();
			foreach (ObjectId objectId in pressurePipeNetwork.GetFittingIds())
			{
				var pressureFitting = ts.GetObject(objectId, OpenMode.ForRead) as PressureFitting;
				pressureNetworkParts.Add(new PressureNetworkPart()
				{
					DBObject = pressureFitting,
					Name = pressureFitting.Name,
					Type = NetworkType.PressureFitting,
					Description = pressureFitting.Description,
					NetworkPartId = pressureFitting.Id.Handle.Value,
					NetworkInformation = pressureNetwork,
				});
			}
			
			return pressureNetworkParts;
		}
		
		/// <summary>
		/// Same as the pipe reader, applied to the network's appurtenances.
		/// </summary>
		private static List<PressureNetworkPart> GetPressureNetworkPartAppurtenance(PressurePipeNetwork pressurePipeNetwork, Transaction ts, NetworkInfo pressureNetwork)
		{
			var pressureNetworkParts = new List<PressureNetworkPart>();
			foreach (ObjectId objectId in pressurePipeNetwork.GetAppurtenanceIds())
			{
				var pressureAppurtenance = ts.GetObject(objectId, OpenMode.ForRead) as PressureAppurtenance;
				pressureNetworkParts.Add(new PressureNetworkPart()
				{
					DBObject = pressureAppurtenance,
					Name = pressureAppurtenance.Name,
					Type = NetworkType.PressureAppurtenance,
					Description = pressureAppurtenance.Description,
					NetworkPartId = pressureAppurtenance.Id.Handle.Value,
					NetworkInformation = pressureNetwork,
				});
			}
			
			return pressureNetworkParts;
		}

		#endregion
	}
}
