/*
 * Builds and reads the part-properties worksheet for the pipe designer. Header text goes into row
 * 0, and the header text depends on the pipe method. Number formats and bold styling are applied,
 * and columns are widened after auto-fit. A user's cell selection is mapped back to parts through
 * object ids stored in columns 24 and 25 of each row. The header and format methods address
 * columns through the same class index fields and a few literal indexes, so a column moved in one
 * must move in the other. The selection readers lock the workbook view while parsing and return
 * null for an out-of-range selection or any exception. Two helpers derive pipe invert elevations
 * and the invert drop across a structure from its neighbouring pipes in the ordered part list.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using TELBEZO.Util.CommonDialogs;
using SpreadsheetGear.Advanced.Cells;
using SpreadsheetGear.Charts;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.PipeDesigner
{
  partial class SpreadsheetGearFunctions
  {
    //-- Create worksheet columns
    static void AddColumnHeaders(SpreadsheetGear.IWorksheet worksheet, PipeMethod pMethod)
    {
      // Cells is indexed [row, column] from zero, so row 0 is the header row and part data begins
      // at row 1.
      SpreadsheetGear.IRange cellRange = worksheet.Cells;
      var pipeOD_HeaderTxt = "Pipe OD";
      var platePos_HeaderTxt = "Panel Side Position";
      var slabTop_HeaderTxt = "Slab Top Thick.";
      var slabBottom_HeaderTxt = "Slab Bottom Thick.";
      var wallLength_HeaderTxt = "Wall Length";
      var wallWidth_HeaderTxt = "Wall Width";
      var wallVertTop_HeaderTxt = "Wall Top Thick.";
      var wallVertBottom_HeaderTxt = "Wall Bottom Thick.";
      var wallHorTop_HeaderTxt = "Wall Front Thick.";
      var wallHorBottom_HeaderTxt = "Wall Back Thick.";
      var embedDepth_HeaderTxt = "Embed Depth";
      var embedWidth_HeaderTxt = "Embed Width";
      var platePos_HeaderTxt_panel = "Panel Side Position";
      var wallPanelWidth_HeaderTxt = "Wall Panel Width";
      var panelAngle_HeaderTxt = "Pipe Angle";
      // For PipeCrown and PipeTop this column holds a gap rather than an angle, so only its header
      // text changes; any other method keeps "Pipe Angle".
      if (pMethod == PipeMethod.PipeCrown)
      {
        panelAngle_HeaderTxt = "Top Gap";
      }
      else if (pMethod == PipeMethod.PipeTop)
      {
        panelAngle_HeaderTxt = "Bottom Gap";
      }
      var embedDepth_HeaderTxt_plate = "Base Plate Angle";
      var panelOption_HeaderTxt = "Panel Option";
      // The same column is relabelled as an offset for the two methods that position the panel by
      // crown or top; other methods keep "Panel Option".
      if (pMethod == PipeMethod.PipeCrown)
      {
        panelOption_HeaderTxt = "Panel Center Offset";
      }
      else if (pMethod == PipeMethod.PipeTop)
      {
        panelOption_HeaderTxt = "Panel Interior Offset";
      }
      var panelHeight_HeaderTxt = "Panel Height";
      var panelLength_HeaderTxt = "Panel Length";
      var panelThick_HeaderTxt = "Panel Thickness";
      var sidePanelHeight_HeaderTxt = "Side Panel Height";
      var sidePanelLength_HeaderTxt = "Side Panel Length";
      var sidePanelDepth_HeaderTxt = "Side Panel Depth";
      var baseAngle_HeaderTxt = "Base Angle";
      // Plain text assigned through Formula is stored as a text constant; column positions come
      // from the class's index fields, while columns 27, 28, 30 and 31 are addressed by literal
      // index below.
      cellRange[0, JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP].Formula = pipeOD_HeaderTxt;
      cellRange[0, FGJKNPFECAIKGCOFKAJCPPMFLMAJIIFPBDAD].Formula = platePos_HeaderTxt;
      cellRange[0, DMJDODAILCBONILCOPOKNBKGDMNNJEABCLNJ].Formula = slabTop_HeaderTxt;
      cellRange[0, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].Formula = slabBottom_HeaderTxt;
      cellRange[0, ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA].Formula = wallLength_HeaderTxt;
      cellRange[0, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].Formula = wallWidth_HeaderTxt;
      cellRange[0, BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO].Formula = wallVertTop_HeaderTxt;
      cellRange[0, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].Formula = wallVertBottom_HeaderTxt;
      cellRange[0, ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG].Formula = wallHorTop_HeaderTxt;
      cellRange[0, MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM].Formula = wallHorBottom_HeaderTxt;
      cellRange[0, HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG].Formula = embedDepth_HeaderTxt;
      cellRange[0, HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB].Formula = embedWidth_HeaderTxt;
      cellRange[0, DAPAFAOJAKKIIDJELBIBBFOFDMGGEAPKJGOP].Formula = platePos_HeaderTxt_panel;
      cellRange[0, BHNHNOEKNLAHNIOHAKHOPCMFEHKPDBLNLMEO].Formula = wallPanelWidth_HeaderTxt;
      cellRange[0, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].Formula = panelAngle_HeaderTxt;
      cellRange[0, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].Formula = embedDepth_HeaderTxt_plate;
      cellRange[0, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].Formula = panelOption_HeaderTxt;
      cellRange[0, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].Formula = panelHeight_HeaderTxt;
      cellRange[0, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].Formula = panelLength_HeaderTxt;
      cellRange[0, OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO].Formula = panelThick_HeaderTxt;
      cellRange[0, LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM].Formula = sidePanelHeight_HeaderTxt;
      cellRange[0, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ].Formula = sidePanelLength_HeaderTxt;
      cellRange[0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Formula = sidePanelDepth_HeaderTxt;
      cellRange[0, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].Formula = baseAngle_HeaderTxt;
      // These literal columns must match the ones FormatColumns formats, and column 31 is also the
      // last column the selection readers accept.
      cellRange[0, 27].Formula = "Pipe Foot Elevation";
      cellRange[0, 28].Formula = "Pipe Invert Elevation";
      cellRange[0, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].Formula = "Start Elevation";
      cellRange[0, 30].Formula = "End Elevation";
      cellRange[0, 31].Formula = "Angle";
    }

    //-- Apply worksheet column formatting
    static void FormatColumns(SpreadsheetGear.IWorksheet worksheet)
    {
      //-- Set number formatting for column data cells
      string strCellFormat = GetNumberFormat();
      // Row 1 is only an anchor cell; EntireColumn applies the format to every row of that column,
      // the header row included.
      worksheet.Cells[1, PNKOEGMGLIHFPDNCPEGKMJNOJKNFHDDEIHBB].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, ANDAOBMLGDOKAMLANNIPMBMPLLBOBKAJAFDA].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, LCLDNNHNCMPONPMNFGOHPOAPBDGJKIAIJDNO].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, BLPOAJALAIJCMMEHNNDCEHOJLDGKDPNGLIBO].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, CCAAMMHDFAKPOLBGOMEHGJMHHMMIPAKKDPFD].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, ACFLEDHGLHGBGOOADEHANOIIBOCEJHNOJPFG].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, MICHKPFMJJJEEBNKBLIHAIKJMKMJMPEDONIM].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, OKPOFMNFCFLFEFJLOFODEPEFICELLAAPNEOK].EntireColumn.NumberFormat = strCellFormat;
      // The first character of the shared format is dropped and "_)" appended, which pads the
      // right edge by the width of a closing parenthesis; with a base format of "0.00" this column
      // gets ".00_)".
      worksheet.Cells[1, CJKGAOJMHJNLHALGCNEDDCIPPALECCAGNLHP].EntireColumn.NumberFormat = strCellFormat.Remove(0, 1) + "_)";
      worksheet.Cells[1, KAJPGMOPDELDNDKIEAKBOANEKNODMLMHLMFM].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, BPGGOOGFOPJLHDEAPDEFCKFIJJIPDFJMOPIN].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, KJBGGMGJLLCCDBCEOPCJOFAECJKLAOHPMBNC].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, BBDFHMKHLMHFFIPPBCMJKOLDLAKGOIHJMKHJ].EntireColumn.NumberFormat = strCellFormat;
      // Same base format, with "_)" right padding added for this column only.
      worksheet.Cells[1, HPHAPBDEPBDOGPAPCFGMOLGPCPKJGODJGHIG].EntireColumn.NumberFormat = strCellFormat + "_)";
      worksheet.Cells[1, OJJLBHKNDOBJMFAJGFHIIBJOCGJLJJLLNIJO].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, LDNOJLMCFJJOKBKFCEGNMMIMOCMNBECCAEDM].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, EJIIDNJILGNKAHIDGCMKFLGPCPOFHOHPAALP].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, 27].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, 28].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, ELEBELINKGGEPAFOFFJGGHPCOGOCPAHGGIAJ].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, 30].EntireColumn.NumberFormat = strCellFormat;
      worksheet.Cells[1, 31].EntireColumn.NumberFormat = strCellFormat;
      //-- Bold first row
      worksheet.Cells[0, 0, 0, MLGJAJBNALOCIFDNKFDMBADDLLCFNMPKHPIP].Font.Bold = true;
    }

    //-- Set number formatting precision
    static string GetNumberFormat()
    {
      // The default precision comes from the class field AKAMJEDAHFACBMHDIKCBJELFHAMAHOJCDNFM; a
      // user setting other than "Default" replaces it.
      string precVal = AKAMJEDAHFACBMHDIKCBJELFHAMAHOJCDNFM;
      // string.Equals is ordinal and case-sensitive here, so a stored value of "default" is not
      // treated as the default and is used as the precision text.
      if (!UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().Precision.Equals("Default"))
      {
        precVal = UserSettings.LGPCPHALPAJNOKNCJDJCJIMCKKBHOBOKIGCO().Precision;
      }

      // The precision text is appended after "0.", so a precision of "000" gives "0.000", showing
      // three decimals with a leading zero.
      return "0." + precVal;
    }

    //-- Auto-fit spreadsheet columns
    internal static void AutoFitColumns(SpreadsheetGear.IWorksheet worksheet)
    {
      //-- Auto-fit columns
      worksheet.UsedRange.Columns.AutoFit();

      //-- Iterate columns
      for (int i = 0; i < 24; i++)
      {
        // Only columns 0 through 23 are widened here; ColumnWidth belongs to the whole column, so
        // reading it through row 1 gives the width that auto-fit just set.
        SpreadsheetGear.IRange cellRef = worksheet.Cells[1, i];
        // Auto-fit is followed by 15 percent extra room, e.g. an auto-fit width of 20 becomes 23.
        double colWidth = cellRef.ColumnWidth * 1.15;

        if (i == JEJFKONLNPAHHLBKAMPBJDNNANNCBMNPEHNP || i == HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
        {
          colWidth = cellRef.ColumnWidth * 1.15;
        }

        //-- Ensure not out of limits
        if (colWidth > 255)
        {
          // 255 characters is the largest column width an Excel-compatible sheet accepts, so wider
          // results are clamped to it.
          colWidth = 255;
        }

        //-- Set acutal column width
        cellRef.ColumnWidth = colWidth;
      }
    }

    //-- Filter parts based on cell selection (one part per row)
    internal static List<PartProperties> GetSelectedPartProperties(WorkbookView sheetView, List<PartProperties> outputParts)
    {
      // Any exception, such as a non-numeric id cell failing long.Parse, yields null, the same
      // result as an invalid selection; callers must handle null separately from an empty list.
      try
      {
        // The lock brackets every worksheet read below; the finally block releases it on each
        // return path, including the early null return and the catch.
        sheetView.GetLock();    //-- Prevent changes to worksheet while parsing

        //-- Get sheet values
        var selectedRange = sheetView.RangeSelection;
        // The used range's row count is the bound that a selection must not extend past.
        var usedRange = sheetView.ActiveWorksheet.UsedRange;

        long objId = 0;
        List<PartProperties> selectedParts = new List<PartProperties>();

        //-- Get refence of range
        int columnStart = selectedRange.Column;
        int columnCount = selectedRange.ColumnCount;
        int rowStart = selectedRange.Row;
        int rowCount = selectedRange.RowCount;

        //-- Validate range
        if (columnStart + columnCount - 1 > 31 || rowStart + rowCount > usedRange.RowCount || rowStart == 0)
        {
          // The selection is rejected if it ends past column 31, reaches beyond the used rows, or
          // starts on the header row 0. For example, with 7 used rows, selecting rows 3 to 6 gives
          // 3 + 4 = 7 and is accepted, while rows 4 to 7 give 8 and are rejected.
          return null;
        }
        else
        {
          //-- Filter only single part selected
          if (selectedRange.CellCount == 1 && selectedRange.Column < HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
          {
            //-- Set start obj ID
            if (sheetView.ActiveWorksheet.Cells[selectedRange.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
            {
              // Column 24 of the row carries the id for the columns before
              // HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB. The cell value is turned into text and
              // parsed as a long, so a fractional or text value throws and the method returns
              // null.
              objId = long.Parse(sheetView.ActiveWorksheet.Cells[selectedRange.Row, 24].Value.ToString());
              // The first part whose ObjID equals the parsed id is taken; a row whose id matches
              // no part adds nothing.
              var outPart = outputParts.FirstOrDefault(p => p.ObjID == objId);
              if (outPart != null)
              {
                selectedParts.Add(outPart);
              }
            }
          }
          else if (selectedRange.CellCount == 1 && selectedRange.Column >= HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
          {
            //-- Set start obj ID
            if (sheetView.ActiveWorksheet.Cells[selectedRange.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
            {
              // A single cell at or right of HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB reads its id
              // from column 25 instead of 24.
              objId = long.Parse(sheetView.ActiveWorksheet.Cells[selectedRange.Row, 25].Value.ToString());
              var outPart = outputParts.FirstOrDefault(p => p.ObjID == objId);
              if (outPart != null)
              {
                selectedParts.Add(outPart);
              }
            }
          }
          else
          {
            // A multi-cell selection visits every selected cell, so a row is looked up once per
            // selected cell and its part can be added several times before the final Distinct.
            foreach (SpreadsheetGear.IRange selRow in selectedRange.Rows)
            {
              foreach (SpreadsheetGear.IRange selCol in selRow.Columns)
              {
                //-- Filter start cells
                if (selCol.Column < HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
                {
                  if (sheetView.ActiveWorksheet.Cells[selRow.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                  {
                    objId = long.Parse(sheetView.ActiveWorksheet.Cells[selRow.Row, 24].Value.ToString());
                    var outPart = outputParts.FirstOrDefault(p => p.ObjID == objId);
                    if (outPart != null)
                    {
                      selectedParts.Add(outPart);
                    }
                  }
                }

                //-- Filter end cells
                if (selCol.Column >= HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB && selCol.Column < BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ)
                {
                  // Only columns from HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB up to, but not
                  // including, BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ map to column 25; cells from
                  // BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ onward match neither branch and add
                  // nothing.
                  if (sheetView.ActiveWorksheet.Cells[selRow.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                  {
                    objId = long.Parse(sheetView.ActiveWorksheet.Cells[selRow.Row, 25].Value.ToString());
                    var outPart = outputParts.FirstOrDefault(p => p.ObjID == objId);
                    if (outPart != null)
                    {
                      selectedParts.Add(outPart);
                    }
                  }
                }
              }
            }
          }
          // Distinct collapses the repeated entries produced when several cells of one row find
          // the same PartProperties instance; the result may be empty when no selected row carries
          // a matching id.
          return selectedParts.Distinct().ToList();
        }

      }
      catch
      {
        return null;
      }
      finally
      {
        sheetView.ReleaseLock();    //-- Allow changes to worksheet
      }
    }

    //-- Filter parts selected based on cell selection (one part per row)
    internal static ObjectIdCollection GetSelectedPartIds(WorkbookView sheetView, List<Part> outputParts)
    {
      // The same selection rules apply as in GetSelectedPartProperties, but Part.ObjectId is
      // matched against the parsed id and drawing ObjectIds are returned. Duplicates are blocked
      // at insertion rather than removed afterwards.
      try
      {
        sheetView.GetLock();    //-- Prevent changes to worksheet while parsing

        //-- Get sheet values
        var selectedRange = sheetView.RangeSelection;
        var usedRange = sheetView.ActiveWorksheet.UsedRange;
        // Ids are appended in the order the selection is walked, row by row and then column by
        // column within a row.
        ObjectIdCollection selectedPartIds = new ObjectIdCollection();

        long objId = 0;

        //-- Get refence of range
        int columnStart = selectedRange.Column;
        int columnCount = selectedRange.ColumnCount;
        int rowStart = selectedRange.Row;
        int rowCount = selectedRange.RowCount;

        //-- Validate range
        if (columnStart + columnCount - 1 > 31 || rowStart + rowCount > usedRange.RowCount || rowStart == 0)
        {
          return null;
        }
        else
        {
          //-- Filter only single part selected
          if (selectedRange.CellCount == 1 && selectedRange.Column < HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
          {
            //-- Set start obj ID
            if (sheetView.ActiveWorksheet.Cells[selectedRange.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
            {
              objId = long.Parse(sheetView.ActiveWorksheet.Cells[selectedRange.Row, 24].Value.ToString());
              var outPart = outputParts.FirstOrDefault(p => p.ObjectId == objId);
              // The Contains check keeps each ObjectId once, even when several cells or both id
              // columns of a row point to the same part.
              if (outPart != null && !selectedPartIds.Contains(outPart.ObjectId))
              {
                selectedPartIds.Add(outPart.ObjectId);
              }
            }
          }
          else if (selectedRange.CellCount == 1 && selectedRange.Column >= HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
          {
            //-- Set start obj ID
            if (sheetView.ActiveWorksheet.Cells[selectedRange.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
            {
              objId = long.Parse(sheetView.ActiveWorksheet.Cells[selectedRange.Row, 25].Value.ToString());
              var outPart = outputParts.FirstOrDefault(p => p.ObjectId == objId);
              if (outPart != null && !selectedPartIds.Contains(outPart.ObjectId))
              {
                selectedPartIds.Add(outPart.ObjectId);
              }
            }
          }
          else
          {
            foreach (SpreadsheetGear.IRange selRow in selectedRange.Rows)
            {
              foreach (SpreadsheetGear.IRange selCol in selRow.Columns)
              {
                //-- Filter start cells
                if (selCol.Column < HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB)
                {
                  if (sheetView.ActiveWorksheet.Cells[selRow.Row, 24].ValueType != SpreadsheetGear.ValueType.Empty)
                  {
                    objId = long.Parse(sheetView.ActiveWorksheet.Cells[selRow.Row, 24].Value.ToString());
                    var outPart = outputParts.FirstOrDefault(p => p.ObjectId == objId);
                    if (outPart != null && !selectedPartIds.Contains(outPart.ObjectId))
                    {
                      selectedPartIds.Add(outPart.ObjectId);
                    }
                  }
                }

                //-- Filter end cells
                if (selCol.Column >= HAHGKLLKEHMOMGNPLBCGHKANCAAMMDEOHKBB && selCol.Column < BHKMHPPOAEFBPLNPJFJKAHHBCMFHFAHMIPFJ)
                {
                  if (sheetView.ActiveWorksheet.Cells[selRow.Row, 25].ValueType != SpreadsheetGear.ValueType.Empty)
                  {
                    objId = long.Parse(sheetView.ActiveWorksheet.Cells[selRow.Row, 25].Value.ToString());
                    var outPart = outputParts.FirstOrDefault(p => p.ObjectId == objId);
                    if (outPart != null && !selectedPartIds.Contains(outPart.ObjectId))
                    {
                      selectedPartIds.Add(outPart.ObjectId);
                    }
                  }
                }
              }
            }
          }
          // The result may be empty when no selected row has an id that matches a part.
          return selectedPartIds;
        }

      }
      catch
      {
        return null;
      }
      finally
      {
        sheetView.ReleaseLock();    //-- Allow changes to worksheet
      }
    }

    //-- Get start or end elevation
    static double GetPipeInvertElevation(Pipe pipe, PipeEnd pipeEnd)
    {
      // For any PipeEnd value other than Start or End the result stays 0.
      double val = 0;
      switch (pipeEnd)
      {
        case PipeEnd.Start:
          // Half the inner height is subtracted from the end point's Z, taking that point as the
          // centre of the bore; e.g. Z 100.0 with InnerHeight 0.6 gives an invert of 99.7.
          val = pipe.StartPoint.Z + pipe.InnerHeight / -2;
          break;
        case PipeEnd.End:
          val = pipe.EndPoint.Z + pipe.InnerHeight / -2;
          break;
      }

      return val;
    }

    //-- Get structure invert value
    static double GetStructureInvertDrop(Structure structure, List<Part> outputParts, int connectPartCount)
    {
      // The result stays 0 when the structure lacks a part on both sides in the list or has too
      // few connections.
      double val = 0;

      //-- Get index of structure
      int partIndex = outputParts.FindIndex(p => p.ObjectId == structure.ObjectId);

      //-- Get invert
      if (connectPartCount > 1 && partIndex > 0 && partIndex + 1 < outputParts.Count)
      {
        // Both neighbours must exist: outputParts is read as an ordered run in which a structure
        // sits between the pipe before it and the pipe after it.
        double elev1 = 0;
        double elev2 = 0;
        var pipe1 = outputParts[partIndex - 1] as Pipe;
        var pipe2 = outputParts[partIndex + 1] as Pipe;
        // Which end of each pipe meets the structure is found by comparing its start and end
        // structure ids: both pipes start here, both end here, pipe1 starts here, or otherwise
        // pipe1 ends here and pipe2 starts here.
        if (structure.ObjectId == pipe1.StartStructureId && structure.ObjectId == pipe2.StartStructureId)
        {
          elev1 = GetPipeInvertElevation(pipe1, PipeEnd.Start);
          elev2 = GetPipeInvertElevation(pipe2, PipeEnd.Start);
        }
        else if (structure.ObjectId == pipe1.EndStructureId && structure.ObjectId == pipe2.EndStructureId)
        {
          elev1 = GetPipeInvertElevation(pipe1, PipeEnd.End);
          elev2 = GetPipeInvertElevation(pipe2, PipeEnd.End);
        }
        else if (structure.ObjectId == pipe1.StartStructureId)
        {
          elev1 = GetPipeInvertElevation(pipe1, PipeEnd.Start);
          elev2 = GetPipeInvertElevation(pipe2, PipeEnd.End);
        }
        else
        {
          elev1 = GetPipeInvertElevation(pipe1, PipeEnd.End);
          elev2 = GetPipeInvertElevation(pipe2, PipeEnd.Start);
        }

        // The drop is positive when pipe1's invert is higher, e.g. 99.7 minus 99.5 gives 0.2
        // across the structure.
        val = elev1 - elev2;
      }
      else if (structure.ConnectedPartCount == 1)
      {
        val = 0.0;
      }
      return val;
    }
  }
}
