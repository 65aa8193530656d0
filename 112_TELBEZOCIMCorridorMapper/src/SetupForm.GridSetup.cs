/*
 * Sets up four grids on the setup form. Two get their columns built by hand over a new
 * BindingSource with auto-generation off. The other two are bound straight to an existing data
 * source, and their columns are then adjusted by name. Each method wraps its work in a try/catch
 * that hands any failure to Common.HandleError with the form as owner, so a setup error is
 * reported instead of thrown. Pixel sizes pass through ScaleDpi so widths, header heights and
 * offsets follow the display scaling.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.CorridorMapper.Classes;
using TELBEZO.CIM.CorridorMapper.Enums;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.Products.Data.Results;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.CIM.CorridorMapper
{
	public partial class SetupForm : Form
	{
		/// <summary>
		/// Builds the subassembly target grid column by column; the DataPropertyName of each column
		/// must match a property of SubassemblyTargetData exactly, while Name is what lookups by
		/// column name use.
		/// </summary>
		private void SetupSubassemblyTargetGrid()
		{
			try
			{
				// With auto-generation left on, the public properties of SubassemblyTargetData
				// would add a second set of columns beside the hand-built ones.
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.AutoGenerateColumns                                                       = false;
				// Giving the BindingSource a Type makes it an empty list typed to
				// SubassemblyTargetData, so the columns can bind before any rows are supplied.
				CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG = new BindingSource {DataSource = typeof(SubassemblyTargetData)};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.DataSource                                                                =
					CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG;


				// SortMode Programmatic means a header click sorts nothing by itself; rows are
				// only reordered when code calls Sort.
				DataGridViewTextBoxColumn subassemblyNameColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "SubassemblyName",
					Name             = "SubassemblyName",
					HeaderText       = "Subassembly",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(subassemblyNameColumn);

				DataGridViewTextBoxColumn assemblyNameColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "AssemblyName",
					Name             = "AssemblyName",
					HeaderText       = "Parent Assembly",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(assemblyNameColumn);

				DataGridViewTextBoxColumn corridorNameColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "CorridorName",
					Name             = "CorridorName",
					HeaderText       = "Corridor",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(corridorNameColumn);

				DataGridViewTextBoxColumn corridorStationStringColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "CorridorStationString",
					Name             = "CorridorStationString",
					HeaderText       = "Corrdior Station",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(corridorStationStringColumn);

				DataGridViewTextBoxColumn surfaceNamesColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "SurfaceNames",
					Name             = "SurfaceNames",
					HeaderText       = "Surfaces",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(surfaceNamesColumn);

				// Sized to the cells currently shown and locked against user resizing, so the
				// column fits its short count text rather than sharing the fill space.
				DataGridViewTextBoxColumn selectedSurfaceNamesColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "SelectionCountString",
					Name             = "SelectionCountString",
					HeaderText       = "Assigned Surfaces",
					ReadOnly         = true,
					Resizable        = DataGridViewTriState.False,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.DisplayedCells,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				selectedSurfaceNamesColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				selectedSurfaceNamesColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(selectedSurfaceNamesColumn);

				// The items are the enum values, and ValueType is the enum type, so the bound
				// AssignmentMethod value is matched as an enum; a value missing from the list
				// raises the grid's DataError. The two combo columns are the only visible bound
				// columns not set read-only.
				DataGridViewComboBoxColumn assignmentMethodColumn = new DataGridViewComboBoxColumn
				{
					HeaderText = "Assignment Method",
					DataPropertyName = "AssignmentMethod",
					DataSource = Enum.GetValues(typeof(AssignmentMethod)),
					ValueType = typeof(AssignmentMethod),
					Name = "AssignmentMethod",
					AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
					SortMode = DataGridViewColumnSortMode.Programmatic,
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(assignmentMethodColumn);


				// Has no DataPropertyName or HeaderText, so it is unbound and its cells take no
				// value from the row's item.
				DataGridViewButtonColumn selectSurfacesButtonColumn = new DataGridViewButtonColumn
				{
					Name         = "SelectSurfaces",
					AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
					Resizable    = DataGridViewTriState.False,
					ReadOnly     = true
				};
				selectSurfacesButtonColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(selectSurfacesButtonColumn);

				// The spelling TargeTo is used for both DataPropertyName and Name, so the bound
				// property and any code looking up this column must use that same spelling.
				DataGridViewComboBoxColumn targetTo = new DataGridViewComboBoxColumn
				{
					DataSource = Enum.GetValues(typeof(TargetToOption)),
					DataPropertyName = "TargeTo",
					Name = "TargeTo",
					ValueType = typeof(TargetToOption),
					HeaderText = "Target To",
					AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
					SortMode = DataGridViewColumnSortMode.Programmatic
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(targetTo);

				// Hidden, but still bound, so each row keeps its IsSectionAssemblyIdValid value in
				// a cell that code can read by this column name.
				DataGridViewCheckBoxColumn sectionAssemblyIdColumn = new DataGridViewCheckBoxColumn
				{
					DataPropertyName = "IsSectionAssemblyIdValid",
					Name             = "IsSectionAssemblyIdValid",
					Visible          = false
				};
				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(sectionAssemblyIdColumn);

				// Fixed-width link column with a glyph header; TrackVisitedState false keeps links
				// from changing colour after they are clicked.
				DataGridViewLinkColumn corridorNameLinkColumn = new DataGridViewLinkColumn
				{
					DataPropertyName         = "CorridorNameLink",
					Name                     = "CorridorNameLink",
					HeaderText               = "🔍️",
					Width                    = ScaleDpi(45),
					ActiveLinkColor          = Color.White,
					LinkBehavior             = LinkBehavior.SystemDefault,
					LinkColor                = Color.DarkSlateGray,
					TrackVisitedState        = false,
					Resizable                = DataGridViewTriState.False,
					SortMode                 = DataGridViewColumnSortMode.Programmatic
				};
				corridorNameLinkColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				corridorNameLinkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

				// Set on the cell template so that cells in rows created after this point inherit
				// the white selected foreground.
				corridorNameLinkColumn.CellTemplate.Style.SelectionForeColor = Color.White;

				BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns.Add(corridorNameLinkColumn);
			}
			catch (Exception ex)
			{
				// Columns added before a failure stay in the grid, so an error here can leave the
				// grid partly built.
				Common.HandleError(ex, "Error setting up the subassembly grid.", this);
			}
		}
		/// <summary>
		/// Binds the corridor grid straight to an existing source and then looks columns up by
		/// name; if one of those names is absent the indexer returns null, and the resulting
		/// exception goes to the catch below.
		/// </summary>
		private void SetupCorridorGrid()
		{
			try
			{
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.DataSource                       = DDHBHGDCOABOJNIFFPGPOCCFLALEJPPDBOPF;
				// Header resizing has to be disabled first, because in auto-size mode the height
				// set on the next line would not take effect.
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.ColumnHeadersHeightSizeMode     =
					DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.ColumnHeadersHeight              = ScaleDpi(24);
				// Narrow fixed column with an empty header, sized for the marker values alone.
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["MarksSubassemblies"].HeaderText  = "";
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["MarksSubassemblies"].Width       = ScaleDpi(26);
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["MarksSubassemblies"].Resizable   = DataGridViewTriState.False;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["CorridorName"].HeaderText        = "Corridor";
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["CorridorName"].ReadOnly          = true;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["CorridorName"].AutoSizeMode      =
					DataGridViewAutoSizeColumnMode.Fill;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["CorridorName"].SortMode          =
					DataGridViewColumnSortMode.Programmatic;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["AssemblyCount"].ReadOnly         = true;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["AssemblyCount"].AutoSizeMode     =
					DataGridViewAutoSizeColumnMode.Fill;
				BCAPBFIKIMOGEHONDJJKBAANLDGEEDGPNNGH.Columns["AssemblyCount"].SortMode         =
					DataGridViewColumnSortMode.Programmatic;

				// Places a control at a scaled offset of (10, 31); the same offset is used after
				// the surface selection grid is set up.
				AOIBIHCELLGDLMADOIEMBFDCMDPDBANNPOLD.Location = new Point(ScaleDpi(10), ScaleDpi(31));
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error setting up the corridor grid.", this);
			}
		}
		/// <summary>
		/// Builds the surface grid by hand over a new BindingSource wrapping an existing
		/// collection, with auto-generation off so only these three columns show.
		/// </summary>
		private void SetupSurfaceGrid()
		{
			try
			{
				MGCCBIJGFPOAMHLJBFCJHIHKMJLKPOOANEHL.AutoGenerateColumns = false;
				JBPEPOINPLOAJJPNHAIKJBMMNIICEAMOAIOC = new BindingSource {DataSource = DKPAGEBLBJPEIOENJFIDOIMPEBLAKPDJMOME};
				MGCCBIJGFPOAMHLJBFCJHIHKMJLKPOOANEHL.DataSource = JBPEPOINPLOAJJPNHAIKJBMMNIICEAMOAIOC;

				// Three-state column whose true, false and indeterminate values are CheckState
				// members, so the bound Cast property holds a CheckState rather than a bool.
				DataGridViewCheckBoxColumn checkColumn = new DataGridViewCheckBoxColumn
				{
					DataPropertyName = "Cast",
					Name             = "Cast",
					HeaderText       = "",
					Resizable        = DataGridViewTriState.False,
					Width            = ScaleDpi(25),
					SortMode         = DataGridViewColumnSortMode.Programmatic,
					TrueValue        = CheckState.Checked,
					FalseValue       = CheckState.Unchecked,
					IndeterminateValue = CheckState.Indeterminate,
					ThreeState       = true
				};
				MGCCBIJGFPOAMHLJBFCJHIHKMJLKPOOANEHL.Columns.Add(checkColumn);

				DataGridViewColumn nameColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "Name",
					Name             = "Name",
					HeaderText       = "Name",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				MGCCBIJGFPOAMHLJBFCJHIHKMJLKPOOANEHL.Columns.Add(nameColumn);

				// Reassigning the variable does not touch the Name column, which was already added
				// to the grid.
				nameColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "Type",
					Name             = "Type",
					HeaderText       = "Type",
					ReadOnly         = true,
					AutoSizeMode     = DataGridViewAutoSizeColumnMode.Fill,
					SortMode         = DataGridViewColumnSortMode.Programmatic
				};
				MGCCBIJGFPOAMHLJBFCJHIHKMJLKPOOANEHL.Columns.Add(nameColumn);
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error setting up the surface grid.", this);
			}
		}
		/// <summary>
		/// Same pattern as the corridor grid: bind to an existing source, fix the header height,
		/// then adjust columns by name, each of which must exist once the source is assigned.
		/// </summary>
		private void SetupSurfaceSelectionGrid()
		{
			try
			{
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.DataSource                                 = HJALOMKBIIFDGOHIGKMIJLKIAOEAHFJDCDIF;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.ColumnHeadersHeightSizeMode               =
					DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				// Header resizing is disabled on the line above; in auto-size mode this height
				// would not stick.
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.ColumnHeadersHeight                        = ScaleDpi(24);
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["MarksSurface"].HeaderText     = "";
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["MarksSurface"].Width          = ScaleDpi(26);
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["MarksSurface"].Resizable      = DataGridViewTriState.False;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["FolderName"].HeaderText       = "Surface";
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["FolderName"].ReadOnly         = true;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["FolderName"].AutoSizeMode     =
					DataGridViewAutoSizeColumnMode.Fill;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["FolderName"].SortMode         =
					DataGridViewColumnSortMode.Programmatic;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["DescriptionKey"].ReadOnly     = true;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["DescriptionKey"].AutoSizeMode =
					DataGridViewAutoSizeColumnMode.Fill;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["DescriptionKey"].SortMode     =
					DataGridViewColumnSortMode.Programmatic;
				// Read-only like the other data columns here, with Fill sizing so the visible
				// columns share the spare width.
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["SelectionCount"].HeaderText   = "Selection Count";
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["SelectionCount"].ReadOnly     = true;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["SelectionCount"].AutoSizeMode =
					DataGridViewAutoSizeColumnMode.Fill;
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["SelectionCount"].SortMode     =
					DataGridViewColumnSortMode.Programmatic;

				// Hidden rather than removed, so the column stays bound and its values remain
				// readable by name.
				KPAJHKMJEJEKAOCOHGNPFNPFOLOMPMIIFMKC.Columns["ElementCount"].Visible = false;

				AMLJMMOEIFLPMBIAFDGFOFFMPNPACIEINMJN.Location = new Point(ScaleDpi(10), ScaleDpi(31));
			}
			catch (Exception ex)
			{
				Common.HandleError(ex, "Error setting up the surface selection grid.", this);
			}
		}
	}
}
