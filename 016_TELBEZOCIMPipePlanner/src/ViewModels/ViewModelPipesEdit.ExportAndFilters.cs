/*
 * Keeps a dictionary of display-name lists, keyed by WorkbookSheet, in step with the property list
 * for the current tab, and routes UI events to private handlers. UpdateExportProperties always
 * replaces the selected tab's entry. The other sheets' entries are only written when they are
 * missing or empty. Predicates filter network parts and rows by type, network id and selected
 * sheet. ClearSheet empties the worksheet below its first row, clears a row collection and the
 * part collection, and then passes the remaining used range on for further processing.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.PipePlanner.ViewModels
{
	internal partial class ViewModelPipesEdit : CivilMainViewModelBase
	{
		private void UpdateExportProperties()
		{
			// When the accessor returns null, the method returns early and the dictionary keeps
			// its previous contents.
			if (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA() == null)
			{
				return;
			}
			// Every branch below derives its name lists from this one list, so all sheets are
			// filled from the same set of property items.
			List<PropertyItem> list = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().PAODBAIIJKBBLADBADHGIAEDBMDEGFKOMIAP(BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK());
			// On the All tab, All gets every display name. Structure and Pipe get only the names
			// whose matching flag is true.
			if (SelectedTabIndex == WorkbookSheet.All)
			{
				if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.All))
				{
					EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[SelectedTabIndex] = list.Select((PropertyItem a) => a.DisplayName).ToList();
				}
				else
				{
					EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(SelectedTabIndex, list.Select((PropertyItem a) => a.DisplayName).ToList());
				}
				// Example: if the Structure entry already holds three names, it is left alone. If
				// it holds zero, it is replaced with the Structure-flagged names from the list.
				if (!EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.Structure))
				{
					EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(WorkbookSheet.Structure, (from a in list
																	where a.Structure
																	select a.DisplayName).ToList());
				}
				else if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Structure].Count == 0)
				{
					EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Structure] = (from a in list
																   where a.Structure
																   select a.DisplayName).ToList();
				}
				if (!EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.Pipe))
				{
					EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(WorkbookSheet.Pipe, (from a in list
																where a.Pipe
																select a.DisplayName).ToList());
				}
				else if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Pipe].Count == 0)
				{
					EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Pipe] = (from a in list
																  where a.Pipe
																  select a.DisplayName).ToList();
				}
			}
			else
			{
				// On the Structure tab, the Structure entry is overwritten. All is filled with the
				// unfiltered names and Pipe with the Pipe-flagged names, but only when those
				// entries are absent or empty.
				if (SelectedTabIndex == WorkbookSheet.Structure)
				{
					if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(SelectedTabIndex))
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[SelectedTabIndex] = list.Select((PropertyItem a) => a.DisplayName).ToList();
					}
					else
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(SelectedTabIndex, list.Select((PropertyItem a) => a.DisplayName).ToList());
					}
					if (!EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.All))
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(WorkbookSheet.All, list.Select((PropertyItem a) => a.DisplayName).ToList());
					}
					else if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.All].Count == 0)
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.All] = list.Select((PropertyItem a) => a.DisplayName).ToList();
					}
					if (!EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.Pipe))
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(WorkbookSheet.Pipe, (from a in list
																	where a.Pipe
																	select a.DisplayName).ToList());
					}
					else if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Pipe].Count == 0)
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Pipe] = (from a in list
																	  where a.Pipe
																	  select a.DisplayName).ToList();
					}
				}
				// This mirrors the Structure branch with the roles of Pipe and Structure swapped.
				// A tab value other than All, Structure or Pipe leaves the dictionary untouched.
				if (SelectedTabIndex == WorkbookSheet.Pipe)
				{
					if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(SelectedTabIndex))
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[SelectedTabIndex] = list.Select((PropertyItem a) => a.DisplayName).ToList();
					}
					else
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(SelectedTabIndex, list.Select((PropertyItem a) => a.DisplayName).ToList());
					}
					if (!EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.All))
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(WorkbookSheet.All, list.Select((PropertyItem a) => a.DisplayName).ToList());
					}
					else if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.All].Count == 0)
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.All] = list.Select((PropertyItem a) => a.DisplayName).ToList();
					}
					if (!EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(WorkbookSheet.Structure))
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().Add(WorkbookSheet.Structure, (from a in list
																	  where a.Structure
																	  select a.DisplayName).ToList());
					}
					else if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Structure].Count == 0)
					{
						EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[WorkbookSheet.Structure] = (from a in list
																	   where a.Structure
																	   select a.DisplayName).ToList();
					}
				}
			}
		}
		private void PrepareProperties(ref List<PropertyItem> properties)
		{
		}

		/// <summary>
		/// The network is appended without a duplicate check. IsRowInSelectedNetworks and
		/// IsPartInSelectedNetworks both read this collection.
		/// </summary>
		private void AddPipeNetwork(NetworkInfo network)
		{
			PipeNetworks.Add(network);
		}
		private void AddSheetName(string datasheetname)
		{
			SheetNames.Add(datasheetname);
		}
		/// <summary>
		/// Calls the base Help with a null argument and ignores the routed event arguments.
		/// </summary>
		private void OnHelpExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			base.Help(null);
		}
		/// <summary>
		/// This and the following On handlers pass sender and event arguments unchanged to a
		/// private method each, and do no work of their own.
		/// </summary>
		private void OnMaterialsSelector(object sender, RoutedEventArgs e)
		{
			FBHNNKDLAHOGJHKDHAFDLHECMIJONCAEGHDP(sender, e);
		}
		private void OnStructureTypesSelector(object sender, RoutedEventArgs e)
		{
			KEJBOFALBFLOHMHPEMGBLELAOMICBKCFFDOA(sender, e);
		}
		private void OnManufacturersSelector(object sender, RoutedEventArgs e)
		{
			OAHCKBJKDOBIPNJDCHBFOBBDNAEFHMAODEBH(sender, e);
		}
		private void OnPipeTypesSelector(object sender, RoutedEventArgs e)
		{
			LBLGDLCCHDKNMKNDGBFJLKHNFDBJFGKMOMNI(sender, e);
		}
		private void OnWriteFunctions(object sender, RoutedEventArgs e)
		{
			OHEKIGAMKILFJJBNHCJNGAOFPDLLNHDAINFE(sender, e);
		}
		private void OnSelectPropertyConstructor(object sender, RoutedEventArgs e)
		{
			CNNOACAMNPAIHDFMIPOHFILPIPCAHLKNJJFJ(sender, e);
		}
		private void OnSelectProperty(object sender, RoutedEventArgs e)
		{
			EOMNMNNCKJAJBJKGLNKBNCEMBOIIPJHALGOH(sender, e);
		}
		private void OnLoadFromEwsChange(object sender, RoutedEventArgs e)
		{
			NMLBEOJGEOGDMDGEJGJPECDNIMBINPKIJDFC(sender, e);
		}
		private void OnLoadFromEws(object sender, RoutedEventArgs e)
		{
			MJLNMAHKBANABCLEMLDDAOFCLANAHIHHGGLP(sender, e);
		}
		private void OnLoadFromMdbChange(object sender, RoutedEventArgs e)
		{
			MJGIIBDMDMBEIEBBJGNJKNKMIOIHCEMKJBED(sender, e);
		}
		/// <summary>
		/// Calls BeginEdit on the same object that UpdateExportProperties and ClearSheet read
		/// through this accessor.
		/// </summary>
		private void OnBeginEdit(object sender, RoutedEventArgs e)
		{
			PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().BeginEdit();
		}

		/// <summary>
		/// A part counts as new when no entry in the collection shares its NetworkId. The lookup
		/// does not compare Type, so an existing entry of either type with that id makes the result
		/// false.
		/// </summary>
		private bool IsNewStructurePart(PipeNetworkPart part)
		{
			return part.Type == NetworkType.Structure && !FJPJJGDOHGGIBECDHJENHMKKAFDLIHPKIKCC().Any((PipeNetworkPart a) => a.NetworkId == part.NetworkId);
		}
		private bool IsNewPipePart(PipeNetworkPart part)
		{
			return part.Type == NetworkType.Pipe && !FJPJJGDOHGGIBECDHJENHMKKAFDLIHPKIKCC().Any((PipeNetworkPart a) => a.NetworkId == part.NetworkId);
		}
		/// <summary>
		/// The comparison is case-insensitive because ToLower is applied to both sides. A null
		/// DisplayName or a null comparison field throws a NullReferenceException.
		/// </summary>
		private bool IsSelectedProperty(PropertyItem item)
		{
			return item.DisplayName.ToLower() == FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI.ToLower();
		}
		/// <summary>
		/// Performs the same comparison as IsSelectedProperty.
		/// </summary>
		private bool IsSelectedPropertyItem(PropertyItem item)
		{
			return item.DisplayName.ToLower() == FAEIMMOBOHGPAIMDOIMKLAFLPEONNJBPLCCI.ToLower();
		}
		/// <summary>
		/// Returns true when the tab matches the part's type, or when the tab is All whatever the
		/// type. For example, a structure part on the Pipe tab returns false.
		/// </summary>
		private bool IsPartOnSelectedSheet(PipeNetworkPart part)
		{
			if (SelectedTabIndex != WorkbookSheet.Structure || part.Type != NetworkType.Structure)
			{
				if (SelectedTabIndex != WorkbookSheet.Pipe || part.Type != NetworkType.Pipe)
				{
					return SelectedTabIndex == WorkbookSheet.All;
				}
				return true;
			}
			return true;
		}
		private void ClearSheet()
		{
			// RowCount is re-read after each deletion, and the row at index i - 1 is removed each
			// time. The loop stops once a single row remains, so the first row is kept.
			for (int i = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.RowCount; i > 1; i = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.RowCount)
			{
				PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[i - 1, 0].EntireRow.Delete();
			}
			OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Clear();
			OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
			FJPJJGDOHGGIBECDHJENHMKKAFDLIHPKIKCC().Clear();
			// This runs only after the worksheet rows, the row collection and the part collection
			// have been emptied. It receives the worksheet's remaining used range and true.
			CCJFGAGACMENIDEONAGOLAABIFLONELHAIOM(PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.UsedRange, true);
		}
		private bool IsRowInSelectedNetworks(PipeNetworkRow row)
		{
			// A NetworkId of 99999 passes regardless of the selection. Any other id must equal the
			// Id of some entry in PipeNetworks, whatever that entry's type.
			return row.NetworkId == 99999 || PipeNetworks.Any((NetworkInfo a) => a.Id == row.NetworkId);
		}

		private bool IsPartInSelectedNetworks(PipeNetworkPart part)
		{
			// Unlike rows, parts must match both type and id. For example, a pipe part with
			// NetworkId 5 is excluded when only a structure network with Id 5 is listed.
			return PipeNetworks.Where((NetworkInfo a) => a.Type == part.Type).Any((NetworkInfo a) => a.Id == part.NetworkId);
		}
	}
}
