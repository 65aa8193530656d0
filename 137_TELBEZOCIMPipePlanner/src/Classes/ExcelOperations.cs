/*
 * Moves network part data between SpreadsheetGear workbooks and ADO.NET DataTables. The two
 * SaveAsExcel overloads open or create a workbook, choose sheets and zero-based start cells, and
 * filter and order the property lists. They then call WriteDataToSheet for caption rows and
 * WriteNetworkPartsToSheet for one row per part, taking values from the excelpropertydata table
 * through ReadRow. For import, GetSheetNames lists the sheets, and GetSheetDataTable(path, name)
 * passes a named sheet to the worksheet overload, which finds a RowNumber caption row and checks
 * underscore captions with IsValidHeaderValue. The range overload turns any range into a table
 * with inferred column types, and failures are reported through MessageHandler as null or false.
 */
namespace TELBEZO.CIM.PipePlanner.Classes
{
    using TELBEZO.CIM.PipePlanner.Enums;
    using TELBEZO.Util.CommonDialogs;
    using TELBEZO.Util.CommonDialogs.OutputBox;
    using TELBEZO.Util.CommonDialogs.Utils;
    using TELBEZO.Util.DebugTools;
    using TELBEZO.Wpf.Shared;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using SpreadsheetGear;
    using SpreadsheetGear.Advanced.Cells;
    using SpreadsheetGear.Data;

    /// <summary>
    /// Class having operations for Import and Export of an Excel.
    /// </summary>
	internal class ExcelOperations : ProgressReporter
	{
		/// <summary>
		/// Gets the sheet names from excel path.
		/// </summary>
		/// <param name="path">excel file path.</param>
		/// <returns>Returns if file path is valid else null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<string> GetSheetNames(string path)
        {
            // Any exception thrown while opening or reading the workbook is swallowed here, no
            // message is shown, and the caller gets only null.
            try
            {
                // A path that doesn't exist also yields null, so the caller can't tell a missing
                // file from one that failed to open.
                if (File.Exists(path))
                {
                    // The list has one name per worksheet, in the order the Worksheets collection
                    // enumerates them.
                    return SpreadsheetGear.Factory.GetWorkbook(path).Worksheets.Cast<SpreadsheetGear.IWorksheet>().Select(x => x.Name).ToList();
                }
            }
            catch(Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Opens the workbook at path and converts the sheet with the given name through the
        /// worksheet overload below. If no sheet answers to the name, an informational message is
        /// shown and null is returned. Any exception shows its message as an error and also returns
        /// null, so null alone doesn't tell the caller which case happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataTable GetSheetDataTable(string path, string name)
        {
            try
            {
                // The Worksheets indexer looks the sheet up by name, and the null check below
                // handles a name that no sheet answers to.
                var workSheet = SpreadsheetGear.Factory.GetWorkbook(path).Worksheets[name];
                if (workSheet != null)
                {
                    var sheetTable = GetSheetDataTable(workSheet);
                    return sheetTable;
                }
                else
                    MessageHandler.ShowMessage(LocalizationHelper.GetString(ResourceKey.NoSheetNameMatchesSelectedNameHasBeenImported), MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
                return null;
            }
            return null;
        }


        /// <summary>
        /// Save as excel.
        /// </summary>
        /// <param name="path">file path.</param>
        /// <param name="networkParts">pipe network parts list.</param>
        /// <param name="PropertyItemList">list of properties.</param>
        /// <param name="dictPropertiesAddedToSheets">dictionary of properties added to sheets.</param>
        /// <returns>Returns true if saved.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SaveAsExcel(
			string path,
			bool includeHeader,
			List<PipeNetworkPart> networkParts,
			List<PropertyItem> PropertyItemList,
			Dictionary<WorkbookSheet, List<string>> dictPropertiesAddedToSheets,
			List<CustomCellValue> rowCustomData,
			bool isPipeSelected = true,
			string pipesheetName = "",
			string structuresheetName = "",
			bool IsExisting = false,
			string pipeCellStart = "",
            string structureCellStart = "",
			DataTable excelpropertydata = null)
		{
			// Everything from opening the workbook to saving it runs in one try block. The
			// workbook changes stay in memory until SaveAs at the end, so a failure part-way shows
			// the message, returns false and leaves the file unwritten.
			try
			{
				var workbook = (SpreadsheetGear.IWorkbook)null;
				var pipeWorksheet = default(IWorksheet);
				var structureWorkSheet = default(IWorksheet);

				// These are zero-based row and column indexes as SpreadsheetGear uses them, and
				// they stay 0 (cell A1) unless an existing range is targeted. rowStart and
				// colStart address the main sheet, and unusedRowStart and unusedColStart address
				// the second sheet.
				int rowStart = 0, colStart = 0, unusedRowStart = 0, unusedColStart = 0;

				//if path is not null, it means user is trying to save to an existing excel.
				if (File.Exists(path))
				{
					workbook = Factory.GetWorkbook(path);

					// if the startrange is existing, then we should start entering data there.(region - A)
					if (IsExisting)
					{
						// With pipes selected, the main sheet is the named pipe sheet and the
						// second is the named structure sheet, each with its own start cell. For
						// example, pipeCellStart "C5" gives rowStart 4 and colStart 2.
						if (isPipeSelected)
						{
							pipeWorksheet = workbook.Worksheets[pipesheetName];
							structureWorkSheet = workbook.Worksheets[structuresheetName];
							rowStart = pipeWorksheet.Cells[pipeCellStart].Row;
							colStart = pipeWorksheet.Cells[pipeCellStart].Column;
							unusedRowStart = structureWorkSheet.Cells[structureCellStart].Row;
							unusedColStart = structureWorkSheet.Cells[structureCellStart].Column;
						}
						else
						{
							// Without pipe selection, all parts go to the sheet named by
							// structuresheetName, starting at structureCellStart. The second sheet
							// is a fresh one that is deleted before saving.
							pipeWorksheet = workbook.Worksheets[structuresheetName];
							structureWorkSheet = workbook.Worksheets.Add();
							rowStart = pipeWorksheet.Cells[structureCellStart].Row;
							colStart = pipeWorksheet.Cells[structureCellStart].Column;
							unusedRowStart = structureWorkSheet.Cells[pipeCellStart].Row;
							unusedColStart = structureWorkSheet.Cells[pipeCellStart].Column;
						}
					}
                    // if it is a new range , add it to the end of sheet there.
                    else
                    {
                        // Both new sheets are appended and named through GetName, which stamps a
                        // name that the workbook already uses. Data and captions start at A1.
                        pipeWorksheet = workbook.Worksheets.Add();
                        structureWorkSheet = workbook.Worksheets.Add();
                        pipeWorksheet.Name = GetName(workbook, isPipeSelected ? LocalizationHelper.GetString(ResourceKey.Pipes) : LocalizationHelper.GetString(ResourceKey.Structures));
                        structureWorkSheet.Name = GetName(workbook, LocalizationHelper.GetString(ResourceKey.Structures));
                    }
                }
                else
                {
                    //Create a new workbook with 2 sheets
                    workbook = Factory.GetWorkbook();
                    // A new workbook's first sheet becomes the main sheet, and a copy of it placed
                    // right after becomes the second sheet, giving the two sheets the code below
                    // writes to.
                    pipeWorksheet = workbook.Worksheets[0];
                    structureWorkSheet = (IWorksheet)pipeWorksheet.CopyAfter(pipeWorksheet);
                    pipeWorksheet.Name = GetName(workbook, isPipeSelected ? LocalizationHelper.GetString(ResourceKey.Pipes) : LocalizationHelper.GetString(ResourceKey.Structures));
                    structureWorkSheet.Name = GetName(workbook, LocalizationHelper.GetString(ResourceKey.Structures)); //should be non existing
                }

                // Each list keeps only the properties that apply to its part type. Properties
                // typed Both land in both lists, so they become columns on both sheets.
                var MyMeasurementPipeProperties = PropertyItemList
					.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Pipe)
					.ToList();
                var MyMeasurementStructProperties = PropertyItemList
					.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Structure)
					.ToList();

				//Sort (MyMeasurement - Pipes and Structures )properties based on the order from all properties.
				//So the values will match and add to the right columns.
				if (dictPropertiesAddedToSheets.Keys.Contains(WorkbookSheet.Pipe))
				{
					// OrderBy looks up each upper-cased display name in the list recorded for the
					// pipe sheet. Names missing from that list get index -1 and move to the front,
					// and the stable sort keeps their relative order. For example, recorded
					// [LENGTH, SLOPE] orders Slope, Material, Length as Material, Length, Slope.
					MyMeasurementPipeProperties = MyMeasurementPipeProperties
						.OrderBy(p => dictPropertiesAddedToSheets[WorkbookSheet.Pipe].IndexOf(p.DisplayName.ToUpper()))
						.ToList();
				}
				// The structure list is ordered the same way, and without a recorded list it keeps
				// its filtered order from PropertyItemList.
				if (dictPropertiesAddedToSheets.Keys.Contains(WorkbookSheet.Structure))
				{
					MyMeasurementStructProperties = MyMeasurementStructProperties
						.OrderBy(p => dictPropertiesAddedToSheets[WorkbookSheet.Structure].IndexOf(p.DisplayName.ToUpper()))
						.ToList();
				}

				// These keep the original start rows, because rowStart and unusedRowStart advance
				// with each written row. tempStructurRowStart holds the main sheet's start row and
				// tempPipeRowStart the second sheet's, and they later serve as idrow minus one and
				// as the caption rows for existing ranges.
				var tempPipeRowStart = unusedRowStart;
				var tempStructurRowStart = rowStart;


                // exporting headers
                if (includeHeader && !IsExisting)
                {
                    // For a fresh range, captions go in before the data. The caption comparison in
                    // WriteNetworkPartsToSheet, which reads row idrow - 1, therefore sees these
                    // just-written captions.
                    WriteDataToSheet(rowStart, colStart, pipeWorksheet, isPipeSelected ? MyMeasurementPipeProperties : PropertyItemList);
                    WriteDataToSheet(unusedRowStart, unusedColStart, structureWorkSheet, MyMeasurementStructProperties);
                }

                // skip a row once header is populated.
                if (includeHeader)
                {
                    // When captions are included, data begins one row below the start cell,
                    // whether the captions are written now or after the data.
                    rowStart++;
					unusedRowStart++;
                }

                // exporting Pipes data
                if (isPipeSelected)
                {
                    // Parts typed Both pass both filters, so they get a row on the pipe sheet and
                    // another on the structure sheet.
                    var pipes = networkParts.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Pipe).ToList();
                    // Each pipe takes the next row. idrow is the original start row plus one in
                    // every call, so each call compares against the same row idrow - 1, whether or
                    // not that row holds captions.
                    for(int i =0; i < pipes.Count(); i ++)
                    {
                        // write pipe data.
                        WriteNetworkPartsToSheet(tempStructurRowStart + 1, rowStart, colStart, pipeWorksheet, pipes[i], MyMeasurementPipeProperties, excelpropertydata, rowCustomData);
                        rowStart++;
                    }

                    // excel structures data.
                    var strcts = networkParts.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.Structure).ToList();
					// Structures fill the second sheet from its own start row, with the structure
					// property list setting the column order.
					for (int i = 0; i < strcts.Count(); i++)
					{
						// write struct data.
						WriteNetworkPartsToSheet(tempPipeRowStart + 1, unusedRowStart, unusedColStart, structureWorkSheet, strcts[i], MyMeasurementStructProperties, excelpropertydata, rowCustomData);
						unusedRowStart++;
					}
                }
                // exporting all parts data
                else
				{
                    // Without pipe selection, every part of any type goes to the main sheet
                    // against the full, unfiltered property list, which is the same list its
                    // captions are written from.
                    for (int i = 0; i < networkParts.Count(); i++)
                    {
                        WriteNetworkPartsToSheet(tempStructurRowStart + 1, rowStart, colStart, pipeWorksheet, networkParts[i], PropertyItemList, excelpropertydata, rowCustomData);
                        rowStart++;
                    }
                }

