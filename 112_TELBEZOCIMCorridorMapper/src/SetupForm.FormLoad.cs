/*
 * Prepares the corridor setup dialog when it loads. It reads the corridor, baseline, layer, style
 * and surface data from the drawing, binds that data into the grids, filters and combo boxes,
 * wires up the event handlers, and then applies DPI sizing and the saved layout. The corridor id
 * comes from `_corridorName` and is reused for the baselines and surfaces, while
 * `LoadReferenceTabFilters` runs last because it reads both `_activeDataGridView` and the corridor
 * combo text. Window bounds and grid column widths are saved to user settings and restored from
 * them, and the surface combo box gets a leading placeholder entry.
 */
#region "Directives"

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.CIM.CorridorMapper.Classes;
using Autodesk.AutoCAD.DatabaseServices;
using Button = System.Windows.Forms.Button;
using Point = System.Drawing.Point;

#endregion "Directives"

namespace TELBEZO.CIM.CorridorMapper
{
  public partial class SetupForm : Form
  {
    #region "Methods"
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetupForm_Load(object sender, EventArgs e)
    {
      // Any exception stops the remaining setup steps and is shown with an error title for the
      // current corridor, so a failure part way through leaves the later controls unpopulated.
      try
      {
        // Load Combobox filters
        LoadComboBoxFilters(corridorComboBox, DrawingSource.GetCorridorNames());

        // Check to see if there is a default corridor and select it
        corridorComboBox.SelectedItem = _corridorName;
        // The id is looked up from `_corridorName` rather than from the combo box selection, and
        // the baseline list and corridor surfaces are then loaded for it.
        var corridorId = DrawingSource.GetCorridorId(_corridorName);

        // Load Combobox filters
        LoadComboBoxFilters(baselineComboBox, DrawingSource.GetBaselineNames(corridorId));
        // The region combo box holds only the no-region-filter entry here, and it is selected.
        regionComboBox.Items.Add(MapperStatics.NoRegionFilter);
        regionComboBox.SelectedIndex = 0;

        // Get Corridor Setup information
        GetCorridorSetup();
        _layers = DrawingSource.GetLayers();
        _styles = DrawingSource.GetStyles();
        // Get the corridor surfaces
        _corridorSurfaces = DrawingSource.GetCorridorSurfaces(corridorId);

        // Default XRef Layers
        xrefLayersCheckBox.Checked = UserSettings.GetUserSettings().DefaultXrefLayersIncluded;
        // With xref layers included, the binding sources expose the full layer and style lists;
        // otherwise they show only the entries whose `ISourceName` equals `MapperStatics.None`.
        if (xrefLayersCheckBox.Checked)
        {
          _layerBindingSource = new BindingSource
          {
            DataSource = _layers
          };
          _styleBindingSource = new BindingSource
          {
            DataSource = _styles
          };
        }
        else
        {
          // `ToList` takes a snapshot, so later changes to `_layers` or `_styles` do not appear in
          // the filtered binding sources until those sources are rebuilt.
          _layerBindingSource = new BindingSource
          {
            DataSource = _layers.Where(d => d.ISourceName == MapperStatics.None).ToList()
          };
          _styleBindingSource = new BindingSource
          {
            DataSource = _styles.Where(d => d.ISourceName == MapperStatics.None).ToList()
          };
        }

        // Populate the DataGridViews with the sites
        PopulateDataGridViews();
        // Surface Assignment
        PopulateSurfaceAssignment();

        // Populate the Filters ComboBoxes
        PopulateFilterComboBoxes();
        // PI MP PC Filter
        PopulatePiMpPcFilter();
        // Superelevation Filter
        PopulateSuperelevationFilter();
        // Slope and Elevation Filter
        PopulateSlopeElevationFilter();
        // Width and Offset Filter
        PopulateWidthOffsetFilter();

        // Subscribe to the selection changed events
        widthOffsetDataGridView.SelectionChanged += new EventHandler(DataGridView_SelectionChanged);
        // Both grids share one selection handler, so whichever grid the user selects in can drive
        // the shared filter state.
        slopeElevationDataGridView.SelectionChanged += new EventHandler(DataGridView_SelectionChanged);

        // The width/offset grid starts as the active grid, and `LoadReferenceTabFilters` below
        // uses this to decide which stored filter values fill the shared text boxes.
        _activeDataGridView = widthOffsetDataGridView;

        // Populate the assignment combo boxes
        InitializeAssignmentOptions();

        // New method to allow filtering on 2 data grids at the same time
        InitializeDualGridFiltering();

        // Set the tab control to the Surface Assignment
        mainTabControl.SelectedTab = surfaceAssignmentTabPage;

        // Change the slope elevation and width offset units to the corridor's units
        SetCorridorUnits(_corridorName);

        // Each row's state is updated after the corridor units are set, and the following
        // `Refresh` repaints the grid with those states.
        foreach (DataGridViewRow row in widthOffsetDataGridView.Rows)
        {
          UpdateRowState(row);
        }

        widthOffsetDataGridView.Refresh();

        foreach (DataGridViewRow row in slopeElevationDataGridView.Rows)
        {
          UpdateRowState(row);
        }

        slopeElevationDataGridView.Refresh();

        SubscribeFilterTextBoxFocusEvents();

        // We set the size of the tabs to 50 so we can set all tab control elements programatically
        mainTabControl.ItemSize = new Size(ScaleForDpi(50), ScaleForDpi(25));
        // Both tab controls get the same scaled item size, for example 50 by 25 at 96 DPI.
        referenceTabControl.ItemSize = new Size(ScaleForDpi(50), ScaleForDpi(25));

        // For some reason the help button was off in the upper right corner
        if (GetDpi() != 96)
        {
          // The help button is repositioned and resized only when the DPI differs from 96, and
          // both values are scaled through `ScaleForDpi`.
          helpButton.Location = new Point(ScaleForDpi(4), ScaleForDpi(18));
          helpButton.Size = new Size(ScaleForDpi(21), ScaleForDpi(21));
        }

        // The saved layout is applied only after every grid and tab has been populated and sized.
        ApplyUserLayout();

        LoadReferenceTabFilters();
      }
      catch (Exception ex)
      {
        Common.ShowException(ex, DrawingSource.GetErrorTitle(_corridorName), this);
      }
    }

