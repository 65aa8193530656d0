/*
 * Represents one spreadsheet row as an ordered list of cells owned by a Spreadsheet. Constructing
 * a row registers it in the parent's Rows list, so creating a row also adds it.
 */
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Xml.Serialization;
using TELBEZO.RET.ScheduleXL.Properties;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;
using Element = Autodesk.Revit.DB.Element;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.RET.ScheduleXL {
    [System.Reflection.Obfuscation( Feature = "renaming", Exclude = true )]
    // Summary:
    //      Custom class for storing cell width and height information
    internal partial class TableRow {
        private readonly Spreadsheet _parent;
        internal RowType _rowType = RowType.Undefined;
        private List<TableCell> _cells;

        /// <summary>
        /// A negative rowIdx appends the row. Any other value inserts it at that position and
        /// shifts later rows down; an index past Rows.Count makes List.Insert throw.
        /// </summary>
        internal TableRow( Spreadsheet parent, int rowIdx = -1, RowType t = RowType.Undefined ) {
            _parent = parent;

            // add it to the list of rows
            if( rowIdx < 0 ) {
                _parent.Rows.Add( this );
            } else {
                _parent.Rows.Insert( rowIdx, this );
            }

            _cells = new List<TableCell>();
            _rowType = t;
        }

        internal Spreadsheet Parent { get { return _parent; } }

        internal List<TableCell> Cells => _cells;

        internal TableCell this[int idx] { get { return _cells[idx]; } }

        internal int CellCount { get { return _cells.Count; } }

        internal void CopyRange( Spreadsheet spreadsheet, int columnIdx, int count ) {
            // The new row adds itself to the end of the target spreadsheet and takes this row's
            // type. For columnIdx 2 and count 3, it receives cells 2, 3 and 4; a count of 0 still
            // adds an empty row.
            TableRow row = new TableRow( spreadsheet, -1, _rowType );

            for( int c = columnIdx; c < columnIdx + count; c++ ) {
                row.Cells.Add( _cells[c] );
            }
        }

        internal void DontAutoFit() {
            foreach( var cell in _cells ) {
                cell.SetAutoFit( false );
            }
        }

        internal void HideColumns() {
            foreach( var cell in _cells ) {
                cell.Hide();
            }
        }
    }

}
