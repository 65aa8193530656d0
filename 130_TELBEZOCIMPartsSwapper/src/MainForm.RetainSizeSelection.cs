/*
 * Drives MainForm's controls for choosing a pipe network, a parts list and part families, and
 * matches the sizes of flagged parts to the sizes of a chosen replacement family. Selecting a
 * network validates it under the two retain-size flags and keeps it only if CheckForParts accepts
 * the error list. Toggling the flags validates again or, with both off, clears
 * m_currentBadPartList and parses without validation. InsertEquivalentSizesToRetainSizeSelection
 * loads a family's sizes into the static RetainSizeSelection collections, then a populate method
 * groups the flagged parts by family and either maps a whole family to an exactly matching size or
 * records a closest-size name for it. ReleaseResources clears and nulls those static collections,
 * so they must be assigned again before sizes are inserted.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.PartsSwapper.Classes;
using TELBEZO.Util.CommonDialogs;
using Resources = TELBEZO.CIM.PartsSwapper.Properties.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.PartsSwapper
{
	/// <summary>
	/// Description of MainForm
	/// </summary>
	internal partial class MainForm : Form
	{
		/// <summary>
		/// Event for when the selection mode is changed.
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">arguments associated with the action</param>
		private void SelectionMode_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The Select Parts button works only in select-parts mode, and the network list
				// and both retain-size boxes work only in network mode; any exception from these
				// control updates is discarded.
				oSelectPartsButton.Enabled = oSelectPartsOption.Checked;
				oNetworkParts.Enabled = oNetworkOption.Checked;
				oRetainSizePipes.Enabled = oNetworkOption.Checked;
				oRetainSizeStructures.Enabled = oNetworkOption.Checked;
				// Leaving network mode drops the chosen network and checks both retain-size boxes,
				// so they start checked the next time network mode is entered; these assignments
				// can raise the controls' own change events.
				if (!oNetworkParts.Enabled)
				{
					oNetworkParts.SelectedItem = null;
					oRetainSizePipes.Checked = true;
					oRetainSizeStructures.Checked = true;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Event for when the oNetworkParts selection is changed.
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">arguments associated with the action</param>
		private void NetworkParts_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				if (oNetworkParts.SelectedItem == null)
				{
					m_currentNetwork = null;
				}
				else if ((oNetworkParts.SelectedItem as Autodesk.Civil.DatabaseServices.Network) != m_currentNetwork)
				{
					// Only a real change of network is validated again, so selecting the network
					// already held does nothing.
					Autodesk.Civil.DatabaseServices.Network currNetwork = oNetworkParts.SelectedItem as Autodesk.Civil.DatabaseServices.Network;
					List<Part> errorList = Commands.ValidateNetwork(m_database, currNetwork, oRetainSizePipes.Checked,
																										 oRetainSizeStructures.Checked);
					// The new network is kept only if CheckForParts accepts the validation errors.
					// Putting the old item back can raise this event again, but it then equals
					// m_currentNetwork (or is null), so validation does not run a second time.
					if (CheckForParts(errorList, false, true))
						m_currentNetwork = currNetwork;
					else
						oNetworkParts.SelectedItem = m_currentNetwork;  // There were errors while validating; reset to the originally selected network.
				}
			}
			catch (Exception exObj)
			{
				Common.HandleException(exObj, Resources.m5e8ba678941482082133cb730dd3241bGUIGFHKIELGPLBILEIGH1, this);
			}
		}

		/// <summary>
		/// Event for when oPartsList ComboBox is changed.
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">arguments associated with the action</param>
		private void PartsList_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// A selection that is not a PartsList reaches LoadInterchangeTreeView as null.
				LoadInterchangeTreeView(oPartsList.SelectedItem as PartsList);
			}
			catch (Exception exObj)
			{
				Common.HandleException(exObj, Resources.mad354ec0250dea2cba290db9a87e24fcGUIGFHKIELGPLBILEIGH1, this);
			}
		}

		/// <summary>
		/// Event for when retain size checkbox is checked or unchecked.
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">arguments associated with the action</param>
		private void RetainSize_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// With no network chosen yet there is nothing to check again, so a flag change is
				// only stored.
				if (m_currentNetwork != null)
				{
					// With both flags cleared no size has to be kept, so the bad-part list is
					// emptied and parts are parsed without any validation.
					if (oRetainSizePipes.Checked == false && oRetainSizeStructures.Checked == false)
					{
						m_currentBadPartList.Clear();
						ParsePartsWithoutValidation();
					}
					else
					{
						// Otherwise the selected network is validated again under the new flag
						// combination; CheckForParts is called here with true as its first
						// argument, and its result is ignored.
						Autodesk.Civil.DatabaseServices.Network currNetwork = oNetworkParts.SelectedItem as Autodesk.Civil.DatabaseServices.Network;
						List<Autodesk.Civil.DatabaseServices.Part> errorList = Commands.ValidateNetwork(m_database, currNetwork, oRetainSizePipes.Checked,
																										 oRetainSizeStructures.Checked);
						CheckForParts(errorList, true, true);

					}
				}
			}
			catch (Exception exObj)
			{
				Common.HandleException(exObj, Resources.mf66e05f92eab03674cd5a22085961c70GUIGFHKIELGPLBILEIGH1, this);
			}
		}

		/// <summary>
		/// Event for when oDescendantsStructure checkbox is checked or unchecked.
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">arguments associated with the action</param>
		private void DescendantsStructure_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				PopulateStructurePartFamilies();
			}
			catch (Exception exObj)
			{
				Common.HandleException(exObj, Resources.mad354ec0250dea2cba290db9a87e24fcGUIGFHKIELGPLBILEIGH1, this);
			}
		}

		/// <summary>
		/// Popoulates the structure part family tree view with the interchange information from the partslist.
		/// </summary>
		private void PopulateStructurePartFamilies()
		{
			// The tree's Tag is cleared before the families are loaded again; BeginInit and
			// EndInit bracket the load.
			m_structureSelected.Tag = null;		// Clear it out.
			PartsList currPartsList = oPartsList.SelectedItem as PartsList;
			m_structureSelected.BeginInit();
			if (null != currPartsList)
			{
				LoadPartFamilies(currPartsList.GetPartFamilyIdsByDomain(DomainType.Structure), m_structureSelected, oDescendantsStructure.Checked);
			}
			else
			{
				// With no parts list selected, an empty ID collection is passed, so the tree is
				// loaded with no families.
				LoadPartFamilies(new ObjectIdCollection(), m_structureSelected, oDescendantsStructure.Checked);
			}

			m_structureSelected.EndInit();
		}

		/// <summary>
		/// Event for when oDescendantsPipe checkbox is checked or unchecked.
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">arguments associated with the action</param>
		private void DescendantsPipe_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				PopulatePipePartFamilies();
			}
			catch (Exception exObj)
			{
				Common.HandleException(exObj, Resources.mad354ec0250dea2cba290db9a87e24fcGUIGFHKIELGPLBILEIGH1, this);
			}
		}

		/// <summary>
		/// Popoulates the pipe part family tree view with the interchange information from the partslist.
		/// </summary>
		private void PopulatePipePartFamilies()
		{
			m_pipeSelected.Tag = null;		// Clear it out.
			PartsList currPartsList = oPartsList.SelectedItem as PartsList;
			m_pipeSelected.BeginInit();
			if (null != currPartsList)
			{
				LoadPartFamilies(currPartsList.GetPartFamilyIdsByDomain(DomainType.Pipe), m_pipeSelected, oDescendantsPipe.Checked);
			}
			else
			{
				LoadPartFamilies(new ObjectIdCollection(), m_pipeSelected, oDescendantsPipe.Checked);
			}

			m_pipeSelected.EndInit();
		}

		/// <summary>
		/// Each time the list opens, its child nodes are disabled exactly when the Descendants box
		/// is checked, matching the way the families were loaded.
		/// </summary>
		private void StructureSelected_DropDown(object sender, EventArgs e)
		{
			((TreeViewDropDown)sender).DisabledChildNodes = oDescendantsStructure.Checked;
		}

		private void PipeSelected_DropDown(object sender, EventArgs e)
		{
			((TreeViewDropDown)sender).DisabledChildNodes = oDescendantsPipe.Checked;
		}

		/// <summary>
		/// Closes and disposes the families form, then empties and nulls all four static size
		/// collections. InsertEquivalentSizesToRetainSizeSelection adds to them without a null
		/// check, so they must be assigned again before it runs.
		/// </summary>
		private void ReleaseResources()
		{
			if (m_familiesForm != null)
			{
				m_familiesForm.Close();
				m_familiesForm.Dispose();
				m_familiesForm = null;
			}
			if (RetainSizeSelection.CurrentPartSizesPipe != null)
			{
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.CurrentPartSizesPipe.Clear();
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.CurrentPartSizesPipe = null;
			}
			if (RetainSizeSelection.NewPartSizesPipe != null)
			{
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.NewPartSizesPipe.Clear();
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.NewPartSizesPipe = null;
			}
			if (RetainSizeSelection.CurrentPartSizesStructure != null)
			{
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.CurrentPartSizesStructure.Clear();
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.CurrentPartSizesStructure = null;
			}
			if (RetainSizeSelection.NewPartSizesStructure != null)
			{
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.NewPartSizesStructure.Clear();
				TELBEZO.CIM.PartsSwapper.Classes.RetainSizeSelection.NewPartSizesStructure = null;
			}
		}

		private void MenuSupport_Click(object sender, EventArgs e)
		{
			Common.ShowSupport(TELBEZOSupportType.DefaultUtility, this);
		}

		/// <summary>
		/// Collects the sizes of a part family and matches them to the sizes of the current parts.
		/// </summary>
		/// <param name="id">the part family id</param>
		/// <param name="isPipe">true for a pipe family, false for a structure family</param>
		/// <returns>true if any current part sizes were mapped</returns>
		private bool InsertEquivalentSizesToRetainSizeSelection(ObjectId id, bool isPipe)
		{
			if (isPipe == true)
			{
				// The family is opened read-only and not erased; each of its sizes is then added
				// under its name. NewPartSizesPipe is not cleared here, so sizes from earlier
				// calls stay in it.
				Autodesk.Civil.DatabaseServices.Styles.PartFamily tempPartFamily = m_database.GetObject(id, OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;

				for (int i = 0; i < tempPartFamily.PartSizeCount; i++)
				{
					ObjectId tempId = tempPartFamily[i];
					Autodesk.Civil.DatabaseServices.Styles.PartSize tempPartSize = m_database.GetObject(tempId, OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Styles.PartSize;
					RetainSizeSelection.NewPartSizesPipe.Add(tempPartSize.Name, tempId);
				}
				// Returns true when CurrentPartSizesPipe holds entries. The populate method adds
				// entries only for families with no exact size match, so true means some pipes
				// have only a closest-size proposal.
				PopulateRetainSizeSelection();
				if (RetainSizeSelection.CurrentPartSizesPipe.Count > 0)
					return true;
			}
			else
			{
				// Same flow for structures, filling NewPartSizesStructure and reading
				// CurrentPartSizesStructure.
				Autodesk.Civil.DatabaseServices.Styles.PartFamily tempPartFamily = m_database.GetObject(id, OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Styles.PartFamily;
				for (int i = 0; i < tempPartFamily.PartSizeCount; i++)
				{
					ObjectId tempId = tempPartFamily[i];
					Autodesk.Civil.DatabaseServices.Styles.PartSize tempPartSize = m_database.GetObject(tempId, OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Styles.PartSize;
					RetainSizeSelection.NewPartSizesStructure.Add(tempPartSize.Name, tempId);
				}
				PopulateStructureRetainSizeSelection();
				if (RetainSizeSelection.CurrentPartSizesStructure.Count > 0)
					return true;
			}
			return false;
		}

		private void PopulateStructureRetainSizeSelection()
		{
			// Maps converted size values to size names, for one family at a time; it is cleared at
			// the end of each pass of the outer loop.
			Dictionary<double, string> temporaryMapping = new Dictionary<double, string>();
			m_structureParts.Clear();
			List<Autodesk.Civil.DatabaseServices.Part> tempStructureParts = m_currentBadPartList.Where(x => x is Autodesk.Civil.DatabaseServices.Structure).ToList();
			// One structure stands for each part family, since every family member is given the
			// same result below.
			foreach (Autodesk.Civil.DatabaseServices.Part tempPart in tempStructureParts.GroupBy(x => x.PartFamilyId.ToString()).Select(x => x.FirstOrDefault()).ToList())
			{
				Autodesk.Civil.DatabaseServices.Structure structure = tempPart as Autodesk.Civil.DatabaseServices.Structure;
				bool foundMatch = false;
				ObjectId current = new ObjectId();
				try
				{
					foreach (KeyValuePair<string, ObjectId> kvP in RetainSizeSelection.NewPartSizesStructure)
					{
						Autodesk.Civil.DatabaseServices.Styles.PartSize tempObject = m_database.GetObject(kvP.Value, OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Styles.PartSize;
						PartDataField[] allFields = tempObject.SizeDataRecord.GetAllDataFields();
						// Structure sizes are compared by the RIM_ELEV field, then INVERT_ELEV,
						// against the structure's inner diameter or width.
						PartDataField query = allFields.Where(x => x.BuiltInFieldType == BuiltInPartDataFieldType.RIM_ELEV).FirstOrDefault();
						double ldCheck = 0;
						double lsCheck = structure.InnerDiameterOrWidth;
						if (query == null)
						{
							query = allFields.Where(x => x.BuiltInFieldType == BuiltInPartDataFieldType.INVERT_ELEV).FirstOrDefault();
							if (query == null)
							{
								// As a last resort, PART_LENGTH is compared against the
								// structure's Length. If reading Length throws, the width stays in
								// use.
								query = allFields.Where(x => x.BuiltInFieldType == BuiltInPartDataFieldType.PART_LENGTH).FirstOrDefault();
								try
								{
									lsCheck = structure.Length;
								}
								catch { }
							}
						}
						// A size with none of these fields keeps ldCheck at 0. The value is
						// converted by UnitToDoubleFactor before any comparison.
						if (query != null)
						{
							ldCheck = (double)query.Value * (UnitToDoubleFactor(query.Units));
						}
						// When two sizes convert to the same value, the first size name seen is
						// kept.
						if (!temporaryMapping.ContainsKey(ldCheck))
						{
							temporaryMapping.Add(ldCheck, tempObject.Name);
						}
						// An exact match is decided only after both values pass through
						// RoundPartSizes. The loop stops at the first matching size, so later
						// sizes never enter the mapping.
						if (RoundPartSizes(lsCheck) == RoundPartSizes(ldCheck))
						{
							foundMatch = true;
							current = tempObject.ObjectId;
							break;
						}
					}
				}
				catch (Exception) { }
				// An exception while reading sizes is discarded, so the structure is handled as
				// unmatched, using whatever mapping was built before the failure.
				if (foundMatch)
				{
					// Every flagged structure of the same family is mapped to the matched size ID.
					foreach (Autodesk.Civil.DatabaseServices.Structure tempStructure in tempStructureParts.ToList().Where(x => x.PartFamilyId == structure.PartFamilyId))
					{
						m_structureParts.Add(tempStructure, current);
					}
				}
				else if (!foundMatch && temporaryMapping.Count > 0)
				{
					// The closest size is measured against the inner width even when PART_LENGTH
					// was used. For example, width 1.2 against keys 1.0, 1.5 and 2.0 gives
					// distances 0.2, 0.3 and 0.8, so index 0 is chosen. On a tie, OrderBy is
					// stable and the earlier key wins.
					int closestIndex = temporaryMapping.Keys.Select((x, i) => new { Value = Math.Abs(x - structure.InnerDiameterOrWidth), Index = i }).OrderBy(x => x.Value).First().Index;
					// Only the family's representative part is recorded, and ElementAt uses the
					// same order as Keys, so the name belongs to the chosen key.
					RetainSizeSelection.CurrentPartSizesStructure.Add(tempPart, temporaryMapping.ElementAt(closestIndex).Value);
				}
				temporaryMapping.Clear();
			}
		}

		private void PopulateRetainSizeSelection()
		{
			Dictionary<double, string> temporaryMapping = new Dictionary<double, string>();
			ParsesForUIPipes.Clear();
			// Pipe counterpart of the structure method: exact matches go to ParsesForUIPipes, and
			// the rest go to CurrentPartSizesPipe.
			List<Autodesk.Civil.DatabaseServices.Part> tempPipeParts = m_currentBadPartList.Where(x => x is Autodesk.Civil.DatabaseServices.Pipe).ToList();
			foreach (Autodesk.Civil.DatabaseServices.Part tempPart in tempPipeParts.GroupBy(x => x.PartFamilyId.ToString()).Select(x => x.FirstOrDefault()).ToList())
			{
				Autodesk.Civil.DatabaseServices.Pipe pipe = tempPart as Autodesk.Civil.DatabaseServices.Pipe;
				bool foundMatch = false;
				ObjectId current = new ObjectId();
				try
				{
					foreach (KeyValuePair<string, ObjectId> kvP in RetainSizeSelection.NewPartSizesPipe)
					{
						Autodesk.Civil.DatabaseServices.Styles.PartSize tempObject = m_database.GetObject(kvP.Value, OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Styles.PartSize;
						PartDataField[] allFields = tempObject.SizeDataRecord.GetAllDataFields();
						// Pipe sizes are read from RIM_ELEV, then INVERT_ELEV, with no length
						// fallback.
						PartDataField query = allFields.Where(x => x.BuiltInFieldType == BuiltInPartDataFieldType.RIM_ELEV).FirstOrDefault();
						double ldCheck = 0;
						if (query == null)
						{
							query = allFields.Where(x => x.BuiltInFieldType == BuiltInPartDataFieldType.INVERT_ELEV).FirstOrDefault();
						}
						if (query != null)
						{
							ldCheck = (double)query.Value * (UnitToDoubleFactor(query.Units));
						}
						if (!temporaryMapping.ContainsKey(ldCheck))
						{
							temporaryMapping.Add(ldCheck, tempObject.Name);
						}
						// The pipe's inner diameter or width is the only dimension compared, after
						// RoundPartSizes is applied to both values.
						if (RoundPartSizes(pipe.InnerDiameterOrWidth) == RoundPartSizes(ldCheck))
						{
							foundMatch = true;
							current = tempObject.ObjectId;
							break;
						}
					}
				}
				catch (Exception) { }
				if (foundMatch)
				{
					foreach (Autodesk.Civil.DatabaseServices.Pipe tempPipe in tempPipeParts.ToList().Where(x => x.PartFamilyId == pipe.PartFamilyId))
					{
						ParsesForUIPipes.Add(tempPipe, current);
					}
				}
				else if (!foundMatch && temporaryMapping.Count > 0)
				{
					// The nearest converted value to the pipe's inner diameter is chosen; on a
					// tie, the earlier key wins.
					int closestIndex = temporaryMapping.Keys.Select((x, i) => new { Value = Math.Abs(x - pipe.InnerDiameterOrWidth), Index = i }).OrderBy(x => x.Value).First().Index;
					RetainSizeSelection.CurrentPartSizesPipe.Add(tempPart, temporaryMapping.ElementAt(closestIndex).Value);
				}
				temporaryMapping.Clear();
			}
		}
	}
}
