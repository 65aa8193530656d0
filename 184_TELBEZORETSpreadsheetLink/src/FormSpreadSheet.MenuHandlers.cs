/*
 * Routes the spreadsheet window's click events to the form's action methods, and handles cell
 * edits, window closing and deferred formula updates. Most click handlers only call one action
 * method. Many actions are reached from two or three handlers, so those handlers behave the same.
 * When a committed cell entry is recognised as a calculated parameter, the cell is put in
 * formulaQueue and timer1 is started. The tick handler later updates the fill formula status of
 * each queued range, then empties the queue and stops the timer. Closing saves the window geometry
 * and, when closing is not allowed, hides the form instead.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

using System;
using System.Windows.Forms;

using TELBEZO;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormSpreadSheet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every method here carries NoInlining, so the JIT keeps each one as a separate method
        /// with its own stack frame. This handler and ToggleWorksheetProtection2_Click both call
        /// ToggleWorksheetProtection, so the two controls give the same result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ToggleWorksheetProtection_Click ( object sender , EventArgs e )
        {
        	ToggleWorksheetProtection () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ShowSettings_Click ( object sender , EventArgs e )
        {
        	// ShowSettings_Click and ShowSettings2_Click make this same call.
        	ShowSettings () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void RenameWorksheet_Click ( object sender , EventArgs e )
        {
        	// RenameWorksheet_Click and RenameWorksheet2_Click both rename the active worksheet
        	// through the same method, so a change to rename behaviour belongs in
        	// RenameActiveWorksheet, not here.
        	RenameActiveWorksheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void AddElement_Click ( object sender , EventArgs e )
        {
        	// AddElement2_Click makes the same call, so both handlers add a single element in the
        	// same way.
        	AddSingleElement () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void OpenSpreadsheet_Click ( object sender , EventArgs e )
        {
        	// Supplies Common.UserSettings2DS as the only argument. OpenSpreadsheet2_Click makes
        	// the identical call, so both open paths receive the same settings object.
        	OpenSpreadsheetFromFile ( Common.UserSettings2DS ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void AddProjectParameter_Click ( object sender , EventArgs e )
        {
        	// Project and shared parameters have one handler each, and each calls its own add
        	// method.
        	AddSingleProjectParameter () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void AddSharedParameter_Click ( object sender , EventArgs e )
        {
        	AddSingleSharedParameter () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Cut_Click ( object sender , EventArgs e )
        {
        	// Cut, copy, paste and select all each have two handlers, this one and a ...2_Click
        	// twin further down. Both handlers call the same Send method.
        	SendCutKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Copy_Click ( object sender , EventArgs e )
        {
        	SendCopyKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Paste_Click ( object sender , EventArgs e )
        {
        	SendPasteKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ClearContents_Click ( object sender , EventArgs e )
        {
        	// ClearContents_Click and ClearContents2_Click both call ClearWorksheetContents.
        	ClearWorksheetContents () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void RenameWorksheet2_Click ( object sender , EventArgs e )
        {
        	RenameActiveWorksheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void SelectAll_Click ( object sender , EventArgs e )
        {
        	SendSelectAllKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Undo_Click ( object sender , EventArgs e )
        {
        	// Undo has two handlers, this one and Undo2_Click, while Redo_Click is the only
        	// handler that calls Redo.
        	Undo () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void OpenSpreadsheet2_Click ( object sender , EventArgs e )
        {
        	OpenSpreadsheetFromFile ( Common.UserSettings2DS ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Undo2_Click ( object sender , EventArgs e )
        {
        	Undo () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void AddElement2_Click ( object sender , EventArgs e )
        {
        	AddSingleElement () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Cut2_Click ( object sender , EventArgs e )
        {
        	SendCutKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Copy2_Click ( object sender , EventArgs e )
        {
        	SendCopyKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Paste2_Click ( object sender , EventArgs e )
        {
        	SendPasteKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ClearContents2_Click ( object sender , EventArgs e )
        {
        	ClearWorksheetContents () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void SelectAll2_Click ( object sender , EventArgs e )
        {
        	SendSelectAllKeys () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Redo_Click ( object sender , EventArgs e )
        {
        	Redo () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DuplicateWorksheet_Click ( object sender , EventArgs e )
        {
        	// DuplicateWorksheet and AddWorksheet each have a single handler, while deleting a
        	// worksheet has two.
        	DuplicateWorksheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ToggleWorksheetProtection2_Click ( object sender , EventArgs e )
        {
        	ToggleWorksheetProtection () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void AddWorksheet_Click ( object sender , EventArgs e )
        {
        	AddWorksheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void InsertRows_Click ( object sender , EventArgs e )
        {
        	// Inserting and deleting rows and columns each have a second handler below with the
        	// same call. A change to any of these actions therefore belongs in the called method,
        	// not in a handler.
        	InsertRows () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void InsertColumns_Click ( object sender , EventArgs e )
        {
        	InsertColumns () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DeleteRows_Click ( object sender , EventArgs e )
        {
        	DeleteRows () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DeleteColumns_Click ( object sender , EventArgs e )
        {
        	DeleteColumns () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DeleteWorksheet_Click ( object sender , EventArgs e )
        {
        	DeleteWorksheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void InsertRows2_Click ( object sender , EventArgs e )
        {
        	InsertRows () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void InsertColumns2_Click ( object sender , EventArgs e )
        {
        	InsertColumns () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DeleteRows2_Click ( object sender , EventArgs e )
        {
        	DeleteRows () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DeleteColumns2_Click ( object sender , EventArgs e )
        {
        	DeleteColumns () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void PrintActiveSheet_Click ( object sender , EventArgs e )
        {
        	// Printing has three separate scopes: the active sheet, the whole workbook and the
        	// current selection. Each scope has one handler.
        	PrintActiveSheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void PrintWorkbook_Click ( object sender , EventArgs e )
        {
        	PrintWorkbook () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void PrintSelection_Click ( object sender , EventArgs e )
        {
        	PrintSelection () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ToggleAutoFilter_Click ( object sender , EventArgs e )
        {
        	// ToggleAutoFilter_Click is the only handler that calls ToggleAutoFilter.
        	ToggleAutoFilter () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Update_Click ( object sender , EventArgs e )
        {
        	// RunUpdate gets false as its first argument here and true in UpdateWithOption_Click.
        	// The second argument is false in both, so the two handlers differ only in that first
        	// flag.
        	RunUpdate ( false , false ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void UpdateWithOption_Click ( object sender , EventArgs e )
        {
        	RunUpdate ( true , false ) ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void DeleteWorksheet2_Click ( object sender , EventArgs e )
        {
        	DeleteWorksheet () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Refresh_Click ( object sender , EventArgs e )
        {
        	// Refresh_Click, Refresh2_Click and Refresh3_Click all call RefreshFromModel with no
        	// arguments.
        	RefreshFromModel () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Refresh2_Click ( object sender , EventArgs e )
        {
        	RefreshFromModel () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Refresh3_Click ( object sender , EventArgs e )
        {
        	RefreshFromModel () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void ShowSettings2_Click ( object sender , EventArgs e )
        {
        	ShowSettings () ;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void WorkbookView_CellEndEdit ( object sender , SpreadsheetGear.Windows.Forms.CellEndEditEventArgs e )
        {
            try
            {
                // UpdateStatus runs for every committed edit and before the entry is examined. It
                // therefore also runs for blank entries and for entries that are not calculated
                // parameters.
                UpdateStatus () ;
                
                IRange activeCell = e.ActiveCell ;
                String s = e.Entry ;
                // Blank or whitespace-only entries are rejected before IsCalculatedParameter is
                // asked. Only a non-blank entry that it accepts for this cell and these settings
                // reaches the steps below.
                if ( ! String.IsNullOrWhiteSpace ( s ) && SpreadsheetFunctions.IsCalculatedParameter ( activeCell , s , Common.UserSettings2DS ) )
                {
                    // The return value of this call is discarded. It receives the same cell, entry
                    // and settings as the test above.
                    ParameterTableFunctions.GetParameterRowFromParameterPlacement ( activeCell , s , Common.UserSettings2DS ) ;
                    // The fill formula status is not updated at this point. The cell is queued and
                    // timer1 is started, and Timer1_Tick handles the queue on a later tick.
                    // Several edits committed before that tick are processed together in one pass.
                    formulaQueue.Enqueue ( activeCell ) ;
                    timer1.Start () ;
                }
            }
            catch ( Exception except )
            {
                // Failures go to Common.LogAndNotifyException with a fixed identifier and this
                // form, instead of propagating into the workbook view's event code.
                Common.LogAndNotifyException ( except , "LMNLPGEFAOMEHMMNDOOHJLFNHMJOBBBNLABJ" , this ) ;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Close_Click ( object sender , EventArgs e )
        {
            try
            {
                // Close raises FormClosing, so the geometry save and the close-allowed check in
                // FormSpreadSheet_FormClosing also apply to this path.
                Close () ;
            }
            catch ( Exception except )
            {
                Common.LogAndNotifyException ( except , "LGHLINADPFDNAOBFLJPDLEHOBPBBLHNCANOI" , this ) ;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void FormSpreadSheet_FormClosing ( object sender , FormClosingEventArgs e )
        {
            try
            {
                // Geometry is saved before the check. It is therefore stored both when the form
                // really closes and when it is only hidden.
                SaveWindowSizeAndPosition () ;
                if ( ! IsCloseAllowed () )
                {
                    // Setting Cancel keeps the form instance from closing. Hide then takes it off
                    // screen, so the user sees the window go away either way.
                    e.Cancel = true ;
                    Hide () ;
                }
            }
            catch ( Exception except )
            {
                Common.LogAndNotifyException ( except , "EFDCINCEGMPIGENLEAKMGFGGJLGIADCEANKN" , this ) ;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void Timer1_Tick ( object sender , EventArgs e )
        {
            try
            {
                // The Count check guards only the loop. Clear and Stop run on every tick that gets
                // past the loop, even when the queue was empty.
                if ( formulaQueue.Count > 0 )
                {
                    foreach ( IRange range in formulaQueue )
                    {
                        // Each queued range is passed separately, in the order the edits were
                        // queued.
                        SpreadsheetFunctions.UpdateFillFormulaStatus ( range ) ;
                    }
                }
                // An exception from any range jumps to the catch before these two lines run. The
                // queue stays filled and the timer keeps running, so the next tick goes through
                // the whole queue again, including ranges already processed.
                formulaQueue.Clear () ;
                timer1.Stop () ;
            }
            catch ( Exception except )
            {
                Common.LogAndNotifyException ( except , "JIJKAMFIEIAOGJEELOABNDIKNNAFBCFHGALL" , this ) ;
            }
        }
        
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose ( bool disposing )
        {
            // The null check skips container disposal when components was never created, and the
            // disposing flag limits it to explicit disposal.
            if ( disposing && this.components != null )
            {
                this.components.Dispose ( ) ;
            }
            // base.Dispose runs whether or not disposing is true, and only after the container has
            // been released.
            base.Dispose ( disposing ) ;
        }
    }
}
