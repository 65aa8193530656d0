using TELBEZO.CIM.PipePlanner.ViewModels;
using SpreadsheetGear;
using System;
using System.Linq;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.Windows
{
    /// <summary>
    /// Interaction logic for SelectExportStartingCell.xaml
    /// </summary>
    public partial class SelectExportStartingCellWindow : Window
    {
        // This is the singleton instance
        private static SelectExportStartingCellWindow mInstance = null;

        // This is the display mode for the window
        private readonly bool mIsPipes = true;

        /// <summary>
        /// This property returns the singleton instance
        /// </summary>
        internal static SelectExportStartingCellWindow Instance => mInstance;

        /// <summary>
        /// This property is the returned output for the start cell of the generated pipe data
        /// </summary>
        public string PipeStartCell { get; private set; }

        /// <summary>
        /// This property is the returned output for the start cell of the generated structure data
        /// </summary>
        public string StructureStartCell { get; private set; }

        /// <summary>
        /// This property is the sheet name to use inside the excel file
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>
        /// This constructor initializes the UI components
        /// </summary>
        /// <param name="_isPipes">true if we are exporting pipes, false if structures</param>
        public SelectExportStartingCellWindow( bool _isPipes, string _excelFileName, string _sheetName )
        {
            // The instance is published before InitializeComponent, so Instance is non-null even
            // if component setup throws.
            mIsPipes = true;
            mInstance = this;

            this.InitializeComponent();
            // The mode is assigned after InitializeComponent, so any handler fired during
            // component setup sees pipe mode.
            mIsPipes = _isPipes;

            SheetName = _sheetName;

            // Set the data context of the window
            this.DataContext = new ViewModelSelectStartingCell( _excelFileName );
        }

        /// <summary>
        /// This event loads in the file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            ( ( ViewModelSelectStartingCell )this.DataContext ).FillGrid( wbSelectCell, SheetName );
        }

        /// <summary>
        /// This click event applies the mouse event to the selected cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdTemplatePath_GotFocus( object sender, RoutedEventArgs e )
        {
            // The button and the in-grid edit attempt both commit the active cell and close the
            // dialog.
            GridMouseEventHandler();
        }

        /// <summary>
        /// This event handles events when column cells are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wbSelectCell_CellBeginEdit( object sender, SpreadsheetGear.Windows.Controls.CellBeginEditEventArgs e )
        {
            // Cancelling the edit keeps the workbook unchanged; a double-click or typing into a
            // cell acts as choosing that cell.
            e.Cancel = true;
            GridMouseEventHandler();
        }

        /// <summary>
        /// This method retrieves the cell values from either the selected cells or click event and parses it to store to the variable
        /// </summary>
        private void GridMouseEventHandler()
        {
            try
            {
                // The workbook view must be locked before ActiveCell is read from this thread; the
                // finally block always releases it.
                wbSelectCell.GetLock();
                if ( wbSelectCell.ActiveCell != null )
                {
                    // An absolute address like "$C$5" splits into "", "C" and "5", so joining
                    // parts 1 and 2 gives "C5". A multi-part address without exactly two '$' would
                    // throw here.
                    string[] holdVal = wbSelectCell.ActiveCell.ToString().Split( '$' );
                    if ( mIsPipes )
                    {
                        // Only the property for the current mode is set; the other stays null for
                        // the caller.
                        PipeStartCell = holdVal[ 1 ] + holdVal[ 2 ];
                    }
                    else
                    {
                        StructureStartCell = holdVal[ 1 ] + holdVal[ 2 ];
                    }
                }
            }
            finally
            {
                wbSelectCell.ReleaseLock();
                // Set in finally, so the dialog closes with a true result even when no cell was
                // read or parsing failed; callers should check the start cell for null.
                this.DialogResult = true;
            }
        }
    }
}