				// populate headers for existing cases.
				if (includeHeader && IsExisting)
				{
                    // For an existing range, the captions are written only after the data. While
                    // the rows were written, the caption comparison in WriteNetworkPartsToSheet
                    // read the captions already in the sheet, and these calls then replace them at
                    // the original start rows.
                    WriteDataToSheet(tempStructurRowStart, colStart, pipeWorksheet, isPipeSelected ? MyMeasurementPipeProperties : PropertyItemList);
                    WriteDataToSheet(tempPipeRowStart, unusedColStart, structureWorkSheet, MyMeasurementStructProperties);
                }

                // After adding all the data to excel, adjust width of all cells to fit contents.
				var excelRange = pipeWorksheet.Cells[pipeWorksheet.UsedRange.Address];
				// Wrapping is turned off before AutoFit so the widths follow single-line text. The
				// range is each sheet's used range, which covers captions and data.
				excelRange.WrapText = false;
				excelRange.Columns.AutoFit();

				excelRange = structureWorkSheet.Cells[structureWorkSheet.UsedRange.Address];
				excelRange.WrapText = false;
				excelRange.Columns.AutoFit();

				// These four lines run after all writes and target fixed cells, whatever start
				// cells were used. A1 of each sheet is set to the RowNumber caption and column B
				// is hidden.
				pipeWorksheet.Cells["A1"].Value = "RowNumber";
				pipeWorksheet.Cells["B1"].Columns.Hidden = true;
				structureWorkSheet.Cells["A1"].Value = "RowNumber";
				structureWorkSheet.Cells["B1"].Columns.Hidden = true;

				if (!isPipeSelected)
				{
					// When all parts went to the main sheet, the second sheet is removed before
					// saving.
					structureWorkSheet.Delete();
				}

                // SaveAs writes the Open XML workbook format to path, replacing the opened file
                // when one existed.
                workbook.SaveAs(path, FileFormat.OpenXMLWorkbook);

