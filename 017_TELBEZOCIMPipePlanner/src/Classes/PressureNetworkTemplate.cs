/*
 * Holds a pressure network sheet template as plain settable properties: which networks, columns
 * and rows are chosen, the target Excel file, per-tab column order, export sheet names and start
 * cells, sort choices and the layout of the parts and properties grids. No logic runs here.
 */
using TELBEZO.CIM.PipePlanner.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// Template for Pressure network list columns on the sheet
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class PressureNetworkTemplate
    {
        /// <summary>
        /// These three lists have no initializer, so they are null until assigned.
        /// </summary>
        public List<long> SelectedNetworks { get; set; }
        public List<int> Columns { get; set; }
        public List<PipeNetworkRow> Rows { get; set; }
        public string ExcelFileName { get; set; }
        /// <summary>
        /// The per-tab column-order lists start empty, not null.
        /// </summary>
        public List<string> ColumnsOrderInAllTab { get; set; } = new List<string>();
        public List<string> ColumnsOrderInPipeTab { get; set; } = new List<string>();
        public List<string> ColumnsOrderInFittingTab { get; set; } = new List<string>();
        public List<string> ColumnsOrderInAppurtenanceTab { get; set; } = new List<string>();
        public int SelectedSheetWritingOption { get; set; }
        /// <summary>
        /// Headers are exported unless this is set to false.
        /// </summary>
        public bool IsExportHeader { get; set; } = true;
        public bool IsFittingOrPipeChecked { get; set; }
        public PressureNetworkWorkSheet SelectedTabIndex { get; set; }
        /// <summary>
        /// The parts grid starts 250 wide.
        /// </summary>
        public double PartsGridWidth { get; set; } = 250;
        public Visibility PartsGridVisibility { get; set; }
        public Visibility PropertiesGridVisibility { get; set; }
        public List<CustomCellValue> CustomCellValues { get; set; } = new List<CustomCellValue>();
        public string PipeExportSheetName { get; set; }
        public string FittingExportSheetName { get; set; }
        public string AppurtenanceExportSheetName { get; set; }
        /// <summary>
        /// Start cells are kept as free text; nothing here checks their form.
        /// </summary>
        public string AppurtenanceStartCell { get; set; }
        public string FittingStartCell { get; set; }
        public string PipeStartCell { get; set; }
        public string SortColumn { get; set; }
        public SortOrder SortOrder { get; set; }
        /// <summary>
        /// The parts grid keeps its own sort column and direction, separate from SortColumn and
        /// SortOrder.
        /// </summary>
        public string PartsGridSortColumn { get; set; }
        public ListSortDirection PartsGridSortOrder { get; set; }
    }
}