    /// <summary>
    /// Reads six stored reference-tab values into their fields, keyed by the id string of the
    /// corridor currently shown in the combo box, then copies the three values for the active grid
    /// into the shared text boxes.
    /// </summary>
    private void LoadReferenceTabFilters()
    {
      var widthOffset = _widthOffsetFilter = _corridorSettings[DrawingSource.GetCorridorId(corridorComboBox.Text).ToString()]
        .WidthOffsetReferenceTabFilters[ReferenceFilterKeys.Filter];
      var widthOffsetNullOffsetOption = _widthOffsetNullOffsetOption = _corridorSettings[DrawingSource.GetCorridorId(corridorComboBox.Text).ToString()]
        .WidthOffsetReferenceTabFilters[ReferenceFilterKeys.NullOffsetOption];
      var widthOffsetNullOffsetNumber = _widthOffsetNullOffsetNumber = _corridorSettings[DrawingSource.GetCorridorId(corridorComboBox.Text).ToString()]
        .WidthOffsetReferenceTabFilters[ReferenceFilterKeys.NullOffsetNumber];

      var slopeElevation = _slopeElevationFilter = _corridorSettings[DrawingSource.GetCorridorId(corridorComboBox.Text).ToString()]
        .SlopeElevationReferenceTabFilters[ReferenceFilterKeys.Filter];
      var slopeElevationNullOffsetOption = _slopeElevationNullOffsetOption = _corridorSettings[DrawingSource.GetCorridorId(corridorComboBox.Text).ToString()]
        .SlopeElevationReferenceTabFilters[ReferenceFilterKeys.NullOffsetOption];
      var slopeElevationNullOffsetNumber = _slopeElevationNullOffsetNumber = _corridorSettings[DrawingSource.GetCorridorId(corridorComboBox.Text).ToString()]
        .SlopeElevationReferenceTabFilters[ReferenceFilterKeys.NullOffsetNumber];

      // If `_activeDataGridView` is neither grid, the text boxes are left unchanged, although all
      // six fields are still updated.
      if (_activeDataGridView == widthOffsetDataGridView)
      {
        filterTextBox.Text = widthOffset;
        nullOffsetOptionTextBox.Text = widthOffsetNullOffsetOption;
        nullOffsetNumberTextBox.Text = widthOffsetNullOffsetNumber;
      }
      else if (_activeDataGridView == slopeElevationDataGridView)
      {
        filterTextBox.Text = slopeElevation;
        nullOffsetOptionTextBox.Text = slopeElevationNullOffsetOption;
        nullOffsetNumberTextBox.Text = slopeElevationNullOffsetNumber;
      }
    }

