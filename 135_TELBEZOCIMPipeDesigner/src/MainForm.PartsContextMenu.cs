/*
 * Fills a SpreadsheetGear workbook view with pipe-network parts and builds its right-click menu.
 * LoadParts merges parts into the form's part list, then calls the sheet helpers and
 * SetupContextMenu. SetupContextMenu replaces the menu items with one fixed entry and hooks
 * ContextMenuOpening. Each time the menu opens, ContextMenuOpening removes the entries it added
 * last time, decides from the selection whether to cancel, and adds profile-view, recalculate and
 * lock/unlock entries, using GetSharedObjectIds for the object ids common to all selected parts.
 * The remaining handlers copy checkbox states into user settings, widen combo box drop-downs and
 * compare property lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
	internal partial class MainForm : Form
	{
		/// <summary>
		/// Merges parts into the form's list ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, skipping any it
		/// already Contains, so loading the same part twice leaves one entry. With clear false, the
		/// new parts are appended to what was loaded before.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadParts(List<Part> parts, bool clear)
		{
			if (clear)
			{
				ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM.Clear();
			}
			if (parts.Count > 0)
			{
				foreach (Part i in parts)
				{
					if (!ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM.Contains(i))
					{
						ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM.Add(i);
					}
				}
			}
			// CDDGHHCCLIDOOJLGHCDGHNCMACDPAFBGEMFB runs even when parts is empty, but the sheet
			// and menu steps below are then skipped. The test uses the incoming list, not the
			// merged one, so clear=true with an empty list empties the form's list without calling
			// the sheet helpers.
			CDDGHHCCLIDOOJLGHCDGHNCMACDPAFBGEMFB(true);
			if (parts.Count > 0)
			{
				SpreadsheetGearFunctions.GGGIFGKMKOIAMAIPHDMANJMAGPBBLDAEGAHN(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO);
				// The menu is rebuilt between the two sheet calls. It receives the merged list,
				// which its handlers capture by reference.
				SetupContextMenu(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD);
				SpreadsheetGearFunctions.HOHBLNEBIAINABMDODKPHCGJAKCINACCLJED(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, DLLADOABGJIMJPIJMABMFNDMOOLJEJJOCCDF, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM);
			}
		}

		/// <summary>
		/// Returns true when the lists differ in length or any index pair differs, and false
		/// otherwise, including for two empty lists. Pairs are compared by position, so equal items
		/// in a different order count as a change. The original item's
		/// KCHHOHFJBOFNJDOAJGBNCNIFAPJEHHKLPFJE() picks the fields: Sump, Invert and Drop when
		/// true, Invert1, Slope and Invert2 when false, each alongside
		/// GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool HasPropertiesChanged(List<PartProperties> originalProperties, List<PartProperties> currentProperties)
		{
			bool result = true;
			bool flag = true;
			if (originalProperties.Count != currentProperties.Count)
			{
				return result;
			}
			for (int i = 0; i < originalProperties.Count; i++)
			{
				if (originalProperties[i].KCHHOHFJBOFNJDOAJGBNCNIFAPJEHHKLPFJE())
				{
					flag = (originalProperties[i].GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE().Equals(currentProperties[i].GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE()) && originalProperties[i].Sump.Equals(currentProperties[i].Sump) && originalProperties[i].Invert.Equals(currentProperties[i].Invert) && originalProperties[i].Drop.Equals(currentProperties[i].Drop));
				}
				else
				{
					flag = (originalProperties[i].GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE().Equals(currentProperties[i].GJPKDNJHLOOGENKAHDMLMOADKCOONDDAIHCE()) && originalProperties[i].Invert1.Equals(currentProperties[i].Invert1) && originalProperties[i].Slope.Equals(currentProperties[i].Slope) && originalProperties[i].Invert2.Equals(currentProperties[i].Invert2));
				}
				// Stops at the first mismatch so flag stays false. Example: for three pairs
				// differing only in Slope at index 1, the loop exits at i=1 and the method returns
				// true.
				if (!flag)
				{
					break;
				}
			}
			result = !flag;
			return result;
		}

		/// <summary>
		/// Clears the view's context menu, adds one entry that calls ContextMenuItemClick, and
		/// subscribes ContextMenuOpening. Both lambdas capture wbView, parts and partProperties, so
		/// the handlers act on those list objects as they are when the event fires.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SetupContextMenu(WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
		{
			// Items are copied out first because removing from the ToolStripItemCollection while
			// enumerating it would invalidate the foreach enumerator.
			List<ToolStripItem> list = new List<ToolStripItem>();
			foreach (ToolStripItem item in wbView.ContextMenuStrip.Items)
			{
				list.Add(item);
			}
			foreach (ToolStripItem item2 in list)
			{
				wbView.ContextMenuStrip.Items.Remove(item2);
			}
			Image image = TELBEZO.CIM.PipeDesigner.Properties.Resources.COFPFJKINMFBPKGKEOBDJNODFMNGJOAJIJNG();
			wbView.ContextMenuStrip.Items.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7198), image).Click += (sender, args) => ContextMenuItemClick(sender, args, wbView, parts, partProperties);
			wbView.ContextMenuStrip.Opening += (sender, args) => ContextMenuOpening(sender, args, wbView, parts, partProperties);
		}

		/// <summary>
		/// Runs under the view's lock and rebuilds the dynamic part of the menu on every opening.
		/// It cancels the menu for selections the parts sheet cannot act on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ContextMenuOpening(object sender, CancelEventArgs e, WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
		{
			_ = (ContextMenuStrip)sender;
			try
			{
				wbView.GetLock();
				IRange rangeSelection = wbView.RangeSelection;
				IRange usedRange = wbView.ActiveWorksheet.UsedRange;
				// Entries added on earlier openings are removed by the same keys later set as
				// their Name, so repeated openings do not stack duplicates.
				if (wbView.ContextMenuStrip.Items.ContainsKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7226)))
				{
					wbView.ContextMenuStrip.Items.RemoveByKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7226));
				}
				if (wbView.ContextMenuStrip.Items.ContainsKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7248)))
				{
					wbView.ContextMenuStrip.Items.RemoveByKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7248));
				}
				if (wbView.ContextMenuStrip.Items.ContainsKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7274)))
				{
					wbView.ContextMenuStrip.Items.RemoveByKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7274));
				}
				if (wbView.ContextMenuStrip.Items.ContainsKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7296)))
				{
					wbView.ContextMenuStrip.Items.RemoveByKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7296));
				}
				if (wbView.ContextMenuStrip.Items.ContainsKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7322)))
				{
					wbView.ContextMenuStrip.Items.RemoveByKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7322));
				}
				if (wbView.ContextMenuStrip.Items.ContainsKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7358)))
				{
					wbView.ContextMenuStrip.Items.RemoveByKey(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7358));
				}
				// Catches selections that run past the used range, cover a single cell or row,
				// start on row 0, or start in one of two special columns. Of these, only
				// single-row selections off row 0 can still keep the menu, as decided below.
				if (rangeSelection.Column + rangeSelection.ColumnCount > usedRange.ColumnCount || rangeSelection.Row + rangeSelection.RowCount > usedRange.RowCount || rangeSelection.CellCount == 1L || rangeSelection.RowCount == 1 || rangeSelection.Row == 0 || rangeSelection.Column == SpreadsheetGearFunctions.BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ || rangeSelection.Column == SpreadsheetGearFunctions.MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP)
				{
					if (rangeSelection.CellCount != 1 && rangeSelection.RowCount != 1)
					{
						e.Cancel = true;
					}
					else if (rangeSelection.Row != 0)
					{
						bool flag = false;
						// A single-row selection survives only if one of its columns lies before
						// HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB while column 24 of that row holds a
						// value, or between that and BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ while
						// column 25 does. Example: one cell at row 5, before
						// HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB, with column 24 empty sets no flag,
						// so the menu is cancelled.
						foreach (IRange item in (IEnumerable)rangeSelection.Columns)
						{
							if (item.Column < SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
							{
								if (wbView.ActiveWorksheet.Cells[rangeSelection.Row, 24].ValueType == SpreadsheetGear.ValueType.Empty)
								{
									continue;
								}
								flag = true;
								break;
							}
							if (item.Column >= SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB && item.Column < SpreadsheetGearFunctions.BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ && wbView.ActiveWorksheet.Cells[rangeSelection.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
							{
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							e.Cancel = true;
						}
					}
					else
					{
						e.Cancel = true;
					}
				}
				Image image2 = TELBEZO.CIM.PipeDesigner.Properties.Resources.COFPFJKINMFBPKGKEOBDJNODFMNGJOAJIJNG();
				if (!e.Cancel)
				{
					// The profile-view submenu appears only when the selected parts share at least
					// one object id. Each entry captures its own one-element id list, so a click
					// acts on that view alone.
					List<ObjectId> list = GetSharedObjectIds(wbView, parts, rangeSelection);
					if (list != null && list.Count > 0)
					{
						ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem
						{
							Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7322),
							Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7322),
							Image = image2
						};
						foreach (ProfileView item2 in Commands.JGOIFGINHINIIGBAOLAPKNAIIACLJLCDEJLC(list))
						{
							ToolStripItem item3 = toolStripMenuItem.DropDownItems.Add(item2.Name);
							List<ObjectId> objectIdList = new List<ObjectId> { item2.ObjectId };
							item3.Click += (s, args) => ProfileViewMenuItemClick(s, args, wbView, parts, partProperties, objectIdList);
						}
						wbView.ContextMenuStrip.Items.Add(toolStripMenuItem);
					}
					// CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM is form-wide static state. With
					// DesignMethod.Elevations, no recalculate entry is offered.
					if (CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM != DesignMethod.Elevations)
					{
						ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem
						{
							Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7358),
							Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7358)
						};
						toolStripMenuItem2.Click += (s, args) => RecalculateSelectionClick(s, args, wbView, parts, partProperties);
						wbView.ContextMenuStrip.Items.Add(toolStripMenuItem2);
					}
				}
				// Lock and unlock entries need a single cell before column
				// HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB and inside the used rows. The cell must
				// also be on a row past 1, unless the design method is Elevations.
				if (!e.Cancel && rangeSelection.ColumnCount == 1 && rangeSelection.RowCount == 1 && (rangeSelection.Row > 1 || CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM == DesignMethod.Elevations) && rangeSelection.Column < SpreadsheetGearFunctions.HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB && rangeSelection.Row + rangeSelection.RowCount - 1 < usedRange.RowCount)
				{
					int row = rangeSelection.Row;
					// The row qualifies only if its PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB or
					// LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO cell holds a value. The latter cell's
					// Locked flag then sets which entry is enabled.
					if (rangeSelection.RowCount == 1 && rangeSelection.AreaCount == 1 && (wbView.ActiveWorksheet.Cells[row, SpreadsheetGearFunctions.PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Value != null || wbView.ActiveWorksheet.Cells[row, SpreadsheetGearFunctions.LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Value != null))
					{
						bool locked = wbView.ActiveWorksheet.Cells[row, SpreadsheetGearFunctions.LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Locked;
						ToolStripMenuItem toolStripMenuItem3 = wbView.ContextMenuStrip.Items.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7226)) as ToolStripMenuItem;
						toolStripMenuItem3.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7226);
						// row is a fresh local on each opening, so the click acts on the row
						// selected when the menu opened.
						toolStripMenuItem3.Click += (s, args) => UnlockRowMenuItemClick(s, args, row);
						ToolStripMenuItem toolStripMenuItem4 = wbView.ContextMenuStrip.Items.Add(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7248)) as ToolStripMenuItem;
						toolStripMenuItem4.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7248);
						toolStripMenuItem4.Click += (s, args) => LockRowMenuItemClick(s, args, row);
						// Enabling by index relies on the lock entry sitting directly after the
						// unlock entry, as the two Add calls above place it. A locked row enables
						// only unlock; an unlocked row enables only lock.
						int num = wbView.ContextMenuStrip.Items.IndexOf(toolStripMenuItem3);
						if (locked)
						{
							wbView.ContextMenuStrip.Items[num].Enabled = true;
							wbView.ContextMenuStrip.Items[num + 1].Enabled = false;
						}
						else
						{
							wbView.ContextMenuStrip.Items[num].Enabled = false;
							wbView.ContextMenuStrip.Items[num + 1].Enabled = true;
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				// Any exception above is swallowed, leaving e.Cancel and the items added so far as
				// they were. The finally always releases the lock taken by GetLock.
				wbView.ReleaseLock();
			}
		}

		/// <summary>
		/// Brackets the work between LNBEIENLDDHGADGAOAFHJLJAAKFDPPNKFPKL and
		/// PIIGMIHPBKJFNNODCKDJICKPBNBNOLNAAOPO on the same Common object. The second call sits in
		/// finally, so it runs even when a step throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RecalculateSelectionClick(object sender, EventArgs e, WorkbookView wbView, List<Part> parts, List<PartProperties> partProperties)
		{
			Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.LNBEIENLDDHGADGAOAFHJLJAAKFDPPNKFPKL();
			try
			{
				// Nothing is written when JOIPNIIKCIFBEPHEMBHJOFJEPFMODDEGEONP returns null or an
				// empty list. Both later calls go to the view field
				// HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD rather than the wbView argument. The second
				// takes DropConstant and FactorConstant from the current user settings.
				List<PartProperties> list = SpreadsheetGearFunctions.JOIPNIIKCIFBEPHEMBHJOFJEPFMODDEGEONP(wbView, partProperties);
				if (list != null && list.Count > 0)
				{
					SpreadsheetGearFunctions.DNCLHLGPOKLIDHGFFKOKDMNDDBAHANIGHFBE(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, parts, list, true);
					SpreadsheetGearFunctions.IEIOOCCPCOFKIDNICFOPMONOJDLJCJHDDNLO(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, parts, partProperties, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO, KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().DropConstant, UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().FactorConstant, false);
				}
			}
			catch (Exception ex)
			{
				// Errors are handed to KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI, with the same text
				// used as the recalculate entry's caption, instead of escaping the click handler.
				Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7358), null);
			}
			finally
			{
				Common.NBOACIBHGHLPGILFPCMGLNAKAPELLPBHJAFE.PIIGMIHPBKJFNNODCKDJICKPBNBNOLNAAOPO();
			}
		}

		/// <summary>
		/// Each checkbox handler copies its Checked state straight into the shared UserSettings
		/// object returned by LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyRulesOnStructuresCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ApplyRulesOnStructures = BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Checked;
		}

		/// <summary>
		/// Same pattern for the pipe rule setting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyRulesOnPipesCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().ApplyRulesOnPipes = GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Checked;
		}

		/// <summary>
		/// Sizes the drop-down to the widest item text, measured in the box's font. Example:
		/// DropDownWidth 120 and a widest item of 150 gives 150; a widest item of 80 with
		/// DropDownWidth 120 resets it to the box's Width. Items must be strings for
		/// Cast&lt;string&gt;, and an empty item list makes Max throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ComboBox_DropDown(object sender, EventArgs e)
		{
			ComboBox senderComboBox = (ComboBox)sender;
			int dropDownWidth = senderComboBox.DropDownWidth;
			int num = senderComboBox.Items.Cast<string>().Max(item => TextRenderer.MeasureText(item, senderComboBox.Font).Width);
			if (dropDownWidth <= num)
			{
				senderComboBox.DropDownWidth = num;
			}
			else
			{
				senderComboBox.DropDownWidth = senderComboBox.Width;
			}
		}

		/// <summary>
		/// Returns the object ids that every selected part's BHBIPCDDLFNIEIADPLDLEHAGGLDENIJBKPIL
		/// collection contains. The result is null when no selection ids come back or any step
		/// throws, and an empty list when no selected id matches a part.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static List<ObjectId> GetSharedObjectIds(WorkbookView wbView, List<Part> parts, IRange selection)
		{
			List<ObjectId> list;
			try
			{
				ObjectIdCollection allIds = new ObjectIdCollection();
				List<Part> selectedParts = new List<Part>();
				Dictionary<ObjectId, List<ObjectId>> idsByPart = new Dictionary<ObjectId, List<ObjectId>>();
				ObjectIdCollection selectedIds = SpreadsheetGearFunctions.DKDNNANPKMJBPOCHELJMCHPGJNJJBBEIOGBN(wbView, parts);
				if (selectedIds == null)
				{
					return null;
				}
				foreach (ObjectId selectedId in selectedIds)
				{
					// Selected ids with no part of the same ObjectId are skipped, so they do not
					// count toward the required total.
					Part part = parts.FirstOrDefault(selectedIdPart => selectedIdPart.ObjectId == selectedId);
					if (part != null)
					{
						selectedParts.Add(part);
					}
				}
				foreach (Part part2 in selectedParts)
				{
					if (part2 != null)
					{
						ObjectIdCollection objectIdCollection = Commands.BHBIPCDDLFNIEIADPLDLEHAGGLDENIJBKPIL(part2);
						List<ObjectId> list2 = new List<ObjectId>();
						foreach (ObjectId current in objectIdCollection)
						{
							if (!allIds.Contains(current))
							{
								allIds.Add(current);
							}
							list2.Add(current);
						}
						// Dictionary.Add throws if two selected parts share an ObjectId, which
						// ends in the catch and a null result.
						idsByPart.Add(part2.ObjectId, list2);
					}
				}
				List<ObjectId> list3 = new List<ObjectId>();
				// An id is kept only when it occurs in all per-part lists, and a repeat inside one
				// list still counts once. Example: part A yields p1,p2 and part B yields p2,p3.
				// allIds is then p1,p2,p3, and only p2 reaches a count of 2, so the result is p2.
				foreach (ObjectId item in allIds)
				{
					int num = 0;
					foreach (KeyValuePair<ObjectId, List<ObjectId>> item2 in idsByPart)
					{
						if (item2.Value.Contains(item))
						{
							num++;
						}
					}
					if (num == selectedParts.Count)
					{
						list3.Add(item);
					}
				}
				list = list3;
			}
			catch
			{
				list = null;
			}
			return list;
		}
	}
}
