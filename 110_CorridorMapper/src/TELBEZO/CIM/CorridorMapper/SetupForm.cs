/*
 * Hosts the setup dialog in which each corridor subassembly target is matched to an object name,
 * with one grid each for surface, width/offset and slope/elevation targets. The constructor fills
 * the corridor list and tags each grid with its target type name. It then requires a started
 * license manager and throws if there is none. Cell clicks in any grid go through
 * HandleTargetCellClick, which runs a CellClickContext under the isPopulating guard that the
 * constructor also raises. LoadBaselines and LoadRegions build name lists headed by the none
 * sentinel and sync them into their combos through FillComboBox. LoadSubassemblyTargets rebuilds
 * the grid rows from a target collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.Products.Data;
using Autodesk.AutoCAD.Colors;
using TELBEZO.RET.AppLicensing;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// Setup form dialog
    /// </summary>
    public partial class SetupForm : Form
    {
        /// <summary>
        /// License manager for the application
        /// </summary>
        private TELBEZO.RET.AppLicensing.LicenseManager licenseManager = null;

        #region Column Indecies
        /// <summary>
        /// Cell indices shared by all three target grids; their order matches the seven values that
        /// LoadSubassemblyTargets adds per row, so changing one index means changing that row
        /// layout too.
        /// </summary>
        private int assemblyGroupColumn = 0;

        private int subassemblyColumn = 1;

        private int renameSubassemblyColumn = 2;

        private int displayNameColumn = 3;

        private int comboColumn = 4;

        private int optionCheckColumn = 5;

        private int countColumn = 6;

        #endregion Column Indecies

        /// <summary>
        /// Holds the three target grids in the order surface, width/offset, slope/elevation, as
        /// built in the constructor.
        /// </summary>
        private List<DataGridView> dataGridViews;

        /// <summary>
        /// True while the constructor fills the combos and while RunWithoutReentry runs an action;
        /// any call to RunWithoutReentry made during that time is skipped.
        /// </summary>
        private bool isPopulating;

        #region Controls

        private IContainer components;
        private DataGridView secondTargetGrid;
        private Button browseButton;
        private DataGridView firstTargetGrid;
        private Button addButton;
        private System.Windows.Forms.Label infoLabel;
        private Button clearButton;
        private GroupBox optionsGroup;
        private Button moveUpButton;
        private Button moveDownButton;
        private DataGridView slopeElevationGrid;
        private System.Windows.Forms.Label corridorLabel;
        private System.Windows.Forms.Label targetLabel;
        private Button okButton;
        private System.Windows.Forms.Label statusLabel;
        private Button cancelButton;
        private System.Windows.Forms.Label surfaceLabel;
        private System.Windows.Forms.Label widthLabel;
        private Button closeButton;
        private Button resetButton;
        private ComboBox regionComboBox;
        private ComboBox baselineCombo;
        private ComboBox corridorCombo;
        private Button applyButton;
        private GroupBox corridorGroup;
        private SplitContainer mainSplitContainer;
        private SplitContainer gridSplitContainer;
        private GroupBox targetsGroup;
        public ToolStrip toolStrip1;
        private ToolStripDropDownButton menuDropDownButton;
        private ToolStripMenuItem dataMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem importMenuItem;
        private ToolStripMenuItem reportMenuItem;
        private ToolStripMenuItem settingsMenuItem;
        private ToolStripSeparator firstSeparator;
        private ToolStripMenuItem saveMenuItem;
        private ToolStripMenuItem loadMenuItem;
        private ToolStripMenuItem clearMenuItem;
        private ToolStripSeparator secondSeparator;
        private ToolStripMenuItem runMenuItem;
        private ToolStripSeparator thirdSeparator;
        private ToolStripMenuItem browseMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem viewMenuItem;
        private ToolStripMenuItem undoMenuItem;
        private ToolStripMenuItem trialMenuItem;
        private ToolStripSeparator fourthSeparator;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripButton newToolButton;
        private ToolStripButton openToolButton;
        private ToolStripButton saveToolButton;
        private ToolStripButton printToolButton;
        private ToolStripSeparator fifthSeparator;
        private ToolStripButton zoomToolButton;
        private ToolStripButton panToolButton;
        private ToolStripButton helpToolButton;
        private ToolStripSeparator sixthSeparator;
        private ToolStripButton exitToolButton;
        private ToolStripSeparator seventhSeparator;
        private ToolStripButton refreshToolButton;
        private ToolStripButton copyToolButton;
        private ToolStripButton pasteToolButton;
        private ToolStripMenuItem languageMenuItem;
        private DataGridViewTextBoxColumn surfaceAssemblyGroupColumn;
        private DataGridViewTextBoxColumn surfaceSubassemblyNameColumn;
        private DataGridViewCheckBoxColumn surfaceSelectCheckColumn;
        private DataGridViewTextBoxColumn surfaceDisplayNameColumn;
        private DataGridViewComboBoxColumn surfaceComboColumn;
        private DataGridViewCheckBoxColumn surfaceOptionCheckColumn;
        private DataGridViewTextBoxColumn surfaceTextColumn;
        private DataGridViewTextBoxColumn widthOffsetAssemblyGroupColumn;
        private DataGridViewTextBoxColumn widthOffsetSubassemblyNameColumn;
        private DataGridViewCheckBoxColumn widthOffsetSelectCheckColumn;
        private DataGridViewTextBoxColumn widthOffsetDisplayNameColumn;
        private DataGridViewComboBoxColumn widthOffsetComboColumn;
        private DataGridViewCheckBoxColumn widthOffsetOptionCheckColumn;
        private DataGridViewTextBoxColumn widthOffsetTextColumn;
        private DataGridViewTextBoxColumn slopeElevationAssemblyGroupColumn;
        private DataGridViewTextBoxColumn slopeElevationSubassemblyNameColumn;
        private DataGridViewCheckBoxColumn slopeElevationSelectCheckColumn;
        private DataGridViewTextBoxColumn slopeElevationDisplayNameColumn;
        private DataGridViewComboBoxColumn slopeElevationComboColumn;
        private DataGridViewCheckBoxColumn slopeElevationOptionCheckColumn;
        private DataGridViewTextBoxColumn slopeElevationTextColumn;
        private CheckBox assignSameSideCheckBox;
        private ToolStripButton stopToolButton;

        #endregion Controls

        /// <summary>
        /// Run an action unless the form is already populating
        /// </summary>
        /// <param name="action"></param>
        private void RunWithoutReentry( Action action )
        {
            // An action that arrives while the flag is set is dropped, not queued, so a nested or
            // repeated call does nothing.
            if ( !isPopulating )
            {
                try
                {
                    // The flag stays raised for the whole action, so a click raised while the
                    // action runs cannot start a second action.
                    isPopulating = true;
                    action();
                }
                finally
                {
                    // Resetting in finally keeps a throwing action from blocking every later
                    // click; the exception still reaches the caller, for example
                    // SurfaceGridCellClick, which reports it.
                    isPopulating = false;
                }
            }
        }

        #region Constructors

        /// <summary>
        /// Throws if the license check fails, so the caller receives an exception instead of a
        /// form.
        /// </summary>
        internal SetupForm(   List<String> corridorNames, String preselectedCorridorName )
        {
            // Raised before InitializeComponent, so any handler that goes through
            // RunWithoutReentry does nothing while controls are built and the corridor text is
            // set.
            isPopulating = true;
            InitializeComponent();

            // The tag carries the target type name, so code that is given only a grid can tell
            // which target type it holds.
            firstTargetGrid.Tag = MapperStatics.targetTypeSurface;
            secondTargetGrid.Tag = MapperStatics.targetTypeWidthOffset;
            slopeElevationGrid.Tag = MapperStatics.targetTypeSlopeElevation;
            dataGridViews = new List<DataGridView>( new DataGridView[] { 
                this.firstTargetGrid,  this.secondTargetGrid, this.slopeElevationGrid } );

            // Populate the corridor names
            corridorCombo.Items.Clear();
            // The none sentinel goes first in all three combos; baseline and region get nothing
            // else until LoadBaselines and LoadRegions fill them.
            corridorCombo.Items.Add( MapperStatics.none );
            baselineCombo.Items.Add( MapperStatics.none );
            regionComboBox.Items.Add( MapperStatics.none );
            foreach ( String name in corridorNames )
            {
                corridorCombo.Items.Add( name ); ;
            }
            // Falls back to none when the name is blank or not among the corridors; for example,
            // "C2" with corridorNames ["C1"] leaves the text at none.
            if ( String.IsNullOrWhiteSpace( preselectedCorridorName ) 
                || !corridorCombo.Items.Contains( preselectedCorridorName ) )
            {
                corridorCombo.Text = MapperStatics.none;
            }
            else
            {
                corridorCombo.Text = preselectedCorridorName;
            }
            // Lowered before the license check, so the guard no longer blocks anything if the
            // constructor goes on to throw.
            isPopulating = false;

            // The trial menu item is hidden for admin users and shown for everyone else.
            if ( Common.IsUserAdmin() )
            {
                trialMenuItem.Visible = false;
            }
            else
            {
                trialMenuItem.Visible = true;
            }

            // success is set through the ref argument; false after the call means no license
            // manager, and the constructor stops with an exception.
            bool success = false;
            Common.IsCivil3dLicensed( ref licenseManager, ref success );
            if ( !success )
            {
                throw new System.Exception( "License manager was not started.  Please check configure Corridor Mapper." );
            }

            // Reached only after a successful license check.
            Common.InformAboutExtendedCapabilities();
        }

        #endregion End Constructors
        
        #region Grid Events

        /// <summary>
        /// Commits a pending edit at once, so a check box or combo change raises CellValueChanged
        /// straight away instead of when the cell loses focus; any error from the commit is
        /// ignored.
        /// </summary>
        private void SurfaceGridDirtyStateChanged( object sender, EventArgs e )
        {
            try
            {
                if ( this.firstTargetGrid.IsCurrentCellDirty )
                {
                    // This fires the cell value changed handler below
                    this.firstTargetGrid.CommitEdit(
                        DataGridViewDataErrorContexts.Commit );
                }
            }
            catch { /* ignore any errors and continue */ }
        }

        private void WidthOffsetGridDirtyStateChanged( object sender, EventArgs e )
        {
            try
            {
                if ( this.secondTargetGrid.IsCurrentCellDirty )
                {
                    // This fires the cell value changed handler below
                    this.secondTargetGrid.CommitEdit(
                        DataGridViewDataErrorContexts.Commit );
                }
            }
            catch { /* ignore any errors and continue */ }
        }

        /// <summary>
        /// Passes the array of object types allowed as surface targets; any exception is shown
        /// through Common.ReportError with this form as owner.
        /// </summary>
        private void SurfaceGridCellClick( object sender, DataGridViewCellEventArgs e )
        {
            try
            {
                HandleTargetCellClick( this.firstTargetGrid,
                    MapperStatics.objectTypesForSurfaceTargets, e );
            }
            catch ( Exception ex )
            {
                Common.ReportError( ex, MapperStatics.errorAssignObjectCannotContinue, this );
            }
        }

        /// <summary>
        /// Handle a cell click in a target grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="objectTypesArray"></param>
        /// <param name="e"></param>
        private void HandleTargetCellClick( DataGridView grid,
            Type[] objectTypesArray, DataGridViewCellEventArgs e )
        {
            // The context bundles the grid, the click arguments and this form, so its
            // HandleCellClick can run as a parameterless action under the reentry guard.
            CellClickContext context = new CellClickContext();
            context.dataGridView = grid;
            context.CellArgs = e;
            context.Owner = this;
            RunWithoutReentry( new Action( context.HandleCellClick ) );
        }

        /// <summary>
        /// A null cell counts as unchecked; the value sits in renameSubassemblyColumn, which
        /// LoadSubassemblyTargets fills with false.
        /// </summary>
        private bool IsRowSelected( DataGridViewRow row )
        {
            return Convert.ToBoolean( row.Cells[renameSubassemblyColumn].Value ?? false );
        }

        private void SetRowSelected( DataGridViewRow row, bool value )
        {
            row.Cells[renameSubassemblyColumn].Value = value;
        }

        private bool IsRowOptionChecked( DataGridViewRow row )
        {
            return Convert.ToBoolean( row.Cells[optionCheckColumn].Value ?? false );
        }

        private void SetRowOptionChecked( DataGridViewRow row, bool value )
        {
            row.Cells[optionCheckColumn].Value = value;
        }

        /// <summary>
        /// A null combo cell reads as the none sentinel, while the name and group getters return an
        /// empty string.
        /// </summary>
        private string GetRowComboValue( DataGridViewRow row )
        {
            return GetCellText( row, comboColumn, MapperStatics.none );
        }

        private string GetRowSubassemblyName( DataGridViewRow row )
        {
            return GetCellText( row, subassemblyColumn, "" );
        }

        private string GetRowAssemblyGroupName( DataGridViewRow row )
        {
            return GetCellText( row, assemblyGroupColumn, "" );
        }

        private string GetCellText( DataGridViewRow row, int columnIndex, string defaultValue = "" )
        {
            // The default replaces only a null value; any other value is turned into text with
            // ToString.
            return ( row.Cells[columnIndex].Value ?? defaultValue ).ToString();
        }

        /// <summary>
        /// Same as the surface click handler, but with the object types allowed for width/offset
        /// targets.
        /// </summary>
        private void WidthOffsetGridCellClick( object sender, DataGridViewCellEventArgs e )
        {
            try
            {
                HandleTargetCellClick( this.secondTargetGrid,
                    MapperStatics.objectTypesForWidthOffsetTargets, e );
            }
            catch ( Exception ex )
            {
                Common.ReportError( ex, MapperStatics.errorAssignObjectCannotContinue, this );
            }
        }

        /// <summary>
        /// Same immediate commit as the surface grid, for the slope/elevation grid.
        /// </summary>
        private void SlopeElevationGridDirtyStateChanged( object sender, EventArgs e )
        {
            try
            {
                if ( this.slopeElevationGrid.IsCurrentCellDirty )
                {
                    // This fires the cell value changed handler below
                    this.slopeElevationGrid.CommitEdit(
                        DataGridViewDataErrorContexts.Commit );
                }
            }
            catch { /* ignore any errors and continue */ }
        }

        /// <summary>
        /// Same as the surface click handler, but with the object types allowed for slope/elevation
        /// targets.
        /// </summary>
        private void SlopeElevationGridCellClick( object sender, DataGridViewCellEventArgs e )
        {
            try
            {
                HandleTargetCellClick( this.slopeElevationGrid,
                    MapperStatics.objectTypesForSlopeElevationTargets, e );
            }
            catch ( Exception ex )
            {
                Common.ReportError( ex, MapperStatics.errorAssignObjectCannotContinue, this );
            }
        }

        #endregion Grid Events

        #region ContextMenu Events

        /// <summary>
        /// A Null id makes this a no-op, so the baseline combo keeps its current items.
        /// </summary>
        private void LoadBaselines( Autodesk.AutoCAD.DatabaseServices.ObjectId buildable )
        {
            if ( !buildable.Equals( Autodesk.AutoCAD.DatabaseServices.ObjectId.Null ) )
            {
                // Fill the baseline names
                List<String> baselineNames = new List<String>( new String[] { MapperStatics.none } );
                // Baseline names follow the none sentinel in the order Commands.GetBaselines
                // returns them.
                baselineNames.AddRange( Commands.GetBaselines( buildable ).Select(
                    bldble => bldble.Name ).ToList() );

                FillComboBox( baselineCombo, baselineNames );
            }
        }

        /// <summary>
        /// A null baseline leaves the region combo as it is; otherwise the none sentinel comes
        /// first, then each region name in collection order.
        /// </summary>
        private void LoadRegions( Baseline buildable )
        {
            if ( buildable != null )
            {
                // Fill the region names
                List<String> regionNames = new List<String>( new String[] { MapperStatics.none } );
                foreach ( BaselineRegion region in buildable.BaselineRegions )
                {
                    regionNames.Add( region.Name );
                }

                FillComboBox( regionComboBox, regionNames );
            }
        }

        /// <summary>
        /// Syncs the combo items with the list without clearing it first, so items that stay keep
        /// their position. Example: items [none, A, B] and list [none, B, C] lose A, giving [none,
        /// B], and then gain C, giving [none, B, C].
        /// </summary>
        private void FillComboBox( ComboBox myComboBox, IEnumerable<String> regionNames )
        {
            // Verify everything in the box is in the list
            for ( int i = myComboBox.Items.Count - 1; i > -1; i-- )
            {
                if ( !regionNames.Contains( myComboBox.Items[i] ) )
                {
                    myComboBox.Items.RemoveAt( i );
                }
            }
            foreach ( String regionName in regionNames )
            {
                if ( !myComboBox.Items.Contains( regionName ) )
                {
                    myComboBox.Items.Add( regionName );
                }
            }
            // Selects the first item only when nothing is shown; for both callers that item is the
            // none sentinel.
            if ( String.IsNullOrWhiteSpace( myComboBox.Text ) && myComboBox.Items.Count > 0 )
            {
                myComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Update the grid rows in the page for a corridor
        /// </summary>
        /// <param name="targets"></param>
        private void LoadSubassemblyTargets( SubassemblyTargetInfoCollection targets )
        {
            // Existing rows are cleared first, so each load replaces the grids rather than adding
            // to them.
            ClearTargetGrids();

            // Every combo cell added in this call uses this one list as its data source; it is
            // sorted together with the none sentinel.
            List<String> dataObjectNames = new List<String>( 
                new String[] { MapperStatics.none } );
            dataObjectNames.AddRange( Commands.GetLayerNames() );
            dataObjectNames.Sort();

            foreach ( SubassemblyTargetInfo tgt in targets )
            {
                DataGridView grid;
                // The target type name is matched against the same names used as grid tags; a
                // target of any other type gets no row.
                if ( Commands.GetTargetTypeName( tgt.TargetType ) ==
                    MapperStatics.targetTypeSurface )
                {
                    grid = this.firstTargetGrid;
                }
                else if ( Commands.GetTargetTypeName( tgt.TargetType ) ==
                    MapperStatics.targetTypeWidthOffset )
                {
                    grid = this.secondTargetGrid;
                }
                else if ( Commands.GetTargetTypeName( tgt.TargetType ) ==
                    MapperStatics.targetTypeSlopeElevation )
                {
                    grid = this.slopeElevationGrid;
                }
                else
                {
                    continue;
                }

                // The seven values follow the column indices: group, subassembly name, false for
                // renameSubassemblyColumn, display name, a null combo value, false for the option
                // check, and an empty count text.
                grid.Rows.Add( new Object[] {
                    tgt.AssemblyGroupName,
                    tgt.SubassemblyName,
                    false, 
                    tgt.DisplayName,
                    null,
                    false,
                    ""} );
                // The cell is cast to a combo cell so it can be given its own list of choices.
                DataGridViewComboBoxCell objectsCell =
                    (DataGridViewComboBoxCell)grid[comboColumn,
                    grid.Rows.Count - 1];
                objectsCell.DataSource = dataObjectNames;
                // Starts at none, which is in the data source list, so the combo cell holds a
                // value that is among its choices.
                objectsCell.Value = MapperStatics.none;
                // Called with the row that owns the combo cell, which is the row just added for
                // this target.
                DisableRenameOptions( objectsCell.OwningRow );

            }
        }
        #endregion ContextMenu Events
    }
}