				return true;
			}
			catch(Exception ex)
			{
				// The exception text is shown to the user, and the caller sees only false.
				MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
				return false;
			}
		}


        /// <summary>
        /// Save as excel.
        /// </summary>
        /// <param name="path">file path.</param>
        /// <param name="networkParts">pressure network parts list.</param>
        /// <param name="PropertyItemList">list of properties.</param>
        /// <param name="dictPropertiesAddedToSheets">dictionary of properties added to sheets.</param>
        /// <returns>Returns true if saved.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveAsExcel(
            string path,
            bool includeHeader,
            List<PressureNetworkPart> networkParts,
            List<PropertyItem> PropertyItemList,
            Dictionary<PressureNetworkWorkSheet, List<string>> dictPropertiesAddedToSheets,
            List<CustomCellValue> rowCustomData,
            bool isPipeSelected = true,
            string pressurePipesheetName = "",
            string pressureFittingsheetName = "",
            string pressureAppurtenancesheetName = "",
            bool IsExisting = false,
            string pressurePipeCellStart = "",
            string pressureFittingCellStart = "",
            string pressureAppurtenanceCellStart = "",
            DataTable excelpropertydata = null)
        {
            // This follows the same flow as the gravity overload, but with three sheets: pressure
            // pipes, fittings and appurtenances. Any exception shows its message, is logged
            // through the add-in's file logger, and returns false without saving.
            try
            {
                var workbook = (SpreadsheetGear.IWorkbook)null;
                var pressurePipeWorksheet = default(IWorksheet);
                var pressureFittingWorkSheet = default(IWorksheet);
                var pressureAppurtenanceWorkSheet = default(IWorksheet);
                

                // Each sheet has its own zero-based start row and column. They stay 0 (A1) unless
                // an existing range is targeted.
                int pressurePipeRowStart = 0, pressurePipeColStart = 0, pressureFittingRowStart = 0, pressureFittingColStart = 0, pressureAppurtenanceRowStart = 0, pressureAppurtenanceColStart = 0;


                //if path is not null, it means user is trying to save to an existing excel.
                if (File.Exists(path))
                {
                    workbook = Factory.GetWorkbook(path);

                    // if the startrange is existing, then we should start entering data there.(region - A)
                    if (IsExisting)
                    {
                        // With pipes selected, each of the three named sheets is used with its own
                        // start cell. For example, pressureFittingCellStart "B3" gives row 2 and
                        // column 1.
                        if (isPipeSelected)
                        {
                            pressurePipeWorksheet = workbook.Worksheets[pressurePipesheetName];
                            pressureFittingWorkSheet = workbook.Worksheets[pressureFittingsheetName];
                            pressureAppurtenanceWorkSheet = workbook.Worksheets[pressureAppurtenancesheetName];
                            pressurePipeRowStart = pressurePipeWorksheet.Cells[pressurePipeCellStart].Row;
                            pressurePipeColStart = pressurePipeWorksheet.Cells[pressurePipeCellStart].Column;
                            pressureFittingRowStart = pressureFittingWorkSheet.Cells[pressureFittingCellStart].Row;
                            pressureFittingColStart = pressureFittingWorkSheet.Cells[pressureFittingCellStart].Column;
                            pressureAppurtenanceRowStart = pressureAppurtenanceWorkSheet.Cells[pressureAppurtenanceCellStart].Row;
                            pressureAppurtenanceColStart = pressureAppurtenanceWorkSheet.Cells[pressureAppurtenanceCellStart].Column;
                        }
                        else
                        {
                            // Without pipe selection, the sheet named by pressureFittingsheetName
                            // receives all parts, starting at pressureFittingCellStart. The other
                            // two are fresh sheets that are deleted before saving.
                            pressurePipeWorksheet = workbook.Worksheets[pressureFittingsheetName];
                            pressureFittingWorkSheet = workbook.Worksheets.Add();
                            pressureAppurtenanceWorkSheet = workbook.Worksheets.Add();
                            pressurePipeRowStart = pressurePipeWorksheet.Cells[pressureFittingCellStart].Row;
                            pressurePipeColStart = pressurePipeWorksheet.Cells[pressureFittingCellStart].Column;
                            pressureFittingRowStart = pressureFittingWorkSheet.Cells[pressurePipeCellStart].Row;
                            pressureFittingColStart = pressureFittingWorkSheet.Cells[pressurePipeCellStart].Column;
                            pressureAppurtenanceRowStart = pressureAppurtenanceWorkSheet.Cells[pressureFittingCellStart].Row;
                            pressureAppurtenanceColStart = pressureAppurtenanceWorkSheet.Cells[pressureFittingCellStart].Column;
                        }
                    }
                    // if it is a new range , add it to the end of sheet there.
                    else
                    {
                        // Three sheets are appended and named through GetName, and each starts at
                        // A1.
                        pressurePipeWorksheet = workbook.Worksheets.Add();
                        pressureFittingWorkSheet = workbook.Worksheets.Add();
                        pressureAppurtenanceWorkSheet = workbook.Worksheets.Add();
                        pressurePipeWorksheet.Name = GetName(workbook, isPipeSelected ? LocalizationHelper.GetString(ResourceKey.Pipes) : LocalizationHelper.GetString(ResourceKey.Structures));
                        pressureFittingWorkSheet.Name = GetName(workbook, LocalizationHelper.GetString(ResourceKey.PressureFitting));
                        pressureAppurtenanceWorkSheet.Name = GetName(workbook, LocalizationHelper.GetString(ResourceKey.AppurtenanceSheetName));
                    }
                }
                else
                {
                    //Create a new workbook with 3 sheets
                    workbook = Factory.GetWorkbook();
                    pressurePipeWorksheet = workbook.Worksheets[0];
                    // The fitting sheet is a copy placed after the first sheet, and the
                    // appurtenance sheet is a copy placed after the fitting sheet. This keeps the
                    // tabs in pipe, fitting, appurtenance order.
                    pressureFittingWorkSheet = (IWorksheet)pressurePipeWorksheet.CopyAfter(pressurePipeWorksheet);
                    pressureAppurtenanceWorkSheet = (IWorksheet)pressurePipeWorksheet.CopyAfter(pressureFittingWorkSheet);
                    pressurePipeWorksheet.Name = GetName(workbook, isPipeSelected ? LocalizationHelper.GetString(ResourceKey.Pipes) : LocalizationHelper.GetString(ResourceKey.Structures));
                    pressureFittingWorkSheet.Name = GetName(workbook, LocalizationHelper.GetString(ResourceKey.PressureFitting));
                    pressureAppurtenanceWorkSheet.Name = GetName(workbook, LocalizationHelper.GetString(ResourceKey.AppurtenanceSheetName));
                }

                // Properties typed Both land in all three lists and so become columns on every
                // sheet.
                var MyMeasurementPressurePipeProperties = PropertyItemList
                    .Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe)
                    .ToList();
                var MyMeasurementPressureFittingsProperties = PropertyItemList
                    .Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting)
                    .ToList();
                var MyMeasurementPressureAppurtenanceProperties = PropertyItemList
                    .Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance)
                    .ToList();

                //Sort (MyMeasurement - Pipes, Fittings and Appurtenances )properties based on the order from all properties.
                //So the values will match and add to the right columns.
                if (dictPropertiesAddedToSheets.Keys.Contains(PressureNetworkWorkSheet.PressurePipe))
                {
                    // This uses the same ordering rule as the gravity overload. Unrecorded names
                    // sort first with index -1, and recorded names follow their position in that
                    // sheet's list.
                    MyMeasurementPressurePipeProperties = MyMeasurementPressurePipeProperties
                        .OrderBy(p => dictPropertiesAddedToSheets[PressureNetworkWorkSheet.PressurePipe].IndexOf(p.DisplayName.ToUpper()))
                        .ToList();
                }
                if (dictPropertiesAddedToSheets.Keys.Contains(PressureNetworkWorkSheet.PressureFitting))
                {
                    MyMeasurementPressureFittingsProperties = MyMeasurementPressureFittingsProperties
                        .OrderBy(p => dictPropertiesAddedToSheets[PressureNetworkWorkSheet.PressureFitting].IndexOf(p.DisplayName.ToUpper()))
                        .ToList();
                }
                if (dictPropertiesAddedToSheets.Keys.Contains(PressureNetworkWorkSheet.PressureAppurtenance))
                {
                    MyMeasurementPressureAppurtenanceProperties = MyMeasurementPressureAppurtenanceProperties
                        .OrderBy(p => dictPropertiesAddedToSheets[PressureNetworkWorkSheet.PressureAppurtenance].IndexOf(p.DisplayName.ToUpper()))
                        .ToList();
                }

                // These keep the original start rows for the idrow argument and for the captions
                // written after the data in the existing-range case.
                var tempPressureAppurtenanceRowStart = pressureAppurtenanceRowStart;
                var tempPressureFittingRowStart = pressureFittingRowStart;
                var tempPressurePipeRowStart = pressurePipeRowStart;


                // exporting headers
                if (includeHeader && !IsExisting)
                {
                    // Captions come before the data only for a fresh range. Without pipe
                    // selection, the main and appurtenance sheets get captions from the full
                    // property list.
                    WriteDataToSheet(pressurePipeRowStart, pressurePipeColStart, pressurePipeWorksheet, isPipeSelected ? MyMeasurementPressurePipeProperties : PropertyItemList);
                    WriteDataToSheet(pressureAppurtenanceRowStart, pressureAppurtenanceColStart, pressureAppurtenanceWorkSheet, isPipeSelected? MyMeasurementPressureAppurtenanceProperties : PropertyItemList);
                    WriteDataToSheet(pressureFittingRowStart, pressureFittingColStart, pressureFittingWorkSheet, MyMeasurementPressureFittingsProperties);
                }

                // skip a row once header is populated.
                if (includeHeader)
                {
                    // When captions are included, data starts one row below each sheet's start
                    // cell.
                    pressurePipeRowStart++;
                    pressureFittingRowStart++;
                    pressureAppurtenanceRowStart++;
                }

                // exporting pressure network data
                if (isPipeSelected)
                {
                    // Each loop writes one row per matching part on its own sheet. Parts typed
                    // Both match every filter and appear on all three sheets.
                    var pressurePipes = networkParts.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressurePipe).ToList();
                    for (int i = 0; i < pressurePipes.Count(); i++)
                    {
                        // write pipe data.
                        WriteNetworkPartsToSheet(tempPressurePipeRowStart + 1, pressurePipeRowStart, pressurePipeColStart, pressurePipeWorksheet, pressurePipes[i], MyMeasurementPressurePipeProperties, excelpropertydata, rowCustomData);
                        pressurePipeRowStart++;
                    }

					// Fittings go to the fitting sheet in the column order of the fitting property
					// list.
					var pressurefittings = networkParts.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureFitting).ToList();
                    for (int i = 0; i < pressurefittings.Count(); i++)
                    {
                        // write fitting data.
                        WriteNetworkPartsToSheet(tempPressureFittingRowStart + 1, pressureFittingRowStart, pressureFittingColStart, pressureFittingWorkSheet, pressurefittings[i], MyMeasurementPressureFittingsProperties, excelpropertydata, rowCustomData);
                        pressureFittingRowStart++;
                    }

                    // Appurtenances go to the appurtenance sheet in the column order of the
                    // appurtenance property list.
                    var pressureappurstenances = networkParts.Where(p => p.Type == NetworkType.Both || p.Type == NetworkType.PressureAppurtenance).ToList();
					for (int i = 0; i < pressureappurstenances.Count(); i++)
					{
						// write appurtenance data.
						WriteNetworkPartsToSheet(tempPressureAppurtenanceRowStart + 1, pressureAppurtenanceRowStart, pressureAppurtenanceColStart, pressureAppurtenanceWorkSheet, pressureappurstenances[i], MyMeasurementPressureAppurtenanceProperties, excelpropertydata, rowCustomData);
						pressureAppurtenanceRowStart++;
					}
				}
                // exporting all parts data
                else
                {
                    // Every part, unfiltered, goes to the main sheet with the full property list.
                    for (int i = 0; i < networkParts.Count(); i++)
                    {
                        WriteNetworkPartsToSheet(tempPressurePipeRowStart + 1, pressurePipeRowStart, pressurePipeColStart, pressurePipeWorksheet, networkParts[i], PropertyItemList, excelpropertydata, rowCustomData);
                        pressurePipeRowStart++;
                    }

					for (int i = 0; i < networkParts.Count(); i++)
					{
						WriteNetworkPartsToSheet(tempPressureAppurtenanceRowStart + 1, pressureAppurtenanceRowStart, pressureAppurtenanceColStart, pressureAppurtenanceWorkSheet, networkParts[i], PropertyItemList, excelpropertydata, rowCustomData);
						pressureAppurtenanceRowStart++;
					}
                }

                // populate headers for existing cases.
                if (includeHeader && IsExisting)
                {
                    // In the existing-range case, captions are rewritten only after the data, so
                    // the caption comparison during the writes saw each sheet's previous captions.
                    WriteDataToSheet(tempPressurePipeRowStart, pressurePipeColStart, pressurePipeWorksheet, isPipeSelected ? MyMeasurementPressurePipeProperties : PropertyItemList);
                    WriteDataToSheet(tempPressureFittingRowStart, pressureFittingColStart, pressureFittingWorkSheet, MyMeasurementPressureFittingsProperties);
                    WriteDataToSheet(tempPressureAppurtenanceRowStart, pressureAppurtenanceColStart, pressureAppurtenanceWorkSheet, isPipeSelected ? MyMeasurementPressureAppurtenanceProperties : PropertyItemList);
                }

                // After adding all the data to excel, adjust width of all cells to fit contents.
                var excelRange = pressurePipeWorksheet.Cells[pressurePipeWorksheet.UsedRange.Address];
                // Wrapping is turned off and columns are fitted on each sheet's used range, the
                // same as in the gravity overload.
                excelRange.WrapText = false;
                excelRange.Columns.AutoFit();

                excelRange = pressureFittingWorkSheet.Cells[pressureFittingWorkSheet.UsedRange.Address];
                excelRange.WrapText = false;
                excelRange.Columns.AutoFit();

                excelRange = pressureAppurtenanceWorkSheet.Cells[pressureAppurtenanceWorkSheet.UsedRange.Address];
                excelRange.WrapText = false;
                excelRange.Columns.AutoFit();

                // These lines target fixed cells again, whatever start cells were used: on all
                // three sheets, A1 gets the RowNumber caption and column B is hidden.
                pressurePipeWorksheet.Cells["A1"].Value = "RowNumber";
                pressurePipeWorksheet.Cells["B1"].Columns.Hidden = true;
                pressureFittingWorkSheet.Cells["A1"].Value = "RowNumber";
                pressureFittingWorkSheet.Cells["B1"].Columns.Hidden = true;
                pressureAppurtenanceWorkSheet.Cells["A1"].Value = "RowNumber";
                pressureAppurtenanceWorkSheet.Cells["B1"].Columns.Hidden = true;

                if (!isPipeSelected)
                {
                    // When all parts were exported to the main sheet, only that sheet is kept.
                    pressureFittingWorkSheet.Delete();
                    pressureAppurtenanceWorkSheet.Delete();
                }

                workbook.SaveAs(path, FileFormat.OpenXMLWorkbook);

                return true;
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user before it is logged, and the caller sees
                // only false.
                MessageHandler.ShowMessage(ex.Message, MessageBoxIcon.Error);
                ((AddIn)Commands.GetAddIn()).FileLogger.LogException(ex);
                return false;
            }
        }

        /// <summary>
        /// to be used to get a name to be return based on if there is a worksheet in the workbook with the name, or else return the given name.
        /// </summary>
        /// <param name="workbook">work book.</param>
        /// <param name="name">proposed name.</param>
        /// <returns>retunrns a name based on existing names in the workbook.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetName(IWorkbook workbook, string name)
        {
            // A clash adds a timestamp with one-second resolution, for example "Pipes"
            // becomes "Pipes240131142530". If that name is also taken, a counter is appended.
            if (workbook.Worksheets.Cast<SpreadsheetGear.IWorksheet>().Where(x => x.Name == name).Count() > 0)
            {
                // The stamp has one-second resolution, so two clashes within the same second
                // produce the same stamped name, and the loop below tells them apart.
                var stamped = $"{name}{DateTime.Now.ToString("yyMMddHHmmss")}";
                var candidate = stamped;
                // The first candidate tried is the stamped name itself. The counter starts at 1,
                // and the loop ends at the first candidate that the Worksheets indexer doesn't
                // find.
                for (int n = 1; workbook.Worksheets[candidate] != null; n++)
                    candidate = stamped + n.ToString();
                return candidate;
            }
            // If no sheet has exactly this name (compared case-sensitively here), the proposed
            // name is returned unchanged.
            return name;
        }

        /// <summary>
        /// to write data to cells.
        /// </summary>
        /// <param name="range">cell to be wrote to.</param>
        /// <param name="value">value be inserted.</param>
        /// <param name="isHeader">customize the cell for headers.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDataToCell(IRange range, object value, bool isHeader)
        {
            // Caption cells are bold at 10 points and data cells plain at 9 points. The formatting
            // is set before the value, and both apply to every cell in range.
            range.Font.Bold = isHeader;
            range.Font.Size = isHeader ? 10 : 9;

            range.Value = value;
        }

        /// <summary>
        /// to write list of properties into the sheet.
        /// </summary>
        /// <param name="row">starting row number.</param>
        /// <param name="col">starting coulumn number</param>
        /// <param name="worksheet">worksheet in which the data needs to be wrote.</param>
        /// <param name="propertyItems">list of {group_propertyname} that has to be added into first row.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteDataToSheet(int row, int col, IWorksheet worksheet, List<PropertyItem> propertyItems)
        {
            // Add keys and attributes to sheet.
            WriteDataToCell(worksheet.Cells[row, col], "RowNumber", true);
            // Caption i goes to column col + i + 1, after the RowNumber caption at col.
            // WriteNetworkPartsToSheet uses the same offset, so a part's values line up with these
            // captions only when both receive the same list in the same order.
            for (int i = 0; i < propertyItems.Count; i++)
            {
                var hdrValue = propertyItems[i].DisplayName;

                // Underscores in the display name are rewritten, comparing only the last
                // underscore and the last space. When the last space sits right after the last
                // underscore, underscores are dropped, e.g. "Invert_ Depth" becomes "Invert
                // Depth". Otherwise each underscore becomes a space, e.g. "Start_Invert_Level"
                // becomes "Start Invert Level".
                var last_underscore = hdrValue.LastIndexOf("_");
                if (last_underscore != -1)
                {
                    var previousChar = hdrValue.LastIndexOf(" ");
                    if (previousChar != -1 && previousChar == last_underscore + 1)
                    {
                        hdrValue = hdrValue.Replace("_", "");
                    }
                    else
                    {
                        hdrValue = hdrValue.Replace("_", " ");
                    }
                }

                // In groups whose name contains the localized IDF input or catchment text, every
                // underscore is removed from the raw display name, overriding the result above.
                // For example, "Runoff_Coefficient" becomes "RunoffCoefficient". Group must be
                // non-null here.
                var grpname = propertyItems[i].Group.Name.ToString();
                if (grpname.Contains(LocalizationHelper.GetString(ResourceKey.IDF_Input)) || grpname.Contains(LocalizationHelper.GetString(ResourceKey.Catchment)))
                {
                    hdrValue = propertyItems[i].DisplayName.Replace("_", "");
                }

                WriteDataToCell(worksheet.Cells[row, col + (i + 1)], hdrValue, true);
            }
        }

        /// <summary>
        /// Sythentic method to read datarow.
        /// </summary>
        /// <param name="properties">The properties table.</param>
        /// <param name="id">The id to fetch.</param>
        /// <param name="key">The variable to fetch.</param>
        /// <returns>returns the value if not null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object ReadRow(DataTable properties, long id, string key)
        {
            // Rows.Find searches by primary key, so the table needs a primary key on the part id,
            // or DataTable throws. A missing row yields null. A found row returns the named
            // column, which throws if no such column exists and gives DBNull for an empty field.
            var dr = properties.Rows.Find(id);
            return dr != null ? dr[key] : null;
        }

		/// <summary>
		/// To update the network pipes to the sheet.
		/// </summary>
		/// <param name="idrow">row following the header row.</param>
		/// <param name="row">startRow.</param>
		/// <param name="col">startCol.</param>
		/// <param name="worksheet">worksheet to work upon.</param>
		/// <param name="part">part to add to excel.</param>
		/// <param name="properties">properties to add against the parts.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteNetworkPartsToSheet(int idrow, int row, int col, IWorksheet worksheet, PipeNetworkPart part, List<PropertyItem> properties, DataTable dt, List<CustomCellValue> rowCustomData)
        {
            //add row number
            WriteDataToCell(worksheet.Cells[row, col], part.NetworkPartId.ToString(), false);

            // For a custom part with no custom cell value recorded for its id, the method returns
            // right after the id cell if that cell reads back as the id string. The part's
            // property cells in this row then keep whatever they already held.
            if (part.IsCustomPart && !rowCustomData.Any(c => c.RowId == part.NetworkPartId))
            {
                if (worksheet.Cells[row, col].Value?.ToString() == part.NetworkPartId.ToString())
                    return;
            }

            // Property i is written to column col + i + 1, the same offset that WriteDataToSheet
            // uses for its caption.
            for (int colInner = 0; colInner < properties.Count; colInner++)
            {
                var skipValue = false;

                // dont overwirte, if only keeping it as custom property and it has not any custom value.
                if (properties[colInner].IsCustomProperty && !rowCustomData.Any(c => c.ColumnName == properties[colInner].Name))
                {
                    // Column-based filtering
                    var propval = worksheet.Cells[idrow - 1, col + (colInner + 1)].Value;
                    // A custom property with no custom value for its Name is decided by the
                    // caption in row idrow - 1. If that caption equals the display name as is,
                    // with underscores as spaces, or with underscores removed, the cell is left
                    // untouched; otherwise null is written to it. For example, "Pipe_Note" matches
                    // "Pipe_Note", "Pipe Note" and "PipeNote".
                    if (propval?.ToString() == properties[colInner].DisplayName || propval?.ToString() == properties[colInner].DisplayName.Replace("_", " ") || propval?.ToString() == properties[colInner].DisplayName.Replace("_", "")) continue;
                    skipValue = true;
                }

                // Values come from the excelpropertydata table, found by part id and display name.
                // With no table, or for a skipped custom column, the cell gets null.
                var value = !skipValue && dt != null ? ReadRow(dt, part.NetworkPartId, properties[colInner].DisplayName) : null;
                WriteDataToCell(worksheet.Cells[row, col + (colInner + 1)], value, false);
                // Only non-blank values are colored. A DBNull from ReadRow converts to an empty
                // string and leaves the cell uncolored.
                if (!string.IsNullOrWhiteSpace(value?.ToString()))
                    Common.ApplyColorToCell(worksheet.Cells[row, col + (colInner + 1)], properties[colInner]);
            }
        }

        /// <summary>
        /// To update the pressure network parts to the sheet.
        /// </summary>
        /// <param name="idrow">row following the header row.</param>
        /// <param name="row">startRow.</param>
        /// <param name="col">startCol.</param>
        /// <param name="worksheet">worksheet to work upon.</param>
        /// <param name="part">part to add to excel.</param>
        /// <param name="properties">properties to add against the parts.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteNetworkPartsToSheet(int idrow, int row, int col, IWorksheet worksheet, PressureNetworkPart part, List<PropertyItem> properties, DataTable dt, List<CustomCellValue> rowCustomData)
        {
            //add row number
            WriteDataToCell(worksheet.Cells[row, col], part.NetworkPartId.ToString(), false);

            // These are the same steps as the gravity overload. A custom part with no custom value
            // for its id keeps its property cells once the id cell reads back as the id.
            if (part.IsCustomPart && !rowCustomData.Any(c => c.RowId == part.NetworkPartId))
            {
                if (worksheet.Cells[row, col].Value?.ToString() == part.NetworkPartId.ToString())
                    return;
            }

            // The columns follow the property order used for the sheet's captions, at offset col +
            // i + 1.
            for (int colInner = 0; colInner < properties.Count; colInner++)
            {
                var skipValue = false;

                // dont overwirte, if only keeping it as custom property and it has not any custom value.
                if (properties[colInner].IsCustomProperty && !rowCustomData.Any(c => c.ColumnName == properties[colInner].Name))
                {
                    // Column-based filtering
                    var propval = worksheet.Cells[idrow - 1, col + (colInner + 1)].Value;
                    // A custom property with no custom value keeps its existing cell when the
                    // caption in row idrow - 1 matches the display name in any of the three
                    // spellings. Otherwise null is written to the cell.
                    if (propval?.ToString() == properties[colInner].DisplayName || propval?.ToString() == properties[colInner].DisplayName.Replace("_", " ") || propval?.ToString() == properties[colInner].DisplayName.Replace("_", "")) continue;
                    skipValue = true;
                }

                // The value is looked up by part id and display name, and is null when there is no
                // table or the column is skipped.
                var value = !skipValue && dt != null ? ReadRow(dt, part.NetworkPartId, properties[colInner].DisplayName) : null;
                WriteDataToCell(worksheet.Cells[row, col + (colInner + 1)], value, false);
                // Blank values, including DBNull, are written without coloring.
                if (!string.IsNullOrWhiteSpace(value?.ToString()))
                    Common.ApplyColorToCell(worksheet.Cells[row, col + (colInner + 1)], properties[colInner]);
            }
        }

        /// <summary>
        /// To get the datatable from sheets.
        /// </summary>
        /// <param name="worksheet">worksheet to work upon.</param>
        /// <returns>returns the datatable from sheet</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataTable GetSheetDataTable(IWorksheet worksheet)
        {
            // First time reading, just to fetch columns
            DataTable dt = new DataTable();

            // The known part attributes decide which captions become columns in the first pass.
            List<PartAttribute> existingHdrColumns = new PartAttribute().GetAttributes().ToList();

            // headerRowIndex will hold the first data row, one below the row containing RowNumber.
            // If no such caption exists it stays -1, and the table comes back with no columns and
            // no rows.
            var headerRowIndex = -1;
            var hasHeaderRow = false;

            // Find the header row containing RowNumber, remember it in headerRowIndex and parse the headers
            for (int curRow = worksheet.UsedRange.Row; curRow < worksheet.UsedRange.Row + worksheet.UsedRange.RowCount; curRow++)
            {
                // Iterate through each row's cell
                for (int curCol = worksheet.UsedRange.Column; curCol < worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount; curCol++)
                {
                    // The match is case-insensitive and needs the whole cell text to be RowNumber.
                    // The first row that has it, scanning top to bottom within the used range,
                    // becomes the caption row.
                    var curColOfRow = worksheet.Cells[curRow, curCol].Value;
                    if (curColOfRow != null && curColOfRow.ToString().ToLower() == "RowNumber".ToLower())
                    {
                        hasHeaderRow = true;
                        break;
                    }
                }

                if (hasHeaderRow)
                {
                    // Row indexes are zero-based, so a caption row at the top of the sheet gives
                    // headerRowIndex 1, which still passes the > 0 test below.
                    headerRowIndex = curRow + 1;
                    for (int curCol = worksheet.UsedRange.Column; curCol < worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount; curCol++)
                    {
                        var curColOfRow = worksheet.Cells[curRow, curCol].Value;

                        if (curColOfRow != null)
                        {
                            // The caption is cleaned and split into a group part and a name part.
                            // The column name is the upper-cased group, a space and the name, with
                            // trailing spaces trimmed, so an empty name part reduces it to the
                            // group alone.
                            var inputValue = curColOfRow.ToString().RemoveIllegalCharacters();
                            // Split header into group & Name.
                            Tuple<string, string> colInfo = inputValue.GetHeaderColumnInfo();

                            string curColCleaned = (colInfo.Item1.ToUpper() + " " + colInfo.Item2).TrimEnd();

                            // In this pass, columns are created only for the RowNumber caption and
                            // for captions whose group part equals an attribute name, with
                            // underscores read as spaces and both sides upper-cased. A repeated
                            // name is added once.
                            if (curColCleaned.ToLower() == "RowNumber".ToLower() || existingHdrColumns.Any(x => x.Name.Replace("_", " ").ToUpper().Equals(colInfo.Item1.ToUpper())))
                            {
                                if (!dt.Columns.Contains(curColCleaned))
                                {
                                    dt.Columns.Add(curColCleaned);
                                }
                            }
                        }

                    }

                    // Only the first caption row found is parsed, and later rows are not searched.
                    break;
                }
            }

            // Second time reading, to fetch actual table
            if (headerRowIndex > 0)
            {
                // The loop reads as many rows as the used range holds, starting below the caption
                // row, so it can run past the used range's end. Those extra rows read empty and
                // are dropped by the RowNumber check.
                for (int row = headerRowIndex; row < headerRowIndex + worksheet.UsedRange.RowCount; row++)
                {
                    DataRow nextRow = dt.NewRow();

                    for (int col = worksheet.UsedRange.Column; col < worksheet.UsedRange.Column + worksheet.UsedRange.ColumnCount; col++)
                    {
                        // Each value's column is chosen by the caption in the caption row, read
                        // again as raw upper-cased text rather than the cleaned name from the
                        // first pass.
                        var curHdr = worksheet.Cells[headerRowIndex - 1, col].Value;
                        if (curHdr != null)
                        {
                            var hdrvalue = curHdr.ToString().ToUpper();

                            //if hdrvalue is just "rownumber" or something else
                            if (hdrvalue.Contains("_"))
                            {
                                // Captions containing an underscore are validated with the
                                // RowNumber already placed in this row, and columns are processed
                                // left to right. If the RowNumber column lies to the right, the id
                                // reads as empty, parses as 0, and the value is skipped unless a
                                // part with id 0 exists.
                                if (!IsValidHeaderValue(hdrvalue, Convert.ToString(nextRow["RowNumber"])))
                                {
                                    continue;
                                }

                                // A validated underscore caption that the first pass did not add
                                // becomes a new upper-cased column the first time it validates.
                                if (!dt.Columns.Contains(hdrvalue))
                                {
                                    dt.Columns.Add(hdrvalue.ToUpper());
                                }
                            }

                            // DataTable matches column names without regard to case, so a caption
                            // that matches an existing column in a different case still fills it.
                            // Captions with no column are ignored.
                            if (dt.Columns.Contains(hdrvalue))
                                nextRow[hdrvalue.ToUpper()] = worksheet.Cells[row, col].Value;

                        }
                    }

                    // RowNumber is mandatory, if it is empty, the row is skipped.
                    if (nextRow["RowNumber"] != null && !string.IsNullOrEmpty(nextRow["RowNumber"].ToString()))
                        dt.Rows.Add(nextRow);
                }
            }

            // All added rows are marked Unchanged, so the returned table has no pending changes.
            dt.AcceptChanges();
            return dt;
        }

        /// <summary>
        /// To validate header values.
        /// </summary>
        /// <param name="property">the property to verify.</param>
        /// <param name="possibleId">The row number.</param>
        /// <returns>returns true if valid.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsValidHeaderValue(string property, string possibleId)
        {
            // An id that doesn't parse leaves 0, and the lookup below then searches for a part
            // with id 0.
            var id = 0L;
            long.TryParse(possibleId, out id);
            // The row must belong to a part in Common.PipeNetworkParts, or the value is rejected.
            var norow = Common.PipeNetworkParts.Where(x => x.NetworkPartId == id).FirstOrDefault();
            if (norow == null)
            {
                return false;
            }

            // Only structure attributes outside the Pipe_In, Pipe_Out and Calculated_Fields groups
            // qualify. An attribute qualifies when its display name equals the caption after
            // special and illegal characters are removed, upper-cased and trimmed. A catchment
            // attribute also qualifies when its name without underscores equals the caption's
            // group part.
            var colInfo = property.GetHeaderColumnInfo();
            var noprop = Common.PartAttributes.Where(x =>
                x.AttributeGroup != AttributeGroup.Pipe_In
                && x.AttributeGroup != AttributeGroup.Pipe_Out
                && x.AttributeGroup != AttributeGroup.Calculated_Fields
                && x.NetworkType == NetworkType.Structure
                && (x.DisplayName.ToUpper().Equals(property.RemoveSpecialChars().ToUpperCase().Trim().RemoveIllegalCharacters())
                || (x.AttributeGroup.Equals(AttributeGroup.Catchment) && x.Name.Replace("_", "").ToUpper().Trim().Equals(colInfo.Item1))))
                .FirstOrDefault();
            if (noprop == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method to read worksheet to datatable.
        /// </summary>
        /// <param name="range">range from which the datatable needs to be extracted.</param>
        /// <param name="lstProps">list of customer requested properties.</param>
        /// <param name="flags">flags for datatable extraction</param>
        /// <returns>returns the datatable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DataTable GetSheetDataTable(SpreadsheetGear.IRange range, List<PropertyItem> lstProps, GetDataFlags flags)
        {
            // The range supplies only its bounds. Values are read through the worksheet's advanced
            // IValues interface, indexed by sheet row and column.
            IWorksheet worksheet = range.Worksheet;
            IRange cells = worksheet.Cells;
            IValues allValues = (IValues)worksheet;

            List<PartAttribute> partAttributes = new PartAttribute().GetAttributes().ToList();

            // A non-null property list replaces the known attributes, so the type lookup below
            // uses only the caller's properties, matched by Name.
            if (lstProps != null)
            {
                partAttributes = new List<PartAttribute>();
                lstProps.ForEach(p => partAttributes.Add(new PartAttribute() { Id = p.Id, Name = p.Name, DataType = p.DataType }));
            }

            DataTable dt = new DataTable();

            int firstRow = range.Row;
            int firstColumn = range.Column;
            // columnCount holds the range's row count and rowCount holds its column count, and
            // lastRow and lastColumn are built from them to match. For B2:D10 this gives firstRow
            // 1, firstColumn 1, columnCount 9, rowCount 3, lastRow 9 and lastColumn 3.
            int columnCount = range.RowCount;
            int rowCount = range.ColumnCount;
            int lastRow = firstRow + columnCount - 1;
            int lastColumn = firstColumn + rowCount - 1;

            // Generate Columns
            int curRow = firstRow;
            // With NoColumnHeaders, every row is data, and columns are named from the localized
            // Column text plus a 1-based position, such as Column1 and Column2.
            if ((flags & GetDataFlags.NoColumnHeaders) != 0)
            {
                for (int col = firstColumn; col <= lastColumn; col++)
                {
                    string headerName = LocalizationHelper.GetString(ResourceKey.Column) + (col - firstColumn + 1).ToString();
                    headerName = GetRenamedHeader(dt, headerName);
                    dt.Columns.Add(headerName);
                }
            }
            else
            {
                for (int col = firstColumn; col <= lastColumn; col++)
                {
                    // Otherwise the first range row supplies the displayed text as names,
                    // deduplicated through GetRenamedHeader. An empty caption goes to Columns.Add,
                    // which gives it a default ColumnN name.
                    string headerName = cells[curRow, col].Text;
                    headerName = GetRenamedHeader(dt, headerName);
                    dt.Columns.Add(headerName);
                }

                // Moving past the caption row makes curRow the first data row for both the type
                // pass and the row loop.
                curRow++;
            }

            // Calculate column data types
            if (((flags & GetDataFlags.NoColumnTypes) == 0) && (curRow <= lastRow))
            {
                // Types are set only when NoColumnTypes is clear and at least one data row exists.
                // Otherwise every column keeps DataColumn's default string type.
                for (int col = firstColumn; col <= lastColumn; col++)
                {
                    DataColumn dataCol = dt.Columns[col - firstColumn];
                    if ((flags & GetDataFlags.FormattedText) != 0)
                        dataCol.DataType = typeof(string);
                    else
                    {
                        // Each column takes its type from the first non-empty cell that
                        // GetCellValueFromColumn finds. A column with no value in the scanned rows
                        // keeps the string default.
                        IValue value = GetCellValueFromColumn(allValues, lastRow, col);
                        if (value != null)
                        {
                            // An attribute whose Name equals the column name decides the type, and
                            // the sampled cell's type is then ignored. Integer attributes also map
                            // to double, and other data types leave the string default.
                            PartAttribute attri = partAttributes.Where(p => p.Name == dataCol.ColumnName)?.FirstOrDefault();

                            if (attri != null)
                            {
                                switch (attri.DataType)
                                {
                                    case AttributeDataType.StringAttribute:
                                        dataCol.DataType = typeof(string);
                                        break;
                                    case AttributeDataType.DoubleAttribute:
                                    case AttributeDataType.IntegerAttribute:
                                        dataCol.DataType = typeof(double);
                                        break;
                                    case AttributeDataType.BooleanAttribute:
                                        dataCol.DataType = typeof(bool);
                                        break;
                                    default:
                                        break;
                                }

                                continue;
                            }

                            // Without a matching attribute, the sampled cell's type picks double,
                            // string or bool, and error cells count as text.
                            switch (value.Type)
                            {
                                case SpreadsheetGear.Advanced.Cells.ValueType.Number:
                                    dataCol.DataType = typeof(double);
                                    break;

                                case SpreadsheetGear.Advanced.Cells.ValueType.Text:
                                case SpreadsheetGear.Advanced.Cells.ValueType.Error:
                                    dataCol.DataType = typeof(string);
                                    break;

                                case SpreadsheetGear.Advanced.Cells.ValueType.Logical:
                                    dataCol.DataType = typeof(bool);
                                    break;
                            }
                        }
                    }
                }
            }

            // Create rows
            if ((flags & GetDataFlags.FormattedText) != 0)
            {
                // FormattedText rows hold each cell's displayed text, so numbers appear as
                // formatted strings. The same array is refilled for each row, and Rows.Add copies
                // its values into a new row.
                string[] values = new string[rowCount];

                for (; curRow <= lastRow; curRow++)
                {
                    // Hidden rows are skipped. The check reads column A of the row, and hiding
                    // applies to the whole row.
                    if (cells[curRow, 0].Rows.Hidden==true)
                    {
                        continue;
                    }

                    for (int col = firstColumn; col <= lastColumn; col++)
                    {
                        string strVal = cells[curRow, col].Text;
                        values[col - firstColumn] = strVal;
                    }

                    dt.Rows.Add(values);
                }
            }
            else
            {
                // Otherwise cells keep their raw values: numbers as double, text as string,
                // logicals as bool, and errors as their upper-cased name wrapped in # and !. Empty
                // cells give null.
                object[] values = new object[rowCount];

                for (; curRow <= lastRow; curRow++)
                {
                    if (cells[curRow, 0].Rows.Hidden == true)
                        continue; //ignore this row if user has hidden it.
                    {
                        for (int col = firstColumn; col <= lastColumn; col++)
                        {
                            IValue cellValue = allValues[curRow, col];
                            DataColumn column = dt.Columns[col - firstColumn];
                            object cellObject = null;

                            if (cellValue != null)
                            {
                                switch (cellValue.Type)
                                {
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Number: cellObject = cellValue.Number; break;
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Text: cellObject = cellValue.Text; break;
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Logical: cellObject = cellValue.Logical; break;
                                    case SpreadsheetGear.Advanced.Cells.ValueType.Error:
                                        cellObject = "#" + cellValue.Error.ToString().ToUpper() + "!";
                                        break;
                                }
                            }

                            values[col - firstColumn] = cellObject;
                        }

                        // Rows.Add throws when a value can't be converted to its column's inferred
                        // type, for example text in a column that was typed double.
                        dt.Rows.Add(values);
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// To get the first non empty value of a column.
        /// </summary>
        /// <param name="allValues">values of the worksheet.</param>
        /// <param name="lastRow">last row.</param>
        /// <param name="col">column.</param>
        /// <returns>Returns the first value found in the column, else null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IValue GetCellValueFromColumn(IValues allValues, int lastRow, int col)
        {
            // The scan starts at worksheet row index 1, whatever the range's first row, runs to
            // lastRow, and returns the first cell holding any value.
            for (int tempRow = 1; tempRow <= lastRow; tempRow++)
            {
                if (allValues[tempRow, col] != null)
                {
                    return allValues[tempRow, col];
                }
            }

            // A column that is empty across those rows gives null, which the caller treats as
            // having no type information.
            return null;
        }

        //if there are any duplicate columns, ensure we create a different column name.
        /// <summary>
        /// If there are any duplicates, return non duplicate value.
        /// </summary>
        /// <param name="dt">datatable.</param>
        /// <param name="columnName">proposed column name.</param>
        /// <returns>retunrs the valid column name that does not exists in datatable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetRenamedHeader(DataTable dt, string columnName)
        {
            List<string> columnNames = new List<string>();

            foreach (DataColumn column in dt.Columns)
            {
                columnNames.Add(column.ColumnName.Trim());
            }
            // The suffix starts at the count of exact matches among the trimmed existing names and
            // grows until the table, which compares names without regard to case, holds no such
            // name. A second "Depth" becomes "Depth1", a third "Depth2". The incoming name itself
            // is not trimmed before it is compared.
            int aa = columnNames.Where(x => x==columnName).Count();
            if (aa > 0 || dt.Columns.Contains(columnName))
            {
                // When the clash is only in case or spacing, such as an existing "depth" for an
                // incoming "Depth", the exact count is 0 and the suffix starts at 1, giving
                // "Depth1".
                if (aa == 0) aa = 1;
                while (dt.Columns.Contains(columnName + aa.ToString())) aa++;
                // The number is appended to the untrimmed incoming name, with no separator.
                return columnName + aa.ToString() ;
            }
            else
                return columnName;
        }
    }
}