    /// <summary>
    /// Pairs `GotFocus` and `LostFocus` handlers for seven filter text boxes; calling this more
    /// than once would subscribe each handler again, so it would run multiple times per event.
    /// </summary>
    private void SubscribeFilterTextBoxFocusEvents()
    {
      filterTextBox.GotFocus += new EventHandler(FilterTextBox_GotFocus);
      filterTextBox.LostFocus += new EventHandler(FilterTextBox_LostFocus);

      nullOffsetOptionTextBox.GotFocus += new EventHandler(NullOffsetOptionTextBox_GotFocus);
      nullOffsetOptionTextBox.LostFocus += new EventHandler(NullOffsetOptionTextBox_LostFocus);

      piMpPcFilterTextBox.GotFocus += new EventHandler(PiMpPcFilterTextBox_GotFocus);
      piMpPcFilterTextBox.LostFocus += new EventHandler(PiMpPcFilterTextBox_LostFocus);

      superelevationFilterTextBox.GotFocus += new EventHandler(SuperelevationFilterTextBox_GotFocus);
      superelevationFilterTextBox.LostFocus += new EventHandler(SuperelevationFilterTextBox_LostFocus);

      slopeElevationFilterTextBox.GotFocus += new EventHandler(SlopeElevationFilterTextBox_GotFocus);
      slopeElevationFilterTextBox.LostFocus += new EventHandler(SlopeElevationFilterTextBox_LostFocus);

      widthOffsetFilterTextBox.GotFocus += new EventHandler(WidthOffsetFilterTextBox_GotFocus);
      widthOffsetFilterTextBox.LostFocus += new EventHandler(WidthOffsetFilterTextBox_LostFocus);

      nullOffsetNumberTextBox.GotFocus += new EventHandler(NullOffsetNumberTextBox_GotFocus);
      nullOffsetNumberTextBox.LostFocus += new EventHandler(NullOffsetNumberTextBox_LostFocus);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RestoreWindowPosition()
    {
      try
      {
        // When remembering is turned off, the window is simply placed at 200, 200 and the saved
        // size is not applied.
        if (UserSettings.GetUserSettings().RememberLastWindowSizeAndPosition)
        {
          // Screen position
          if (Screen.AllScreens.Length == 1 && Screen.PrimaryScreen != null)
          {
            // This check applies on a single screen only: a saved `Left` beyond the working width,
            // or a window lying entirely left of zero, resets the position and skips the size. For
            // example, `Left` 2500 on a screen 1920 wide falls back to 200, 200.
            if (UserSettings.GetUserSettings().Left > Screen.PrimaryScreen.WorkingArea.Width ||
                UserSettings.GetUserSettings().Left + UserSettings.GetUserSettings().Width < 0)
            {
              Left = 200;
              Top = 200;
              return;
            }
          }

          // Left and top both zero means no position was saved; a single nonzero value, such as
          // `Left` 0 with `Top` 50, still restores both.
          if (UserSettings.GetUserSettings().Left != 0 || UserSettings.GetUserSettings().Top != 0)
          {
            Left = UserSettings.GetUserSettings().Left;
            Top = UserSettings.GetUserSettings().Top;
          }

          // As with position, both width and height are applied if either one is nonzero.
          if (UserSettings.GetUserSettings().Width != 0 ||
              UserSettings.GetUserSettings().Height != 0)
          {
            Width = UserSettings.GetUserSettings().Width;
            Height = UserSettings.GetUserSettings().Height;
          }
        }
        else
        {
          Left = 200;
          Top = 200;
        }
      }
      catch
      {
        // ignored
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SaveWindowSettings()
    {
      try
      {
        // Column widths are saved for all three grids regardless of the window state.
        UserSettings.GetUserSettings().DataGridViewSurfaceColumnWidths = GetColumnWidths(surfaceDataGridView.Columns);
        UserSettings.GetUserSettings().DataGridViewSlopeElevationColumnWidths = GetColumnWidths(slopeElevationDataGridView.Columns);
        UserSettings.GetUserSettings().DataGridViewWidthOffsetColumnWidths = GetColumnWidths(widthOffsetDataGridView.Columns);

        // Bounds are stored only in the normal state, so a maximized or minimized window does not
        // overwrite the last normal size and position.
        if (WindowState == FormWindowState.Normal)
        {
          UserSettings.GetUserSettings().Left = Left;
          UserSettings.GetUserSettings().Top = Top;
          UserSettings.GetUserSettings().Width = Width;
          UserSettings.GetUserSettings().Height = Height;
        }

        // Because any exception is swallowed, a failed save leaves the settings unchanged without
        // telling the user.
        UserSettings.GetUserSettings().Save();
      }
      catch
      {
        // ignored
      }
    }

    private StringCollection GetColumnWidths(DataGridViewColumnCollection dgvColumns)
    {
      var columnWidths = new StringCollection();

      var displayIndex = 0;
      foreach (DataGridViewColumn column in dgvColumns)
      {
        // Each entry has the form "display index, width, collection index, grid name". For
        // example, the third column of a grid, shown at display index 3 with width 120, gives
        // "03,120,2,<grid name>"; padding to two digits makes display indices below 100 sort
        // correctly as text.
        var columnWidth = string.Format("{0},{1},{2},{3}",
          column.DisplayIndex.ToString("D2"), column.Width, displayIndex++, column.DataGridView.Name);

        columnWidths.Add(columnWidth);
      }

      return columnWidths;
    }

    private void InitializeAssignmentOptions()
    {
      slopeAssignmentMethodComboBox.DataSource = Enum.GetValues(typeof(AssignmentMethod));
      widthAssignmentMethodComboBox.DataSource = Enum.GetValues(typeof(AssignmentMethod));
      // The slope target list excludes `Subgrade`, whereas the width target list offers every
      // `TargetToOption` value.
      slopeTargetToComboBox.DataSource =
        Enum.GetValues(typeof(TargetToOption)).Cast<TargetToOption>().Where(d => d != TargetToOption.Subgrade).ToArray();
      widthTargetToComboBox.DataSource = Enum.GetValues(typeof(TargetToOption));
      // Both same-side check boxes start from the same user default.
      slopeSameSideCheckBox.Checked = UserSettings.GetUserSettings().DefaultSameSideAsSubassembly;
      widthSameSideCheckBox.Checked = UserSettings.GetUserSettings().DefaultSameSideAsSubassembly;

      LoadSurfaceComboBox(surfaceComboBox, _corridorSurfaces);
    }

    /// <summary>
    /// Builds the surface combo box data: a placeholder entry whose name, handle and description
    /// are all `MapperStatics.None`, followed by the corridor surfaces.
    /// </summary>
    private void LoadSurfaceComboBox(ComboBox clsComboBox, List<CorridorMapperSurface> revSurfaces)
    {
      // Add blank item to it
      var dataSource = new List<CorridorMapperSurface>
      {
        new CorridorMapperSurface
        {
          CheckState = CheckState.Unchecked,
          SurfaceName = MapperStatics.None,
          SurfaceHandle = MapperStatics.None,
          Description = MapperStatics.None
        }
      };

      // Each surface's display name becomes "name: description"; for example, surface FG with
      // description Finished is shown as "FG: Finished".
      dataSource.AddRange(revSurfaces.Select(d =>
      { d.SurfaceName = $"{d.SurfaceName}: {d.Description}"; return d; }));

      // The selected value is the surface handle, and the placeholder's handle is
      // `MapperStatics.None`.
      clsComboBox.ValueMember = "SurfaceHandle";
      clsComboBox.DisplayMember = "SurfaceName";
      clsComboBox.DataSource = dataSource;
    }

    #endregion "Methods"
  }
}
