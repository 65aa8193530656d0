/*
 * Backs the storm-network grid of the pipe network edit window, which is a SpreadsheetGear
 * workbook view. It moves selected columns, brings parts picked in the drawing into the sheets,
 * writes the loaded parts to an Excel file and hands off to import. When the pressure tab is
 * active, it routes to the pressure-network view model instead. Grid work takes the workbook
 * view's lock first and releases it in a finally block, so every early return also frees it.
 * IsFormEnable acts as a re-entry guard for export and import, and
 * JCOHFOKAPFMOMKOBBGEPLCCPGNJEFFOMDOIN feeds the close check and is cleared after a successful
 * export and after every import.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.CIM.PipePlanner.Models;
using TELBEZO.CIM.PipePlanner.Views;
using TELBEZO.Analytics.Shared;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared.Events;
using Microsoft.Win32;
using Newtonsoft.Json;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using AcRx = Autodesk.AutoCAD.Runtime;

#nullable disable
namespace TELBEZO.CIM.PipePlanner.ViewModels;

internal partial class ViewModelPipesEdit : CivilMainViewModelBase
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MoveSelectedColumns(bool moveLeft = true)
    {
      try
      {
        // The lock is taken inside the try, so the finally releases it on every path, including
        // the return below for a missing or empty selection.
        this.GetWorkbookView().GetLock();
        if (this.GetWorkbookView().RangeSelection == null || this.GetWorkbookView().RangeSelection.ColumnCount <= 0)
          return;
        if (moveLeft)
        {
          // The property of the column just left of the selection is read before the loop writes
          // over that column's header, and it ends up in the slot the selection vacates. Example:
          // a selection in columns 3–4 takes j from column 2, moves headers 3 and 4 to columns 2
          // and 3, and writes j into column 4.
          PropertyItem j = this.GetColumnProperty(this.GetWorkbookView().RangeSelection.Column - 1);
          // The loop walks left to right, so each column's property is read before any write lands
          // on that column.
          for (int column = this.GetWorkbookView().RangeSelection.Column; column < this.GetWorkbookView().RangeSelection.Column + this.GetWorkbookView().RangeSelection.ColumnCount; ++column)
          {
            PropertyItem propertyItem = this.GetColumnProperty(column);
            this.GetWorkbookView().ActiveWorksheet.Cells[0, column - 1].Value = (object) propertyItem.DisplayName;
            Common.FormatHeaderCell(this.GetWorkbookView().ActiveWorksheet.Cells[0, column - 1]);
            ViewModelPipesEdit.ApplyColumnFormat(this.GetWorkbookView().ActiveWorksheet, column - 1, propertyItem);
          }
          this.GetWorkbookView().ActiveWorksheet.Cells[0, this.GetWorkbookView().RangeSelection.Column - 1 + this.GetWorkbookView().RangeSelection.ColumnCount].Value = (object) j.DisplayName;
          Common.FormatHeaderCell(this.GetWorkbookView().ActiveWorksheet.Cells[0, this.GetWorkbookView().RangeSelection.Column - 1 + this.GetWorkbookView().RangeSelection.ColumnCount]);
          ViewModelPipesEdit.ApplyColumnFormat(this.GetWorkbookView().ActiveWorksheet, this.GetWorkbookView().RangeSelection.Column - 1 + this.GetWorkbookView().RangeSelection.ColumnCount, j);
          // Reselects the same rows shifted one column left, so repeated moves keep acting on the
          // moved columns; in the example the selection becomes columns 2–3.
          this.GetWorkbookView().ActiveWorksheet.Cells.Range[this.GetWorkbookView().RangeSelection.Row, this.GetWorkbookView().RangeSelection.Column - 1, this.GetWorkbookView().RangeSelection.Row - 1 + this.GetWorkbookView().RangeSelection.RowCount, this.GetWorkbookView().RangeSelection.Column - 2 + this.GetWorkbookView().RangeSelection.ColumnCount].Select();
        }
        else
        {
          // Mirror of the left move: the property just right of the selection is captured first
          // and is written into the first selected column.
          PropertyItem propertyItem1 = this.GetColumnProperty(this.GetWorkbookView().RangeSelection.Column + this.GetWorkbookView().RangeSelection.ColumnCount);
          // The loop walks right to left, so the write into index + 1 only hits a column whose
          // property has already been read.
          for (int index = this.GetWorkbookView().RangeSelection.Column + this.GetWorkbookView().RangeSelection.ColumnCount - 1; index >= this.GetWorkbookView().RangeSelection.Column; --index)
          {
            PropertyItem propertyItem2 = this.GetColumnProperty(index);
            this.GetWorkbookView().ActiveWorksheet.Cells[0, index + 1].Value = (object) propertyItem2.DisplayName;
            Common.FormatHeaderCell(this.GetWorkbookView().ActiveWorksheet.Cells[0, index + 1]);
            ViewModelPipesEdit.ApplyColumnFormat(this.GetWorkbookView().ActiveWorksheet, index + 1, propertyItem2);
          }
          this.GetWorkbookView().ActiveWorksheet.Cells[0, this.GetWorkbookView().RangeSelection.Column].Value = (object) propertyItem1.DisplayName;
          Common.FormatHeaderCell(this.GetWorkbookView().ActiveWorksheet.Cells[0, this.GetWorkbookView().RangeSelection.Column]);
          ViewModelPipesEdit.ApplyColumnFormat(this.GetWorkbookView().ActiveWorksheet, this.GetWorkbookView().RangeSelection.Column, propertyItem1);
          // Shifts the selection one column right; columns 3–4 become 4–5.
          this.GetWorkbookView().ActiveWorksheet.Cells.Range[this.GetWorkbookView().RangeSelection.Row, this.GetWorkbookView().RangeSelection.Column + 1, this.GetWorkbookView().RangeSelection.Row - 1 + this.GetWorkbookView().RangeSelection.RowCount, this.GetWorkbookView().RangeSelection.Column + this.GetWorkbookView().RangeSelection.ColumnCount].Select();
        }
      }
      finally
      {
        this.GetWorkbookView().ReleaseLock();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CloseWindow(object parameter)
    {
      // Stays open when the user declines to discard the changes on the active network tab.
      if (!this.ConfirmClose(this.SelectedNetworkTabIndex))
        return;
      PipePlannerEditWindow.GetInstance().Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool ConfirmClose(PipeNetworkType networkType)
    {
      // Returns true without asking when the active tab's workbook view reports no changes. Storm
      // uses this grid with JCOHFOKAPFMOMKOBBGEPLCCPGNJEFFOMDOIN, and pressure uses the pressure
      // view model's grid with IsDataChanged. Any other network type skips both checks and returns
      // true. Otherwise the user's answer to the confirmation decides.
      return (networkType != PipeNetworkType.StormNetwork || !WorkbookViewExtensions.HasChanges(this.GetWorkbookView(), this.JCOHFOKAPFMOMKOBBGEPLCCPGNJEFFOMDOIN)) && (networkType != PipeNetworkType.PressureNetwork || !WorkbookViewExtensions.HasChanges(PressureNetworkEditUserControlViewModel.GetWorkbookView(), PressureNetworkEditUserControlViewModel.IsDataChanged)) || MessageHandler.Confirm(StringTable.Get(8836), MessageBoxIcon.Question);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddSelectedParts(object parameter)
    {
      // Commits the cell edit in progress so it is applied before LoadParts and RefreshSheets
      // change the sheets.
      WorkbookViewExtensions.CommitEdit(this.GetWorkbookView());
      this.AddPartsFromDrawing();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddPartsFromDrawing()
    {
      List<PipeNetworkPart> networkPipe = PipeNetworkUtility.SelectNetworkParts();
      // A null or empty pick skips all loading, but the window is still restored and activated at
      // the end.
      if (networkPipe != null && Enumerable.Count<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe) > 0)
      {
        List<PipeNetworkPart> a = new List<PipeNetworkPart>();
        // The active sheet decides what goes through LoadParts: only structures on the Structure
        // tab, only pipes on the Pipe tab, and every picked part on any other tab.
        if (this.SelectedTabIndex == WorkbookSheet.Structure)
          a.AddRange(Enumerable.Where<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, (Func<PipeNetworkPart, bool>) (kvs => kvs.IsStructure)));
        else if (this.SelectedTabIndex == WorkbookSheet.Pipe)
          a.AddRange(Enumerable.Where<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, (Func<PipeNetworkPart, bool>) (kvs => !kvs.IsStructure)));
        else
          a = networkPipe;
        this.LoadParts(a, true);
        List<PipeNetworkPart> list = new List<PipeNetworkPart>();
        // Parts of the other kind are added only when IsStructureToAdd or IsPipeToAdd accepts
        // them.
        if (this.SelectedTabIndex == WorkbookSheet.Pipe && Enumerable.Any<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, (Func<PipeNetworkPart, bool>) (kvs => kvs.IsStructure)))
          list.AddRange(Enumerable.Where<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, new Func<PipeNetworkPart, bool>(this.IsStructureToAdd)));
        if (this.SelectedTabIndex == WorkbookSheet.Structure && Enumerable.Any<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, (Func<PipeNetworkPart, bool>) (kvs => !kvs.IsStructure)))
          list.AddRange(Enumerable.Where<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, new Func<PipeNetworkPart, bool>(this.IsPipeToAdd)));
        if (list.Count > 0)
        {
          this.LoadAttributeValues(this.GetSheetProperties(), list);
          this.UpdatePartValues(list);
          // These parts bypass LoadParts. They are appended straight to the loaded list after
          // their attribute values and part values are filled in.
          this.GetLoadedParts().AddRange((IEnumerable<PipeNetworkPart>) list);
        }
        this.RefreshSheets();
        bool flag = false;
        // Marks every unselected network whose name matches, ignoring case, the non-empty Name of
        // any picked part.
        foreach (NetworkInfo pipeNetwork in PipeNetworks)
        {
          if (!pipeNetwork.IsSelected && Enumerable.Any<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) networkPipe, (Func<PipeNetworkPart, bool>) (kvs => Extensions.IsNotEmpty(kvs.Name) && Extensions.EqualsIgnoreCase(NetworkInfoExtensions.GetName(pipeNetwork), kvs.Name))))
          {
            pipeNetwork.IsSelected = true;
            flag = true;
          }
        }
        // Selection-change handling runs once, after all matches are marked, rather than once per
        // network.
        if (flag)
          this.OnNetworkSelectionChanged(null);
        this.UpdatePartCount();
      }
      PipePlannerEditWindow.GetInstance().WindowState = WindowState.Normal;
      // Setting Topmost on and then off brings the window in front of the drawing without leaving
      // it pinned above other windows.
      PipePlannerEditWindow.GetInstance().Topmost = true;
      PipePlannerEditWindow.GetInstance().Topmost = false;
      PipePlannerEditWindow.GetInstance().Activate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExportToExcel(object parameter)
    {
      // Does nothing while the form is disabled, such as during a running export or import.
      if (!this.IsFormEnable)
        return;
      if (this.SelectedNetworkTabIndex == PipeNetworkType.StormNetwork)
        this.ExportStormNetwork();
      else
        PressureNetworkEditUserControlViewModel.ExportToExcel();
      // A null property name raises change notification for all properties, so every binding
      // refreshes.
      this.RaisePropertyChanged((string) null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ExportStormNetwork()
    {
      // The form is disabled for the whole export, and the finally re-enables it even when
      // ApplyPendingEdits throws.
      this.IsFormEnable = false;
      try
      {
        this.ApplyPendingEdits();
        this.WriteExcelFile();
      }
      finally
      {
        this.IsFormEnable = true;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void WriteExcelFile()
    {
      try
      {
        this.GetWorkbookView().GetLock();
        this.GetWorkbookView().EndEdit();
        // Checks run in order, and the first failure shows its message and stops. The checks are
        // path validity, an existing target directory, at least one loaded part, and a path that
        // contains one of two string-table values.
        if (!Classes.Extensions.IsValidPath(this.ExcelExportFilePath))
        {
          MessageHandler.ShowMessage(StringTable.Get(9012), MessageBoxIcon.Asterisk);
          return;
        }
        if (!Directory.Exists(Path.GetDirectoryName(this.ExcelExportFilePath)))
        {
          MessageHandler.ShowMessage(StringTable.Get(9012), MessageBoxIcon.Asterisk);
          return;
        }
        if (Enumerable.Count<PipeNetworkPart>((IEnumerable<PipeNetworkPart>) this.GetLoadedParts()) <= 0)
        {
          MessageHandler.ShowMessage(StringTable.Get(10488), MessageBoxIcon.Asterisk);
          return;
        }
        if (!this.ExcelExportFilePath.ToLower().ToString().Contains(StringTable.Get(9054)) && !this.ExcelExportFilePath.ToLower().ToString().Contains(StringTable.Get(9068)))
        {
          MessageHandler.ShowMessage(StringTable.Get(10412), MessageBoxIcon.Asterisk);
          return;
        }
        // Option 1 writes into an existing workbook, so the file, the sheet names and the start
        // cells are validated first.
        if (this.SelectedSheetWritingOption == 1)
        {
          if (!File.Exists(this.ExcelExportFilePath))
          {
            MessageHandler.ShowMessage(StringTable.Get(9080), MessageBoxIcon.Asterisk);
            return;
          }
          if (this.IsStructureOrPipeChecked)
          {
            // The pipe and structure data cannot go into the same sheet.
            if (this.PipeSheetName == this.StructureSheetName)
            {
              MessageHandler.ShowMessage(StringTable.Get(9122), MessageBoxIcon.Asterisk);
              return;
            }
            if (string.IsNullOrEmpty(this.PipeStartCell))
            {
              MessageHandler.ShowMessage(StringTable.Get(9254), MessageBoxIcon.Asterisk);
              return;
            }
            if (!Regex.IsMatch(this.PipeStartCell, StringTable.Get(9378)))
            {
              MessageHandler.ShowMessage(StringTable.Get(9418), MessageBoxIcon.Asterisk);
              return;
            }
          }
          // Picks the label inserted into the structure start-cell messages, depending on whether
          // pipes and structures go to separate sheets.
          string str1 = this.IsStructureOrPipeChecked ? StringTable.Get(9532) : StringTable.Get(4848);
          // The structure start cell is checked in both modes, with the same pattern used for the
          // pipe start cell.
          if (string.IsNullOrEmpty(this.StructureStartCell))
          {
            MessageHandler.ShowMessage(StringTable.Get(9554) + str1 + StringTable.Get(9618), MessageBoxIcon.Asterisk);
            return;
          }
          if (!Regex.IsMatch(this.StructureStartCell, StringTable.Get(9378)))
          {
            MessageHandler.ShowMessage(StringTable.Get(9674) + str1 + StringTable.Get(9768), MessageBoxIcon.Asterisk);
            return;
          }
          // Opens the target workbook only to confirm that the named sheets exist.
          IWorkbook workbook = Factory.GetWorkbook(this.ExcelExportFilePath);
          if (!WorkbookViewExtensions.SheetExists(workbook.Worksheets[this.StructureSheetName]))
          {
            MessageHandler.ShowMessage(string.Format(string.Format(StringTable.Get(9784), (object) 0), (object) this.StructureSheetName), MessageBoxIcon.Asterisk);
            return;
          }
          if (this.IsStructureOrPipeChecked && !WorkbookViewExtensions.SheetExists(workbook.Worksheets[this.PipeSheetName]))
          {
            MessageHandler.ShowMessage(string.Format(string.Format(StringTable.Get(9942), (object) 0), (object) this.PipeSheetName), MessageBoxIcon.Asterisk);
            return;
          }
        }
        // Any existing file, whatever the writing option, needs confirmation before it is written.
        if (File.Exists(this.ExcelExportFilePath) && !MessageHandler.Confirm(StringTable.Get(10090), MessageBoxIcon.Question))
          return;
        // Settings are saved before the export runs, so they persist even when ExportParts fails.
        this.SaveSettings();
        // Any nonzero writing option is passed as true, while only option 1 runs the sheet checks
        // above.
        if (!ExcelOperations.ExportParts(this.ExcelExportFilePath, this.IsExportHeader, this.GetLoadedParts(), this.GetSheetProperties(), this.GetPipeColumns(), this.GetStructureColumns(), this.IsStructureOrPipeChecked, this.PipeSheetName, this.StructureSheetName, this.SelectedSheetWritingOption != 0, this.PipeStartCell, this.StructureStartCell, this.OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH))
        {
          MessageHandler.ShowMessage(StringTable.Get(10366), MessageBoxIcon.Hand);
          return;
        }
        // Cleared only after a successful export, so a failed export still counts as unsaved for
        // ConfirmClose.
        this.JCOHFOKAPFMOMKOBBGEPLCCPGNJEFFOMDOIN = false;
        this.AddRecentFile(this.ExcelExportFilePath);
        ProcessStartInfo startInfo = new ProcessStartInfo(this.ExcelExportFilePath)
        {
          UseShellExecute = true
        };
        // Opens the exported file with its associated program, and retries without the shell if
        // that throws.
        try
        {
          Process.Start(startInfo);
        }
        catch
        {
          startInfo.UseShellExecute = false;
          Process.Start(startInfo);
        }
      }
      catch (Exception ex)
      {
        // Any exception during the export is shown as a message, and the finally still releases
        // the lock.
        MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Hand);
      }
      finally
      {
        this.GetWorkbookView().ReleaseLock();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetColumnLetter(int columnNumber)
    {
      // Converts a 1-based column number to spreadsheet letters in bijective base 26. Example: 28
      // gives remainder 1 ('B') and leaves (28−2)/26 = 1, which gives 'A', so the result is "AB".
      // 26 gives "Z", and zero or negative input gives an empty string.
      string str = string.Empty;
      decimal portion = (decimal) columnNumber;
      while (portion > Decimal.Zero)
      {
        // Subtracting one before the modulo maps the digits to 0–25, so 26 becomes 'Z' instead of
        // wrapping.
        decimal decimal1 = (portion - Decimal.One) % 26M;
        char ch = (char) (decimal1 + 65M);
        str = ch.ToString() + str;
        // Removing the digit just emitted leaves an exact multiple of 26, so the division has no
        // fraction.
        portion = (portion - (decimal1 + Decimal.One)) / 26M;
      }
      return str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private List<AttributeValue> GetAttributeValues(
      List<PipeNetworkPart> parts,
      List<PropertyItem> properties)
    {
      // Passes on only the part attributes whose Name matches, ignoring case, the Name of one of
      // the given properties; attributes without such a property are dropped.
      return AttributeUtility.GetAttributeValues(parts, Enumerable.Where<PartAttribute>((IEnumerable<PartAttribute>) this.GetPartAttributes(), (Func<PartAttribute, bool>) (pa => Enumerable.Any<PropertyItem>((IEnumerable<PropertyItem>) properties, (Func<PropertyItem, bool>) (sp => Extensions.EqualsIgnoreCase(sp.Name, pa.Name))))));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(object parameter)
    {
      if (!this.IsFormEnable)
        return;
      // Disables the form for the import. The finally re-enables it, clears
      // JCOHFOKAPFMOMKOBBGEPLCCPGNJEFFOMDOIN and clears the busy state even when the import
      // throws.
      this.IsFormEnable = false;
      try
      {
        // Storm import also receives OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH, the same value passed
        // to ExportParts; pressure import gets only the parameter.
        if (this.SelectedNetworkTabIndex == PipeNetworkType.StormNetwork)
          this.ImportFromExcel(parameter, this.OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH);
        else
          PressureNetworkEditUserControlViewModel.ImportFromExcel(parameter);
      }
      finally
      {
        this.IsFormEnable = true;
        // The storm-grid flag is cleared even after a pressure-network import.
        this.JCOHFOKAPFMOMKOBBGEPLCCPGNJEFFOMDOIN = false;
        Common.SetBusy(false);
      }
    }
}
