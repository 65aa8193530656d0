/*
 * Copies graphics settings between the form's controls and the graphicsOptions object, and turns
 * dependent controls on only when the option that governs them is set. On load, the active Revit
 * document's line style names fill three combo boxes and its text note type names fill a sorted
 * submenu, then RefreshControls runs. The font buttons share the cmsFont context menu:
 * btnFont_Click stores the clicked button in the menu's Tag, and the menu handlers read that Tag
 * back to find the button to restyle. SaveOptions writes control values into graphicsOptions,
 * stores them as defaults unless blnDoNotSaveDefaults is set, and serializes them onto
 * scheduleLink when one exists.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.ScheduleXL
{
	internal partial class frmGraphicsOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every exception inside is swallowed, so a failure part-way leaves graphicsOptions partly
		/// updated and skips both the default save and the scheduleLink write.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveOptions()
		{
			try
			{
				// While blnDoNotSaveDefaults is set, the stored defaults are left alone, but the
				// control values are still copied into graphicsOptions and go to scheduleLink below.
				{
					graphicsOptions.Gridlines = chkGridlines.Checked;
					graphicsOptions.Outline = chkOutline.Checked;
					graphicsOptions.NoTitleText = rdoNoTitleText.Checked;
					graphicsOptions.UseCustomTitleText = rdoCustomTitleText.Checked;
					graphicsOptions.UseGridLinesInTitleAndHeaders = chkUseGridLinesInTitleAndHeaders.Checked;
					graphicsOptions.GridlinesStyle = cboGridlinesStyle.Text;
					graphicsOptions.OutlineStyle = cboOutlineStyle.Text;
					graphicsOptions.CellBorderLinesStyle = cboCellBorderLinesStyle.Text;
					// Each of the four font buttons has its text type name, font name, size, style
					// flags and RGB components written by out parameters straight into the
					// matching graphicsOptions fields.
					GetButtonFontInfo(btnValuesTextFont, out graphicsOptions.ValuesTextTypeName, out graphicsOptions.ValuesTextFontName, out graphicsOptions.ValuesTextFontSize, out graphicsOptions.ValuesTextFontBold, out graphicsOptions.ValuesTextFontItalic, out graphicsOptions.ValuesTextFontUnderlined, out graphicsOptions.ValuesTextFontColorR, out graphicsOptions.ValuesTextFontColorG, out graphicsOptions.ValuesTextFontColorB);
					GetButtonFontInfo(btnTitleRowsTextFont, out graphicsOptions.TitleRowsTextTypeName, out graphicsOptions.TitleRowsTextFontName, out graphicsOptions.TitleRowsTextFontSize, out graphicsOptions.TitleRowsTextFontBold, out graphicsOptions.TitleRowsTextFontItalic, out graphicsOptions.TitleRowsTextFontUnderlined, out graphicsOptions.TitleRowsTextFontColorR, out graphicsOptions.TitleRowsTextFontColorG, out graphicsOptions.TitleRowsTextFontColorB);
					GetButtonFontInfo(btnTitleCustomTextFont, out graphicsOptions.TitleCustomTextTypeName, out graphicsOptions.TitleCustomTextFontName, out graphicsOptions.TitleCustomTextFontSize, out graphicsOptions.TitleCustomTextFontBold, out graphicsOptions.TitleCustomTextFontItalic, out graphicsOptions.TitleCustomTextFontUnderlined, out graphicsOptions.TitleCustomTextFontColorR, out graphicsOptions.TitleCustomTextFontColorG, out graphicsOptions.TitleCustomTextFontColorB);
					GetButtonFontInfo(btnHeaderTextFont, out graphicsOptions.HeaderTextTypeName, out graphicsOptions.HeaderTextFontName, out graphicsOptions.HeaderTextFontSize, out graphicsOptions.HeaderTextFontBold, out graphicsOptions.HeaderTextFontItalic, out graphicsOptions.HeaderTextFontUnderlined, out graphicsOptions.HeaderTextFontColorR, out graphicsOptions.HeaderTextFontColorG, out graphicsOptions.HeaderTextFontColorB);
					graphicsOptions.ValuesTextFontOverride = chkValuesTextFontOverride.Checked;
					graphicsOptions.TitleRowsTextFontOverride = chkTitleRowsTextFontOverride.Checked;
					graphicsOptions.HeaderTextFontOverride = chkHeaderTextFontOverride.Checked;
					graphicsOptions.TitleRowNumbers = txtTitleRowNumbers.Text;
					graphicsOptions.HeaderRowNumbers = txtHeaderRowNumbers.Text;
					graphicsOptions.TitleText = txtTitleText.Text;
					// A multiplier below 1.0 is ignored and the previous value kept, and since
					// ParseDouble yields 0 for bad text, empty or non-numeric input also keeps it;
					// "1.25" stores 1.25, "0.8" changes nothing. The value is read even when its
					// text box is disabled.
					if (ParseDouble(txtCellHeightMultiplier.Text) >= 1.0)
					{
						graphicsOptions.CellHeightMultiplier = ParseDouble(txtCellHeightMultiplier.Text);
					}
					if (ParseDouble(txtCellWidthMultiplier.Text) >= 1.0)
					{
						graphicsOptions.CellWidthMultiplier = ParseDouble(txtCellWidthMultiplier.Text);
					}
					graphicsOptions.NoTitleText = rdoNoTitleText.Checked;
					graphicsOptions.UseSpreadsheetRowsForTitleText = rdoSpreadsheetRowsForTitleText.Checked;
					graphicsOptions.UseCustomTitleText = rdoCustomTitleText.Checked;
					graphicsOptions.NoColumnHeaderText = rdoNoColumnHeaderText.Checked;
					graphicsOptions.UseSpreadsheetRowsForColumnHeaderText = rdoSpreadsheetRowsForColumnHeaderText.Checked;
					// Width and height sizing choices come from radio buttons and are stored as
					// separate booleans, one per button.
					graphicsOptions.PreserveCellWidth = rdoPreserveCellWidth.Checked;
					graphicsOptions.AutoFitCellWidth = rdoAutoFitCellWidth.Checked;
					graphicsOptions.PreserveCellWidthWithAutoMerge = rdoPreserveCellWidthWithAutoMerge.Checked;
					graphicsOptions.PreserveCellHeight = rdoPreserveCellHeight.Checked;
					graphicsOptions.AutoFitCellHeight = rdoAutoFitCellHeight.Checked;
					graphicsOptions.DrawAllGrid = chkDrawAllGrid.Checked;
					graphicsOptions.DrawCellBorders = chkDrawCellBorders.Checked;
					graphicsOptions.AutoCorrectHeightInTextWrappedCells = chkAutoCorrectHeightInTextWrappedCells.Checked;
					graphicsOptions.NamePrefix = txtNamePrefix.Text;
					graphicsOptions.NameSuffix = txtNameSuffix.Text;
					graphicsOptions.ApplyFontColors = chkApplyFontColors.Checked;
					graphicsOptions.ApplyCellBackgroundColors = chkApplyCellBackgroundColors.Checked;
					graphicsOptions.ApplyConditionalFormatting = chkApplyConditionalFormatting.Checked;
					graphicsOptions.UsePrintArea = chkUsePrintArea.Checked;
					graphicsOptions.MultipleTables = chkMultipleTables.Checked;
					// Table splitting values are stored as raw text with no parsing, so empty or
					// non-numeric text is saved as typed.
					graphicsOptions.RowsPerColumn = txtRowsPerColumn.Text;
					graphicsOptions.ColumnsPerTable = txtColumnsPerTable.Text;
					graphicsOptions.MaxTableHeight = txtMaxTableHeight.Text;
					graphicsOptions.MaxTableHeightUnits = cboMaxTableHeightUnits.Text;
					if (!blnDoNotSaveDefaults)
					{
						GraphicsOptions.Save(graphicsOptions);
					}
				}
				// With no scheduleLink, only graphicsOptions and possibly the stored defaults
				// change.
				if (scheduleLink != null)
				{
					scheduleLink.GraphicsOptions = graphicsOptions.Serialize();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// TryParse leaves result at 0 on failure, so null, empty or non-numeric text returns 0.0
		/// instead of throwing; it parses with the current culture, so the accepted decimal
		/// separator follows the user's regional settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private double ParseDouble(string text)
		{
			double result;
			double.TryParse(text, out result);
			return result;
		}

		/// <summary>
		/// Recomputes every dependent control's Enabled state from the options that govern it; any
		/// exception is swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateControlStates()
		{
			try
			{
				chkAutoCorrectHeightInTextWrappedCells.Enabled = rdoPreserveCellHeight.Checked;
				// Disabling the box also clears it, so an unchecked "preserve height" forces this
				// option off, and enabling it again later does not restore the earlier tick.
				chkAutoCorrectHeightInTextWrappedCells.Checked = (chkAutoCorrectHeightInTextWrappedCells.Enabled && chkAutoCorrectHeightInTextWrappedCells.Checked);
				lblCellHeightMultiplier.Enabled = rdoAutoFitCellHeight.Checked;
				txtCellHeightMultiplier.Enabled = rdoAutoFitCellHeight.Checked;
				lblCellHeightMultiplierSuffix.Enabled = rdoAutoFitCellHeight.Checked;
				lblCellWidthMultiplier.Enabled = rdoAutoFitCellWidth.Checked;
				txtCellWidthMultiplier.Enabled = rdoAutoFitCellWidth.Checked;
				lblCellWidthMultiplierSuffix.Enabled = rdoAutoFitCellWidth.Checked;
				txtColumnsPerTable.Enabled = chkMultipleTables.Checked;
				txtRowsPerColumn.Enabled = chkMultipleTables.Checked;
				txtMaxTableHeight.Enabled = chkMultipleTables.Checked;
				cboMaxTableHeightUnits.Enabled = chkMultipleTables.Checked;
				// The values font button depends only on its override box, with no radio group
				// above it.
				btnValuesTextFont.Enabled = chkValuesTextFontOverride.Checked;
				// Gridline and outline boxes need DrawAllGrid; each style combo box needs both
				// DrawAllGrid and its own box checked.
				chkGridlines.Enabled = chkDrawAllGrid.Checked;
				chkOutline.Enabled = chkDrawAllGrid.Checked;
				cboGridlinesStyle.Enabled = (chkDrawAllGrid.Checked && chkGridlines.Checked);
				cboOutlineStyle.Enabled = (chkDrawAllGrid.Checked && chkOutline.Checked);
				chkUseGridLinesInTitleAndHeaders.Enabled = (chkDrawAllGrid.Checked && chkGridlines.Checked);
				// Cleared whenever disabled, so gridlines in titles and headers cannot stay on
				// once gridlines or DrawAllGrid are turned off.
				chkUseGridLinesInTitleAndHeaders.Checked = (chkUseGridLinesInTitleAndHeaders.Checked && chkUseGridLinesInTitleAndHeaders.Enabled);
				cboCellBorderLinesStyle.Enabled = chkDrawCellBorders.Checked;
				txtTitleRowNumbers.Enabled = rdoSpreadsheetRowsForTitleText.Checked;
				lblTitleRowNumbers.Enabled = rdoSpreadsheetRowsForTitleText.Checked;
				chkTitleRowsTextFontOverride.Enabled = rdoSpreadsheetRowsForTitleText.Checked;
				// The title rows font button needs both the spreadsheet-rows radio and its
				// override box; the custom title font button below follows its radio alone.
				btnTitleRowsTextFont.Enabled = (rdoSpreadsheetRowsForTitleText.Checked && chkTitleRowsTextFontOverride.Checked);
				txtTitleText.Enabled = rdoCustomTitleText.Checked;
				lblTitleText.Enabled = rdoCustomTitleText.Checked;
				btnTitleCustomTextFont.Enabled = rdoCustomTitleText.Checked;
				txtHeaderRowNumbers.Enabled = rdoSpreadsheetRowsForColumnHeaderText.Checked;
				lblHeaderRowNumbers.Enabled = rdoSpreadsheetRowsForColumnHeaderText.Checked;
				chkHeaderTextFontOverride.Enabled = rdoSpreadsheetRowsForColumnHeaderText.Checked;
				btnHeaderTextFont.Enabled = (rdoSpreadsheetRowsForColumnHeaderText.Checked && chkHeaderTextFontOverride.Checked);
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void frmGraphicsOptions_Load(object sender, EventArgs e)
		{
			Document document = Common.GetActiveDocument(true);
			foreach (RevitLineStyle item in RevitLineStyle.GetLineStyles(document))
			{
				cboGridlinesStyle.Items.Add(item.Name);
				cboOutlineStyle.Items.Add(item.Name);
				cboCellBorderLinesStyle.Items.Add(item.Name);
			}
			// Only the cell border list gets ScheduleXL.InvisibleLineStyle appended after the
			// document's line styles.
			cboCellBorderLinesStyle.Items.Add(ScheduleXL.InvisibleLineStyle);
			// The text is set directly, so "<BYCATEGORY>" shows even though it is not one of the
			// added items.
			cboOutlineStyle.Text = "<BYCATEGORY>";
			cboGridlinesStyle.Text = "<BYCATEGORY>";
			// The fetched types are kept in the textNoteTypes field; only their names, sorted
			// alphabetically, become menu items, and equal names appear as separate items.
			textNoteTypes = RevitTextNote.GetTextNoteTypes(document);
			foreach (string item2 in from n in textNoteTypes.Select((RevitTextNoteType t) => t.Name)
				orderby n
				select n)
			{
				mnuTextTypes.DropDownItems.Add(item2).Click += mnuTextType_Click;
			}
			// Runs after both lists are filled.
			RefreshControls();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mnuTextType_Click(object sender, EventArgs e)
		{
			try
			{
				// Climbs from the clicked submenu item to its parent item and then to that item's
				// owning strip, whose Tag holds the button stored by btnFont_Click.
				ToolStripItem toolStripItem = (ToolStripItem)sender;
				Button button = toolStripItem.OwnerItem.Owner.Tag as Button;
				// Choosing a text type stores its name and resets the font to "<BYCATEGORY>", 12
				// pt, no bold, italic or underline, and black (0, 0, 0).
				SetButtonFont(button, toolStripItem.Text, "<BYCATEGORY>", 12f, blnBold: false, blnItalic: false, blnUnderline: false, intR: 0, intG: 0, intB: 0);
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error in frmGraphicsOptions.cs::mnuTextType_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnResetDefaults_Click(object sender, EventArgs e)
		{
			try
			{
				// Only a Yes answer resets.
				if (new TaskDialog("Schedule-XL - Default Graphics Options")
				{
					MainInstruction = "Reset defaults?",
					CommonButtons = (TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No)
				}.Show() == TaskDialogResult.Yes)
				{
					// A fresh GraphicsOptions replaces the current one and ShowOptions pushes it
					// into the controls; nothing is stored until SaveOptions runs.
					graphicsOptions = new GraphicsOptions();
					ShowOptions();
				}
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error in frmGraphicsOptions.cs::btnResetDefaults_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnFont_Click(object sender, EventArgs e)
		{
			// The clicked button is remembered in the menu's Tag so the menu handlers know which
			// button to update; the menu opens at the cursor.
			cmsFont.Tag = sender;
			cmsFont.Show(Control.MousePosition);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mnuFont_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog opens on the button's current font and text color.
				Button button = ((ToolStripMenuItem)sender).Owner.Tag as Button;
				FontDialog fontDialog = new FontDialog();
				fontDialog.Font = button.Font;
				fontDialog.Color = button.ForeColor;
				fontDialog.ShowColor = true;
				fontDialog.ShowHelp = false;
				fontDialog.ShowApply = false;
				if (fontDialog.ShowDialog() == DialogResult.OK)
				{
					// An empty type name records a custom font rather than a text type; size is
					// taken in points and color as separate R, G, B bytes.
					SetButtonFont(button, string.Empty, fontDialog.Font.Name, fontDialog.Font.SizeInPoints, fontDialog.Font.Bold, fontDialog.Font.Italic, fontDialog.Font.Underline, fontDialog.Color.R, fontDialog.Color.G, fontDialog.Color.B);
				}
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error in frmGraphicsOptions.cs::mnuFont_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnReloadMenus_Click(object sender, EventArgs e)
		{
			try
			{
				if (new TaskDialog("Schedule-XL - Update Line Style and Text Type Drop-down Menus")
				{
					MainInstruction = "Reload Line Style and Text Type menus?",
					CommonButtons = (TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No)
				}.Show() == TaskDialogResult.Yes)
				{
					// Reloads only after Yes, rebuilding the line style and text type menus from
					// the document.
					RefreshControls();
				}
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error in frmGraphicsOptions.cs::btnReloadMenus_Click", this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Child components are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
