/*
 * Event handlers for the model comparison form. They size and color grid rows, queue commands,
 * refresh or cancel comparisons, move comparison state in and out of a compressed package, and
 * open licensing and support. Selection changes and snapshots do not act right away; they queue a
 * command through SetPendingCommand. Export writes a settings copy, the serialized MatchTags, the
 * workbook and a five-line check file into a temporary folder, then compresses them into one file.
 * Import reverses this and restores _activeMode, _partSelection, _levelSelection, cmbFiles.Tag,
 * MatchTags and the workbook before rebuilding _modelTree. Both directions read _isBinarySerial to
 * pick the MatchTags format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.Util.ScheduledTaskTools;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Infragistics.Win.UltraWinGrid;
using System.IO;
using TELBEZO.Util.CompressionTools;
using System.Xml.Serialization;
using TELBEZO.Revit.DashboardDAL;
using Autodesk.Revit.UI;
using TELBEZO.Revit.DashboardDALFile;
using Infragistics.Win.UltraWinTree;
using TELBEZO.RET.ModelCompare.Properties;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Products.Data;
using TELBEZO.Licensing.Client;
using Brush = System.Drawing.Brush;
using TELBEZO.Util.EmailTools;
using Workbook = SpreadsheetGear.IWorkbook;

using TELBEZO.Util.LoggingTools;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.ModelCompare
{
  internal partial class MainForm : System.Windows.Forms.Form
  {
    
    #region Events

    /// <summary>
    /// Makes chxHighlightPreviewSelectedElements follow the state of showCheckComparisons. Any
    /// exception is ignored.
    /// </summary>
    private void CheckboxAllowDisplaySideBySideValueChanged(object sender, EventArgs e)
    {
      try
      {
        chxHighlightPreviewSelectedElements.Checked = showCheckComparisons.Checked;
      }
      catch
      {
      }
    }

    private void ButtonRefreshClick(object sender, EventArgs e)
    {
      try
      {
        RefreshComparison(true);
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorDuringRefresh, this);
      }
    }

    private void ButtonCancelClick(object sender, EventArgs e)
    {
      try
      {
        // This only raises a shared flag. Stopping the comparison depends on code that reads
        // ModelCompare.CancelRequested.
        ModelCompare.CancelRequested = true;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Scales every band-0 column by the same integer percentage so the visible columns fill the
    /// grid width minus 35 pixels. For example, visible widths 200 and 299 give a total of 201 +
    /// 300 = 501. A 535-pixel grid gives a client width of 500, so the percent is 50000 / 501 = 99
    /// and the widths become 198 and 296.
    /// </summary>
    private void ColumnWidthResizing(object sender, EventArgs e)
    {
      try
      {
        UltraGrid grid = SelectedGrid();
        if (null != grid)
        {
          int gridWidth = 0;
          foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
          {
            if (!column.Hidden)
            {
              // Each visible column adds one extra pixel to the total. Hidden columns are left out
              // of the sum, but the second loop still rescales them.
              gridWidth += column.Width + 1;
            }
          }
          int clientWidth = grid.Width - 35;
          if (gridWidth > 0)
          {
            // Integer division truncates the percent, so 99.8 becomes 99. The check above prevents
            // division by zero when no column is visible.
            int percent = (100 * clientWidth) / gridWidth;
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
              try
              {
                // Each column is set in its own try block, so a column that rejects its new width
                // does not stop the others.
                column.Width = (column.Width * percent) / 100;
              }
              catch { }
            }
          }
        }
      }
      catch
      {
      }
    }

    private void ChangeSelectedUIElement(object sender, AfterSelectChangeEventArgs e)
    {
      try
      {
        // A command is queued only when one of these three options is on. Otherwise selection
        // changes in the grid cause no Revit-side update.
        if ((ckReverseRightClickSelection.Checked) ||
           (ckReverseLeftClickSelection.Checked) ||
           (chxHighlightPreviewSelectedElements.Checked))
         {
            SetPendingCommand(AddInRevitCommand.UpdateSelection);
         }
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorChangeSelectedElement, this);
      }
    }
    
    private void InitializeGridRowEvent(object sender, InitializeRowEventArgs e)
    {
      try
      {
        // Colors a row when the grid initializes it, based on the text of its comparison cells.
        // Any failure, such as a missing cell key or a band index beyond _levelColors, is
        // swallowed and the row keeps its default look.
        UltraGridRow row = e.Row;

        // The foreground coloring covers three cells. The "Comparision" and "QuantityComparison"
        // cells are checked against the match and mismatch symbols. The "LengthComparison" cell is
        // checked against the new, missing and unable-to-match texts. Text matching none of these
        // keeps its default color.
        if (UserSettings.Default.ColoredComparisonSymbolsAndTextOnInterface)
        {
          if (string.Equals(row.Cells["Comparision"].Text, ModelCompare.MATCH_SYMBOL))
          {
            row.Cells["Comparision"].Appearance.ForeColor = ModelCompare.MATCH_FORE_COLOR;
          }
          else if (string.Equals(row.Cells["Comparision"].Text, ModelCompare.MISMATCH_SYMBOL))
          {
            row.Cells["Comparision"].Appearance.ForeColor = ModelCompare.MISMATCH_FORE_COLOR;
          }

          if (string.Equals(row.Cells["QuantityComparison"].Text, ModelCompare.MATCH_SYMBOL))
          {
            row.Cells["QuantityComparison"].Appearance.ForeColor = ModelCompare.MATCH_FORE_COLOR;
          }
          else if (string.Equals(row.Cells["QuantityComparison"].Text, ModelCompare.MISMATCH_SYMBOL))
          {
            row.Cells["QuantityComparison"].Appearance.ForeColor = ModelCompare.MISMATCH_FORE_COLOR;
          }

          if (string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.NEW_ELEMENT_IN_MODEL))
          {
            row.Cells["LengthComparison"].Appearance.ForeColor = ModelCompare.NEW_ELEMENT_IN_MODEL_FORE_COLOR;
          }
          else if (string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.OLD_ELEMENT_MISSING_IN_MODEL))
          {
            row.Cells["LengthComparison"].Appearance.ForeColor = ModelCompare.OLD_ELEMENT_MISSING_IN_MODEL_FORE_COLOR;
          }
          else if (string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.UNABLE_TO_MATCH_LENGTHS) ||
                   string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.UNABLE_TO_MATCH_AREAS) ||
                   string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.UNABLE_TO_MATCH_VOLUMES))
          {
            row.Cells["LengthComparison"].Appearance.ForeColor = ModelCompare.ELEMENT_COUNT_MISMATCH_FORE_COLOR;
          }
        }

        // Level coloring takes precedence, so comparison-based background coloring applies only
        // when level coloring is off.
        if (UserSettings.Default.ColoredNodeBackgroundBasedOnLevel)
        {
          if (MainTabControl.SelectedTab.Equals(ElementCountComparisonTab))
          {
            // The color is picked by band depth. On the element count tab, band 0 uses
            // _levelColors[0]; on the quantity tab the index is offset by two, so band 0 uses
            // _levelColors[2]. Other tabs get no level color.
            row.CellAppearance.BackColor = _levelColors[row.Band.Index];
          }
          else if (MainTabControl.SelectedTab.Equals(QuantityComparisonTab))
          {
            row.CellAppearance.BackColor = _levelColors[row.Band.Index + 2];
          }
        }
        else if (UserSettings.Default.ColoredNodeBackgroundBasedOnComparison)
        {
          if (string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.NEW_ELEMENT_IN_MODEL))
          {
            row.Appearance.BackColor = ModelCompare.NEW_ELEMENT_IN_MODEL_BACK_COLOR;
          }
          else if (string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.OLD_ELEMENT_MISSING_IN_MODEL))
          {
            row.Appearance.BackColor = ModelCompare.OLD_ELEMENT_MISSING_IN_MODEL_BACK_COLOR;
          }
          else if (string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.UNABLE_TO_MATCH_LENGTHS) ||
                   string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.UNABLE_TO_MATCH_AREAS) ||
                   string.Equals(row.Cells["LengthComparison"].Text, ModelCompare.UNABLE_TO_MATCH_VOLUMES))
          {
            row.Appearance.BackColor = ModelCompare.ELEMENT_COUNT_MISMATCH_BACK_COLOR;
          }
          else
          {
            // Any row whose length text is not one of the three special cases is treated as a
            // match and gets MATCH_BACK_COLOR.
            row.Appearance.BackColor = ModelCompare.MATCH_BACK_COLOR;
          }
        }
      }
      catch
      {
      }
    }
    
    private void SnapshotButtonClicked(object sender, EventArgs e)
    {
      try
      {
        // Queues a snapshot request instead of taking it here.
        SetPendingCommand(AddInRevitCommand.TakeSnapshot);
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorSnapshotButtonClicked, this);
      }
    }

    private void ButtonUIBottomClick(object sender, EventArgs e)
    {
      try
      {
        // The same button does two things. On the element count tab it refreshes the comparison
        // with false; on any other tab it shows or hides the bottom UI. The import handler also
        // calls this method with null arguments.
        if (MainTabControl.SelectedTab.Equals(tabElementCountCompare))
        {
          RefreshComparison(false);
        }
        else
        {
          HideShowBottomUI();
        }
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorChangeUIPosition, this);
      }
    }

    private void btnUIBottom_Click(object sender, EventArgs e)
    {
      try
      {
        // Toggles the bottom pane and saves the new visibility to user settings.
        panBottom.Visible = !(panBottom.Visible);
        UserSettings.Default.ShowBottomPane = panBottom.Visible;
      }
      catch { }
    }
    
    private void btnImportTELBEZO_Click(object sender, EventArgs e)
    {
      try
      {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = Strings.TELBEZOFilesFilter;
        dialog.Title = Strings.SelectTELBEZOFile;
        dialog.Multiselect = false;
        dialog.CheckFileExists = true;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          //Status Update.
          UpdateStatusBar(100, Strings.ImportingSnapshot, false);

          //Uncompress Files To A Single Temp Folder.
          string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
          // Each import unpacks into a new GUID-named folder under the temp path, so earlier
          // imports cannot collide with it.
          Directory.CreateDirectory(tempFolder);
          CompressionFunctions functions = new CompressionFunctions(Common.GetCommonAssemblyData());
          functions.UncompressAllFiles(dialog.FileName, tempFolder, Common.GetCommonIV());

          //Extra File Validation.
          string chckFileName = Path.Combine(tempFolder, ModelCompare.CHECK_FILE_NAME);
          // Without the check file nothing is restored and no message is shown. The temp folder is
          // still deleted.
          if (File.Exists(chckFileName))
          {
            string[] lines = File.ReadAllLines(chckFileName);
            // A package is accepted when its stored version is less than or equal to
            // COMPARISON_VERSION. Newer packages are rejected with a dialog.
            if (Convert.ToDecimal(lines[0]) <= COMPARISON_VERSION)
            {
              // These four lines must be read in the order the export handler writes them.
              _activeMode = lines[1];
              _partSelection = lines[2];
              _levelSelection = lines[3];
              cmbFiles.Tag = lines[4];

              //Move Settings File.
              string settings = Path.Combine(tempFolder, ModelCompare.USER_SETTINGS_FILE_NAME);
              if (File.Exists(settings))
              {
                // Overwrites the user settings file in the product config folder with the packaged
                // copy.
                File.Copy(settings, Path.Combine(Common.GetProductConfigFolder(), ModelCompare.USER_SETTINGS_FILE_NAME), true);
              }

              //MatchTags.
              string matchFile = Path.Combine(tempFolder, ModelCompare.MATCH_TAGS_FILE_NAME);
              if (File.Exists(matchFile))
              {
                // The format must match the one used at export. When _isBinarySerial is true, the
                // XmlSerializer reads it; otherwise ComparisonResult.Load does.
                if (_isBinarySerial)
                {
                  XmlSerializer xmlsz = new XmlSerializer(typeof(ComparisonResult));
                  StreamReader sr = new StreamReader(matchFile);
                  MatchTags = (ComparisonResult)xmlsz.Deserialize(sr);
                  sr.Close();
                }
                else
                {
                  MatchTags = ComparisonResult.Load(matchFile);
                }
              }

              //Load Spreadsheet.
              string sheetFile = Path.Combine(tempFolder, ModelCompare.MATCH_SHEET_FILE_NAME);
              if (File.Exists(sheetFile))
              {
                // The workbook set is locked while the current workbooks are closed and the
                // packaged one is opened. The finally block releases the lock even if opening
                // fails.
                cmbFiles.GetLock();
                try
                {
                  cmbFiles.ActiveWorkbookSet.Workbooks.Close();
                  cmbFiles.ActiveWorkbookSet.Workbooks.Open(sheetFile);
                }
                finally
                {
                  cmbFiles.ReleaseLock();
                }
              }

              //Create Comparison Model Tree.
              ModelCompare comp = new ModelCompare();
              // The tree is rebuilt from MatchTags. If the package had no match file, MatchTags
              // keeps its previous value.
              _modelTree = comp.createCompModelTree(MatchTags.ElementComparisonNodes);
              // Refreshes or toggles the bottom UI, depending on the selected tab.
              ButtonUIBottomClick(null, null);
            }
            else
            {
              new TaskDialog(Strings.ErrorVersionMismatchOnImport) { MainInstruction = Messages.Error_VersionMismatchOnImport}.Show();
            }
          }
          
          //Delete theTemp Folder.
          Directory.Delete(tempFolder, true);

          //Status Update.
          UpdateStatusBar(100, Strings.Ready, false);
        }
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorImportTELBEZOButtonHandler, this);
      }
    }

    private void btnExportTELBEZO_Click(object sender, EventArgs e)
    {
      try
      {
        SaveFileDialog dialog = new SaveFileDialog();
        dialog.Filter = Strings.TELBEZOFilesFilter;
        dialog.Title = Strings.SelectTELBEZOFile;
        dialog.OverwritePrompt = true;
        dialog.AddExtension = true;
        // The default name is the output prefix followed by a four-digit year, two-digit month and
        // two-digit day, joined by " - " and ending in " .ctcc".
        dialog.FileName = Strings.RevitDataComparisonOutput + DateTime.Now.Year.ToString("0000") + " - " + DateTime.Now.Month.ToString("00") + " - " + DateTime.Now.Day.ToString("00") + " .ctcc";
        
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          //Status Update.
          UpdateStatusBar(100, Strings.ExportingSnapshot, false);

          List<string> files = new List<string>();
          string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
          Directory.CreateDirectory(tempFolder);

          string settingsFile = Path.Combine(Common.GetProductConfigFolder(), ModelCompare.USER_SETTINGS_FILE_NAME);
          if (File.Exists(settingsFile))
          {
            File.Copy(settingsFile, Path.Combine(tempFolder, ModelCompare.USER_SETTINGS_FILE_NAME));
            // The path added to the list is the config-folder settings file, not the copy made in
            // the temp folder.
            files.Add(settingsFile);
          }

          //Temporary Match File.
          string tempMatchFile = Path.Combine(tempFolder, ModelCompare.MATCH_TAGS_FILE_NAME);

          // Uses the same _isBinarySerial switch that import uses to read MatchTags back.
          if (_isBinarySerial)
          {
            XmlSerializer xmlsz = new XmlSerializer(typeof(ComparisonResult));
            StreamWriter sw = new StreamWriter(tempMatchFile);
            xmlsz.Serialize(sw, MatchTags);
            sw.Close();
          }
          else
          {
            MatchTags.Save(tempMatchFile);
          }
          files.Add(tempMatchFile);

          //Temporary Spreadsheet File.
          string filePath = Path.Combine(tempFolder, ModelCompare.MATCH_SHEET_FILE_NAME);
          SaveWorkbook(filePath);
          files.Add(filePath);

          //Other.
          string dataToWriteFile = Path.Combine(tempFolder, ModelCompare.CHECK_FILE_NAME);
          // Writes the version, mode, part selection, level selection and cmbFiles.Tag, which is
          // replaced by an empty string when null. Import reads them back by these same positions.
          string[] lines = new string[5] { COMPARISON_VERSION.ToString(), _activeMode, _partSelection, _levelSelection, ((cmbFiles.Tag ?? string.Empty)).ToString() };
          File.WriteAllLines(dataToWriteFile, lines);
          files.Add(dataToWriteFile);

          CompressionFunctions functions = new CompressionFunctions(Common.GetCommonAssemblyData());
          // Compresses every listed file into the chosen file using the shared assembly data and
          // IV, which import also uses to uncompress.
          functions.CompressFiles(dialog.FileName, true, files, Common.GetCommonIV());
          // Removes the temp folder and its copies once the package is written.
          Directory.Delete(tempFolder, true);

          //Status Update.
          UpdateStatusBar(100, Strings.Ready, false);
        }
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorExportTELBEZOButtonHandler, this);
      }
    }

    private void btnManageLicensing_Click(object sender, EventArgs e)
    {
      try
      {
        // Licensing changes are handed to _licMenu. Any failure is reported through
        // HandleAppError.
        _licMenu.ChangeLicensing();
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorManageLicensing, this);
      }
    }
    
    private void ShowFeedbackForm(object sender, EventArgs e)
    {
      // Opens the support form in bug-report mode. Unlike most handlers here, this one has no try
      // block.
      Common.ShowSupportForm(TELBEZOSupportType.REPORT_BUG, this);
    }

    private void ShowService(object sender, EventArgs e)
    {
      // Opens the same support form in customer-support mode.
      Common.ShowSupportForm(TELBEZOSupportType.CUSTOMER_SUPPORT, this);
    }

    private void OnReportAnErrorClick(object sender, EventArgs e)
    {
      try
      {
        // ReportAnError runs inside a try block, and its failures are reported with
        // Strings.ErrorDuringReport.
        ReportAnError();
      }
      catch (Exception error)
      {
        Common.HandleAppError(error, Strings.ErrorDuringReport, this);
      }
    }
    #endregion
  }
}
