/*
 * Colours the cells of a description key set report grid by checking each row against name lists
 * from DrawingDetails and, when a comparison table is given, against the row in that table with
 * the same key. Red marks a value that fails a list or numeric check, green marks a value that
 * passes but differs as text from the comparison row, and blue marks the key column when there is
 * no comparison table. LoadReport checks the width of the workbook at FilePath, then builds either
 * a difference report or a plain report, depending on Common.CurrentUserCommand. Import and Exit
 * record their command in Common.CurrentUserCommand before closing the form. The remaining
 * handlers clear row selection across the report grids or open help, About, Options, support and
 * video pages, and most show errors through Common.ShowErrorDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using TELBEZO.CIM.SurveyTemplateManager.Forms;
using TELBEZO.Client.Shared.Data;
using TELBEZO.Licensing.Client2.Data;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Licensing.Client2.Utils;
using Infragistics.Win.UltraWinGrid;
using SpreadsheetGear;
namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class DescriptionKeySetReportForm : Form
    {
        #region Internal Methods

        /// <summary>
        /// Walks every row of xlsGrid and sets cell fore colours. It never resets a colour, so a
        /// cell keeps its earlier colour unless a rule here sets a new one. Columns are read by
        /// fixed index 0 to 20, so each grid row and each csv_grid row must have at least 21 cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ColorizeReportRows(UltraGrid xlsGrid, DataTable csv_grid = null)
        {
            // The four lists are fetched once, before the loop, and reused for every row. Column 1
            // is checked against GetPointStyleNames, column 2 against GetFilteredBlockNames,
            // column 3 against GetPointLabelStyleNames and column 5 against GetLayerNames.
            var csvCodeRangeList = DrawingDetails.GetPointStyleNames();
            List<string> csvSubRangeList = DrawingDetails.GetFilteredBlockNames();
            var csvLayerList = DrawingDetails.GetPointLabelStyleNames();
            var csvDescriptionList = DrawingDetails.GetLayerNames();
            foreach (var row in xlsGrid.Rows)
            {
                DataRow csvRow = null;
                if (csv_grid != null)
                {
                    // Finds the comparison row whose first column, as text, exactly equals this
                    // row's key cell, with case counting. If keys repeat, the first match wins.
                    // With no match, csvRow stays null and no cell of this row can turn green.
                    csvRow =
                        csv_grid.Rows.Cast<DataRow>().Where(x => x[0].ToString().Equals(row.Cells[0].Text)).FirstOrDefault();
                }
                // Columns 1 to 3 skip all checks when they hold "Unclassified" in any letter case,
                // so such a cell is not coloured here. Column 1's list lookup is case-sensitive.
                if (!row.Cells[1].Text.Equals("Unclassified", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!csvCodeRangeList.Contains(row.Cells[1].Text))
                    {
                        row.Cells[1].Appearance.ForeColor = Color.Red;
                    }
                    else if (csvRow != null && (!csvRow[1].ToString().Equals(row.Cells[1].Text)))
                    {
                        row.Cells[1].Appearance.ForeColor = Color.Green;
                    }
                }
                if (!row.Cells[2].Text.Equals("Unclassified", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Unlike columns 1 and 3, the block-name lookup ignores case, so "Tree" passes
                    // against a list holding "TREE".
                    if (!csvSubRangeList.Contains(row.Cells[2].Text, StringComparer.InvariantCultureIgnoreCase))
                    {
                        row.Cells[2].Appearance.ForeColor = Color.Red;
                    }
                    else if (csvRow != null && !csvRow[2].ToString().Equals(row.Cells[2].Text))
                    {
                        row.Cells[2].Appearance.ForeColor = Color.Green;
                    }
                }
                if (!row.Cells[3].Text.Equals("Unclassified", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!csvLayerList.Contains(row.Cells[3].Text))
                    {
                        row.Cells[3].Appearance.ForeColor = Color.Red;
                    }
                    else if (csvRow != null && !csvRow[3].ToString().Equals(row.Cells[3].Text))
                    {
                        row.Cells[3].Appearance.ForeColor = Color.Green;
                    }
                }
                // Columns 4, 6, 12, 16 and 20 only get the difference check, so they can turn
                // green but never red.
                if (csvRow != null && !csvRow[4].ToString().Equals(row.Cells[4].Text))
                {
                    row.Cells[4].Appearance.ForeColor = Color.Green;
                }
                // Column 5 has no "Unclassified" exemption: any value missing from the layer list
                // turns red, "Unclassified" included, unless the list holds it.
                if (!csvDescriptionList.Contains(row.Cells[5].Text))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Red;
                }
                else if (csvRow != null && !csvRow[5].ToString().Equals(row.Cells[5].Text))
                {
                    row.Cells[5].Appearance.ForeColor = Color.Green;
                }
                if (csvRow != null && !csvRow[6].ToString().Equals(row.Cells[6].Text))
                {
                    row.Cells[6].Appearance.ForeColor = Color.Green;
                }
                if (csvRow != null && !csvRow[7].ToString().Equals(row.Cells[7].Text))
                {
                    row.Cells[7].Appearance.ForeColor = Color.Green;
                }
                // Columns 8 to 11, 13, 15, 17 and 19 accept only ByBlock or Unclassified.
                // ApplyCellColor also writes "Unclassified" into empty cells of the grid itself,
                // not just for colouring.
                ApplyCellColor(row.Cells[8].Text, row, 8, csvRow);
                ApplyCellColor(row.Cells[9].Text, row, 9, csvRow);
                ApplyCellColor(row.Cells[10].Text, row, 10, csvRow);
                ApplyCellColor(row.Cells[11].Text, row, 11, csvRow);
                if (csvRow != null && !csvRow[12].ToString().Equals(row.Cells[12].Text))
                {
                    row.Cells[12].Appearance.ForeColor = Color.Green;
                }
                ApplyCellColor(row.Cells[13].Text, row, 13, csvRow);
                ApplyCellColor(row.Cells[15].Text, row, 15, csvRow);
                ApplyCellColor(row.Cells[17].Text, row, 17, csvRow);
                ApplyCellColor(row.Cells[19].Text, row, 19, csvRow);
                // Column 7 must parse as a number in the current culture, or it turns red, which
                // overrides any green set above. Example: "2.5" with column 8 passing
                // Utils.IsExpectedValue and columns 10 and 11 not passing turns columns 7, 8, 10
                // and 11 red. These cells are read after the ApplyCellColor calls, which may have
                // written "Unclassified" into empty ones.
                if (double.TryParse(row.Cells[7].Text, out double scaleFactor))
                {
                    bool isDimensior = Utils.IsExpectedValue(row.Cells[8].Text);
                    bool isDiagonalDimension = Utils.IsExpectedValue(row.Cells[10].Text);
                    bool isDimensionOff = Utils.IsExpectedValue(row.Cells[11].Text);
                    if (scaleFactor != 1 && isDimensior && !isDiagonalDimension && !isDimensionOff)
                    {
                        row.Cells[7].Appearance.ForeColor = Color.Red;
                        row.Cells[8].Appearance.ForeColor = Color.Red;
                        row.Cells[10].Appearance.ForeColor = Color.Red;
                        row.Cells[11].Appearance.ForeColor = Color.Red;
                    }
                }
                else
                {
                    row.Cells[7].Appearance.ForeColor = Color.Red;
                }
                // Column 14 must parse as a number: a non-numeric or empty value turns red, and
                // only a numeric value can turn green by differing from the comparison row.
                if (!double.TryParse(row.Cells[14].Text, out double textHeight))
                {
                    row.Cells[14].Appearance.ForeColor = Color.Red;
                }
                else if (csvRow != null && !csvRow[14].ToString().Equals(row.Cells[14].Text))
                {
                    row.Cells[14].Appearance.ForeColor = Color.Green;
                }
                if (csvRow != null && !csvRow[16].ToString().Equals(row.Cells[16].Text))
                {
                    row.Cells[16].Appearance.ForeColor = Color.Green;
                }
                // Column 18 follows the same numeric rule as column 14.
                if (!double.TryParse(row.Cells[18].Text, out double textScaling))
                {
                    row.Cells[18].Appearance.ForeColor = Color.Red;
                }
                else if (csvRow != null && !csvRow[18].ToString().Equals(row.Cells[18].Text))
                {
                    row.Cells[18].Appearance.ForeColor = Color.Green;
                }
                if (csvRow != null && !csvRow[20].ToString().Equals(row.Cells[20].Text))
                {
                    row.Cells[20].Appearance.ForeColor = Color.Green;
                }
                // Without a comparison table csvRow is null for every row, so no green is set
                // anywhere and the key column is marked blue instead.
                if (csv_grid == null)
                {
                    row.Cells[0].Appearance.ForeColor = Color.Blue;
                }
            }
        }

        /// <summary>
        /// Colours one cell that takes only "ByBlock" or "Unclassified". An empty value is written
        /// back to the cell as "Unclassified", and the check below uses that value, so an empty
        /// cell is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyCellColor(string cellValue, UltraGridRow row, int columnIndex, DataRow csvRow = null)
        {
            // Setting Value changes the grid's data, so the "Unclassified" text stays after
            // colouring. A null cellValue is treated the same as an empty one.
            if (string.IsNullOrEmpty(cellValue))
            {
                row.Cells[columnIndex].Value = "Unclassified";
                cellValue = "Unclassified";
            }
            // Both accepted words match in any letter case, so "byblock" is not red. The green
            // check then compares with case counting, so "byblock" in the grid against "ByBlock"
            // in the comparison row turns green.
            if (!cellValue.Equals("ByBlock", StringComparison.InvariantCultureIgnoreCase) && !cellValue.Equals("Unclassified", StringComparison.InvariantCultureIgnoreCase))
            {
                row.Cells[columnIndex].Appearance.ForeColor = Color.Red;
            }
            else if (csvRow != null && (!csvRow[columnIndex].ToString().Equals(row.Cells[columnIndex].Text)))
            {
                row.Cells[columnIndex].Appearance.ForeColor = Color.Green;
            }
        }
        #endregion Internal Methods

        /// <summary>
        /// Reads the workbook at FilePath only to check its width. If it has fewer columns than
        /// Common.SecondaryDescriptionKeys has entries, an error is shown and no report is built.
        /// The report builders receive FilePath, not the table read here. Any exception is shown
        /// through Common.ShowErrorDialog with this form as owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadReport(object sender, EventArgs e)
        {
            try
            {
                var spreadSheet = SpreadsheetFunctions.ReadDataTableFromWorkbook(FilePath);
                if (spreadSheet.Columns.Count < Common.SecondaryDescriptionKeys.Count)
                {
                    string messageText = string.Format("Worksheet {0} does not match with the master drawing", FilePath);
                    MessageBox.Show(messageText, "Master Drawing Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The modify command builds the difference report from three option flags and the
                // target name in Commands. Otherwise only the first option flag is passed.
                if (Common.CurrentUserCommand == UserCommand.ModifyDescriptionKeySet)
                {
                    Commands.PopulateDescKeySetDiffReport(Commands.IsDescKeySetFirstOptionChecked(),
                            Commands.IsDescKeySetSecondOptionChecked(),
                            Commands.IsDescKeySetThirdOptionChecked(),
                            this,
                            Commands.GetDescKeySetTargetName(), FilePath);
                }
                else
                {
                    // KeySetGrid is unbound before the plain report is filled. The difference path
                    // does not unbind it here.
                    KeySetGrid.DataSource = null;
                    Commands.PopulateDescKeySetReport(Commands.IsDescKeySetFirstOptionChecked(), this, FilePath);
                }
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Exception encountered while validating the Description Keyset", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnImportClick(object sender, EventArgs e)
        {
            try
            {
                // The command is stored before Close, so it is already set when the form closes.
                Common.CurrentUserCommand = UserCommand.ImportDescriptionKeySet;
                Close();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Exception encountered while importing current description keyset", this);
            }
        }

        /// <summary>
        /// Each ClearSelectionExcept handler clears selected rows in four of the five report grids
        /// and keeps the selection of the clicked grid. Any exception is ignored, so a failed clear
        /// does nothing visible.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectionExceptKeySetGrid(object sender, ClickCellEventArgs e)
        {
            try
            {
                MissingKeysGrid.Selected.Rows.Clear();
                ModifiedKeysGrid.Selected.Rows.Clear();
                DeletedKeysGrid.Selected.Rows.Clear();
                ExcludedKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectionExceptModifiedGrid(object sender, ClickCellEventArgs e)
        {
            try
            {
                MissingKeysGrid.Selected.Rows.Clear();
                KeySetGrid.Selected.Rows.Clear();
                DeletedKeysGrid.Selected.Rows.Clear();
                ExcludedKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This one keeps DeletedKeysGrid's selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectionExceptDuplicateGrid(object sender, ClickCellEventArgs e)
        {
            try
            {
                ExcludedKeysGrid.Selected.Rows.Clear();
                MissingKeysGrid.Selected.Rows.Clear();
                ModifiedKeysGrid.Selected.Rows.Clear();
                KeySetGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectionExceptMissingGrid(object sender, ClickCellEventArgs e)
        {
            try
            {
                KeySetGrid.Selected.Rows.Clear();
                ModifiedKeysGrid.Selected.Rows.Clear();
                DeletedKeysGrid.Selected.Rows.Clear();
                ExcludedKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnContentsClick(object sender, EventArgs e)
        {
            try
            {
                ExpandGroupsWithRows();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening help document", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpClick(object sender, EventArgs e)
        {
            try
            {
                OpenHelpDocumentation();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening help document", this);
            }
        }

        /// <summary>
        /// This one keeps ExcludedKeysGrid's selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearSelectionExceptExtraGrid(object sender, ClickCellEventArgs e)
        {
            try
            {
                KeySetGrid.Selected.Rows.Clear();
                MissingKeysGrid.Selected.Rows.Clear();
                ModifiedKeysGrid.Selected.Rows.Clear();
                DeletedKeysGrid.Selected.Rows.Clear();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenHelpDocumentation()
        {
            try
            {
                // The help data points at the folder holding the executing assembly and names the
                // tool by Common.ProductGuid. Failures are reported here rather than thrown.
                Client.Shared.Data.OpenHelpDocumentationData con = new Client.Shared.Data.OpenHelpDocumentationData
                {
                    ProductDataFolder = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().Location),
                    CurrentToolId = Common.ProductGuid
                };
                Client.Shared.Utils.HelpDocumentationUtils.OpenHelpDocumentation(con);
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening help documentation.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAboutDialog()
        {
            // Each URL comes from its own Common.GetProductDeploymentData call. The About form
            // receives them with the product details and the assembly folder, and opens modally
            // with this form as owner.
            string buyNowUrl = Common.GetProductDeploymentData().GetBuyNowUrl();
            string downloadUrl = Common.GetProductDeploymentData().GetLatestInstallerDownloadUrl();
            AboutFormData tipData = new AboutFormData(version: Common.GetProductFolderName(),
            productName: Common.GetProductDescription(),
            ProductId: Common.GetProductVersionString(),
            ProductRegistrationId: Common.GetProductBuild(),
            ExpirationDate: Common.GetProductLocale(),
            executingAssembly: Assembly.GetExecutingAssembly(),
            latestInstallerDownloadUrl: downloadUrl,
            productBuyNowUrl: buyNowUrl,
            whatsNewFile: "whatsnew.html",
            tipOfTheWeekFileSuffix: "tipOfTheWeek.rtf",
            productDataFolder: Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().Location));
            AboutForm dlg = new AboutForm(tipData);
            dlg.ShowDialog(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOptions()
        {
            try
            {
                // The options form opens modally, and no result is read back from it.
                OptionsForm form = new OptionsForm(true);
                form.ShowDialog(this);
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening options form.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnContactSupportClick()
    {
        // Both support actions go through Common.SendSupportRequest and differ only in the support
        // type: KnowledgeBase here, Ticket below.
        Common.SendSupportRequest(TELBEZOSupportType.KnowledgeBase, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnRequestSupportClick()
    {
        Common.SendSupportRequest(TELBEZOSupportType.Ticket, this);
    }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LaunchTutorialVideos()
        {
            var gotoVideosURL = AboutForm.GetVideosURL(Common.GetProductFolderName());
            // Shell execution lets the operating system open the URL with its default handler. If
            // that start throws, one retry runs without shell execution, and an exception from the
            // retry is not caught in this method.
            var startInfo = new System.Diagnostics.ProcessStartInfo(gotoVideosURL)
            {
                UseShellExecute = true
            };
            try
            {
                System.Diagnostics.Process.Start(startInfo);
            }
            catch
            {
                startInfo.UseShellExecute = false;
                System.Diagnostics.Process.Start(startInfo);
            }
        }

        /// <summary>
        /// The About button and the About menu item show the same dialog. Errors while building or
        /// showing it are reported, not thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAboutButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowAboutDialog();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening about form.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAboutMenuClick(object sender, EventArgs e)
        {
            try
            {
                ShowAboutDialog();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening about form.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExitClick(object sender, EventArgs e)
        {
            try
            {
                // Exit records ExitDescriptionKeySet before closing, in the same way as Import.
                Common.CurrentUserCommand = UserCommand.ExitDescriptionKeySet;
                Close();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while closing form", this);
            }
        }

        /// <summary>
        /// The Help button and the Help menu item both open the same help documentation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            try
            {
                OpenHelpDocumentation();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening help document", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpMenuClick(object sender, EventArgs e)
        {
            try
            {
                OpenHelpDocumentation();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening help document", this);
            }
        }

        /// <summary>
        /// The Options button and the Options menu item both open the same options form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOptionsButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening Options Form.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOptionsMenuClick(object sender, EventArgs e)
        {
            try
            {
                ShowOptions();
            }
            catch (Exception error)
            {
                Common.ShowErrorDialog(error, "Error occurred while opening Options Form.", this);
            }
        }
    }
}
