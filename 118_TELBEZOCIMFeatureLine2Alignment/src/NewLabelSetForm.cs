/*
 * Shows a dialog that edits an alignment label set style from the active Civil drawing: its name
 * and description on one tab, and its list of label items on another. The constructor fills the
 * controls from the set and keeps the database's current top transaction, which is later used to
 * open label styles for reading. Picking a type in the type combo lists that type's styles in the
 * style combo, and Add looks up the chosen style by name, adds an item to the set and rebinds the
 * grid. The grid runs in virtual mode, so unbound cell values are supplied in CellValueNeeded and
 * increment edits are written back in CellValuePushed. Item changes go into the set as they are
 * made, while the name and description are written only when OK is clicked.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.FeatureLine2Alignment.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Label = System.Windows.Forms.Label;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    internal class NewLabelSetForm : Form
    {
        /// <summary>
        /// Maps each key shown in the type combo to a label style type. The Type column reverses
        /// this lookup with FirstOrDefault, so an item type with no entry here shows an empty cell.
        /// </summary>
        private Dictionary<string, LabelStyleType> myLabelTypes;

        private CivilDocument myCivilDoc;

        /// <summary>
        /// Used for every GetObject call on label styles, so a transaction must already be running
        /// when the form is built.
        /// </summary>
        private Transaction myTrans;

        /// <summary>
        /// The set being edited. Add, Delete and increment edits change it directly, not a copy
        /// held by the form.
        /// </summary>
        private AlignmentLabelSetStyle mySelectedAlSet;

        /// <summary>
        /// Row height in pixels that SetRowHeight gives row 0 while the set has items.
        /// </summary>
        private int dataGridViewRowHeight;

        /// <summary>
        /// Follows the order in which the columns are added in InitializeComponent. CellValueNeeded
        /// casts the column index to this enum.
        /// </summary>
        private enum ColumnIndex
        {
            Type,
            Style,
            Increment,
            GeomentryPoints
        }

        private IContainer components = null;

        private TabControl tabControl1;

        private TabPage tabCommon;

        private TabPage tabSettings;

        private Button btnCancel;

        private Button btnOK;

        private HelpProvider helpProvider1;

        private RichTextBox txtDescription;

        private Label lblDescription;

        private TextBox txtLabelSetName;

        private Label frmNewLabelSetNameLb;

        private Panel panel1;

        private Button btnDelete;

        private Button btnAdd;

        private ComboBox cmbLabelStyle;

        private Label lblStyle;

        private ComboBox cmbLabelType;

        private Label lblLabelTypes;

        private DataGridView dgvLabelAssignments;

        /// <summary>
        /// Bound to mySelectedAlSet. After each add or delete it is cleared and set again so the
        /// grid picks up the new row count.
        /// </summary>
        private BindingSource alignmentLabelSetBindingSource;

        private DataGridViewTextBoxColumn typeColumn;

        private DataGridViewTextBoxColumn styleColumn;

        private DataGridViewTextBoxColumn incrementColumn;

        /// <summary>
        /// Column 3. UpdateRowsOnGeomentryPointType swaps its cells for read-only text cells on
        /// rows whose type has no point settings.
        /// </summary>
        private DataGridViewButtonColumn geomentryPointLayerColumn;

        /// <summary>
        /// The order of steps matters. InitializeComponent creates the controls. The set, document
        /// and transaction are stored next, because FillControlValues selects the first type, and
        /// that selection change already reads styles through myCivilDoc and myTrans.
        /// </summary>
        public NewLabelSetForm(CivilDocument o, AlignmentLabelSetStyle p)
        {
            this.myLabelTypes = new Dictionary<string, LabelStyleType>
	{
		{
			"frmLabelSetLTypeMajorStation",
			LabelStyleType.AlignmentMajorStation
		},
		{
			"frmLabelSetLTypeMinorStation",
			LabelStyleType.AlignmentMinorStation
		},
		{
			"frmLabelSetLTypeGeometryPoint",
			LabelStyleType.AlignmentGeometryPoint
		},
		{
			"lblEquation",
			LabelStyleType.AlignmentStationEquation
		},
		{
			"lblGrade",
			LabelStyleType.AlignmentDesignSpeed
		},
		{
			"frmLabelSetLTypeCantCriticalPoint",
			LabelStyleType.AlignmentCantCriticalPoint
		},
		{
			"frmLabelSetLTypeSuperelevationCriticalPoint",
			LabelStyleType.AlignmentSuperelevationCriticalPoint
		}
	};
            this.dataGridViewRowHeight = 22;
            this.InitializeComponent();
            this.mySelectedAlSet = p;
            this.myCivilDoc = o;
            this.myTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.TopTransaction;
            this.FillControlValues();
            this.UpdateButtons();
        }

        private void FillControlValues()
        {
            this.txtLabelSetName.Text = this.mySelectedAlSet.Name;
            this.txtDescription.Text = this.mySelectedAlSet.Description;
            this.FillComboBoxTypes();
            this.dgvLabelAssignments.AutoGenerateColumns = false;
            this.alignmentLabelSetBindingSource.DataSource = this.mySelectedAlSet;
            // The style column is bound by property name, which is why CellValueNeeded sets no
            // value for it.
            this.styleColumn.DataPropertyName = "Type";
        }

        /// <summary>
        /// Clearing the items resets the selection to -1, so setting it to 0 always raises
        /// SelectedValueChanged and fills the style combo for the first key.
        /// </summary>
        private void FillComboBoxTypes()
        {
            this.cmbLabelType.Items.Clear();
            foreach (string current in this.myLabelTypes.Keys)
            {
                this.cmbLabelType.Items.Add(current);
            }
            this.cmbLabelType.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists the name of every style in the collection for the selected type, opening each
        /// style read-only through the stored transaction.
        /// </summary>
        private void FillComboBoxStyles()
        {
            this.cmbLabelStyle.Items.Clear();
            LabelStyleType o = LabelStyleType.AlignmentMajorStation;
            foreach (ObjectId current in this.GetStylesFromTreeSelection(out o))
            {
                LabelStyle @as = this.myTrans.GetObject(current, OpenMode.ForRead) as LabelStyle;
                this.cmbLabelStyle.Items.Add(@as.Name);
            }
            // Selects the first style, or nothing when the chosen type has no styles in the
            // drawing.
            this.cmbLabelStyle.SelectedIndex = (this.cmbLabelStyle.Items.Count > 0) ? 0 : -1;
        }

        /// <summary>
        /// Reads the selected combo key, returns its type through the out parameter and picks the
        /// matching style collection from the drawing. Cant critical points and geometry points
        /// both return GeometryPointLabelStyles. Every type in myLabelTypes has a case, so the
        /// result is not null for the keys the combo holds.
        /// </summary>
        private LabelStyleCollection GetStylesFromTreeSelection(out LabelStyleType o)
        {
            LabelStyleCollection result = null;
            LabelStylesAlignmentRoot alignmentLabelStyles = this.myCivilDoc.Styles.LabelStyles.AlignmentLabelStyles;
            o = this.myLabelTypes[this.cmbLabelType.SelectedItem as string];
            switch (o)
            {
                case LabelStyleType.AlignmentMajorStation:
                    result = alignmentLabelStyles.MajorStationLabelStyles;
                    break;
                case LabelStyleType.AlignmentMinorStation:
                    result = alignmentLabelStyles.MinorStationLabelStyles;
                    break;
                case LabelStyleType.AlignmentGeometryPoint:
                    result = alignmentLabelStyles.GeometryPointLabelStyles;
                    break;
                case LabelStyleType.AlignmentStationEquation:
                    result = alignmentLabelStyles.StationEquationLabelStyles;
                    break;
                case LabelStyleType.AlignmentDesignSpeed:
                    result = alignmentLabelStyles.DesignSpeedLabelStyles;
                    break;
                case LabelStyleType.AlignmentCantCriticalPoint:
                    result = alignmentLabelStyles.GeometryPointLabelStyles;
                    break;
                case LabelStyleType.AlignmentSuperelevationCriticalPoint:
                    result = alignmentLabelStyles.SuperelevationCriticalPointsLabelStyles;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The button's DialogResult closes the form after this handler. The name is assigned only
        /// when the text differs, as compared by CompareTo, while the description is always
        /// written.
        /// </summary>
        private void OnBtnOKClick(object o, EventArgs p)
        {
            if (this.mySelectedAlSet.Name.CompareTo(this.txtLabelSetName.Text) != 0)
            {
                this.mySelectedAlSet.Name = this.txtLabelSetName.Text;
            }
            this.mySelectedAlSet.Description = this.txtDescription.Text;
        }

        private void btnCancel_Click(object o, EventArgs p)
        {
        }

        /// <summary>
        /// Wired to SelectedValueChanged. It shows the selected key in the style label and reloads
        /// the style list.
        /// </summary>
        private void cmbLabelType_SelectedIndexChanged(object o, EventArgs p)
        {
            this.lblStyle.Text = (this.cmbLabelType.SelectedItem as string);
            this.FillComboBoxStyles();
        }

        /// <summary>
        /// Handler for the Add button. It finds the chosen style's ObjectId by its name in the
        /// collection for the selected type.
        /// </summary>
        private void btnSet_Click(object o, EventArgs p)
        {
            LabelStyleType labelStyleType = LabelStyleType.AlignmentMajorStation;
            ObjectId value = this.GetStylesFromTreeSelection(out labelStyleType)[this.cmbLabelStyle.SelectedItem as string];
            if (!value.IsNull)
            {
                try
                {
                    int countBefore = this.mySelectedAlSet.Count;
                    // A minor station style has to be attached to a major station item. The
                    // current grid row gives that parent. For example, if row 1 shows the major
                    // station key, the style is added under set item 1. If no cell is current, the
                    // exception is swallowed by the catch below and nothing is added.
                    if (labelStyleType == LabelStyleType.AlignmentMinorStation)
                    {
                        int rowIndex = this.dgvLabelAssignments.CurrentCell.RowIndex;
                        string key = this.dgvLabelAssignments.Rows[rowIndex].Cells[0].Value as string;
                        if (key != null)
                        {
                            if (this.myLabelTypes[key] == LabelStyleType.AlignmentMajorStation)
                            {
                                this.mySelectedAlSet.Add(this.mySelectedAlSet[rowIndex], value);
                            }
                            else
                            {
                                Application.ShowAlertDialog(Resources.frmNewLabelSetMinorStationPlsSelectMajorStation);
                            }
                        }
                        else
                        {
                            Application.ShowAlertDialog(Resources.frmNewLabelSetMinorStationPlsSelectMajorStation);
                        }
                    }
                    else
                    {
                        this.mySelectedAlSet.Add(value);
                    }
                    // The settings dialog opens for the newest item of every type, and a false
                    // result removes that item again, so cancelling undoes the add. When nothing
                    // was added, the dialog is skipped.
                    if (this.mySelectedAlSet.Count > countBefore && !LabelSetPointsForm.EditLabelSetPoints(this.mySelectedAlSet[this.mySelectedAlSet.Count - 1]))
                    {
                        this.mySelectedAlSet.RemoveAt(this.mySelectedAlSet.Count - 1);
                    }
                    // Resetting the data source to null and back makes the binding source re-read
                    // the set, so the grid's row count matches it.
                    this.alignmentLabelSetBindingSource.DataSource = null;
                    this.alignmentLabelSetBindingSource.DataSource = this.mySelectedAlSet;
                    this.UpdateButtons();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Called after each change to the set, keeping the Delete button and the point-settings
        /// cells in step with the items.
        /// </summary>
        private void UpdateButtons()
        {
            this.UpdateAddButton();
            this.UpdateRowsOnGeomentryPointType();
        }

        private void UpdateAddButton()
        {
            // Delete is enabled only while the set holds at least one item.
            this.btnDelete.Enabled = (this.mySelectedAlSet.Count > 0);
        }

        /// <summary>
        /// Row 0 is shown at full height when the set has items, and squeezed down when it is
        /// empty. The lowered minimum lets it shrink. This is called from CellValueNeeded, so at
        /// least one row exists.
        /// </summary>
        private void SetRowHeight()
        {
            this.dgvLabelAssignments.Rows[0].MinimumHeight = 2;
            this.dgvLabelAssignments.Rows[0].Height = ((this.mySelectedAlSet.Count > 0) ? this.dataGridViewRowHeight : 0);
        }

        /// <summary>
        /// Rows at or past the set's count are left as they are. For every other row, column 3
        /// keeps its settings button only for geometry point, superelevation critical point and
        /// cant critical point items. Every other type gets a fresh read-only text cell, with
        /// design speed reaching the shared lines after the switch.
        /// </summary>
        private void UpdateRowsOnGeomentryPointType()
        {
            for (int i = 0; i < this.dgvLabelAssignments.Rows.Count; i++)
            {
                if (i < this.mySelectedAlSet.Count && i > -1)
                {
                    AlignmentLabelSetItem x = this.mySelectedAlSet[i];
                    DataGridViewTextBoxCell dataGridViewTextBoxCell = new DataGridViewTextBoxCell();
                    switch (x.LabelStyleType)
                    {
                        case LabelStyleType.AlignmentGeometryPoint:
                            continue;
                        case LabelStyleType.AlignmentSuperelevationCriticalPoint:
                            continue;
                        case LabelStyleType.AlignmentCantCriticalPoint:
                            continue;
                        case LabelStyleType.AlignmentMajorStation:
                            this.dgvLabelAssignments.Rows[i].Cells[3] = dataGridViewTextBoxCell;
                            this.dgvLabelAssignments.Rows[i].Cells[3].ReadOnly = true;
                            continue;
                        case LabelStyleType.AlignmentMinorStation:
                            this.dgvLabelAssignments.Rows[i].Cells[3] = dataGridViewTextBoxCell;
                            this.dgvLabelAssignments.Rows[i].Cells[3].ReadOnly = true;
                            continue;
                        case LabelStyleType.AlignmentStationEquation:
                            this.dgvLabelAssignments.Rows[i].Cells[3] = dataGridViewTextBoxCell;
                            this.dgvLabelAssignments.Rows[i].Cells[3].ReadOnly = true;
                            continue;
                        case LabelStyleType.AlignmentDesignSpeed:
                            break;
                        default:
                            continue;
                    }
                    this.dgvLabelAssignments.Rows[i].Cells[3] = dataGridViewTextBoxCell;
                    this.dgvLabelAssignments.Rows[i].Cells[3].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Wired to CellValueNeeded. It supplies the Type, Increment and point-settings values for
        /// rows backed by an item, and recomputes row 0's height on every request.
        /// </summary>
        private void OnRowsAdded(object o, DataGridViewCellValueEventArgs p)
        {
            this.SetRowHeight();
            if (p.RowIndex < this.mySelectedAlSet.Count)
            {
                AlignmentLabelSetItem alignmentLabelSetItem = this.mySelectedAlSet[p.RowIndex];
                switch ((ColumnIndex)p.ColumnIndex)
                {
                    case ColumnIndex.Type:
                        p.Value = this.myLabelTypes.FirstOrDefault(bi => bi.Value == alignmentLabelSetItem.LabelStyleType).Key;
                        return;
                    case ColumnIndex.Style:
                        break;
                    case ColumnIndex.Increment:
                        try
                        {
                            // If reading Increment throws, the exception is caught and the cell
                            // stays empty.
                            double increment = alignmentLabelSetItem.Increment;
                            p.Value = increment.ToString();
                        }
                        catch
                        {
                        }
                        break;
                    case ColumnIndex.GeomentryPoints:
                        try
                        {
                            // Only the three point types get the settings caption. Rows of other
                            // types were given text cells, so they show nothing.
                            switch (alignmentLabelSetItem.LabelStyleType)
                            {
                                case LabelStyleType.AlignmentGeometryPoint:
                                    p.Value = Resources.frmLabelSetPointsBtnSettings;
                                    break;
                                case LabelStyleType.AlignmentCantCriticalPoint:
                                    p.Value = Resources.frmLabelSetPointsBtnSettings;
                                    break;
                                case LabelStyleType.AlignmentSuperelevationCriticalPoint:
                                    p.Value = Resources.frmLabelSetPointsBtnSettings;
                                    break;
                            }
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Wired to CellValuePushed. Only column 2 writes back. The text is parsed with the current
        /// culture, so "10" becomes 10.0. Text that fails to parse leaves the item unchanged.
        /// </summary>
        private void OnRowsValuePushedInCell(object o, DataGridViewCellValueEventArgs p)
        {
            if (p.RowIndex < this.mySelectedAlSet.Count)
            {
                AlignmentLabelSetItem alignmentLabelSetItem = this.mySelectedAlSet[p.RowIndex];
                int columnIndex = p.ColumnIndex;
                if (columnIndex != 2)
                {
                    return;
                }
                try
                {
                    double increment = double.Parse(p.Value as string);
                    alignmentLabelSetItem.Increment = increment;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A click on the button column opens the points dialog for the three point types, and its
        /// result is ignored. Header clicks (row -1) and rows past the set are skipped.
        /// </summary>
        private void OnRowsCellClick(object o, DataGridViewCellEventArgs p)
        {
            if (p.ColumnIndex == this.geomentryPointLayerColumn.Index && p.RowIndex < this.mySelectedAlSet.Count && p.RowIndex > -1)
            {
                AlignmentLabelSetItem alignmentLabelSetItem = this.mySelectedAlSet[p.RowIndex];
                switch (alignmentLabelSetItem.LabelStyleType)
                {
                    case LabelStyleType.AlignmentGeometryPoint:
                        LabelSetPointsForm.EditLabelSetPoints(alignmentLabelSetItem);
                        return;
                    case LabelStyleType.AlignmentCantCriticalPoint:
                        LabelSetPointsForm.EditLabelSetPoints(alignmentLabelSetItem);
                        return;
                    case LabelStyleType.AlignmentSuperelevationCriticalPoint:
                        LabelSetPointsForm.EditLabelSetPoints(alignmentLabelSetItem);
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Refreshes the buttons and cells only once the grid holds more than one row.
        /// </summary>
        private void OnDataGridViewRowsAdded(object o, DataGridViewRowsAddedEventArgs p)
        {
            if (this.dgvLabelAssignments.Rows.Count > 1)
            {
                this.UpdateButtons();
            }
        }

        /// <summary>
        /// Removes the set item under the current cell. A current row at or past the set's count,
        /// such as the empty trailing row, removes nothing.
        /// </summary>
        private void btnDelete_Click(object o, EventArgs p)
        {
            int currentRowIndex = this.dgvLabelAssignments.CurrentCell.RowIndex;
            if (currentRowIndex < this.mySelectedAlSet.Count)
            {
                this.mySelectedAlSet.RemoveAt(currentRowIndex);
                this.alignmentLabelSetBindingSource.DataSource = null;
                this.alignmentLabelSetBindingSource.DataSource = this.mySelectedAlSet;
                this.UpdateButtons();
            }
        }

        /// <summary>
        /// Splits the form width, less 45 pixels, evenly over the four columns. For example, a
        /// width of 445 gives each column 100 pixels.
        /// </summary>
        private void OnDataGridSizeChange(object o, EventArgs p)
        {
            int num = (this.Width - 45) / 4;
            this.typeColumn.Width = num;
            this.styleColumn.Width = num;
            this.incrementColumn.Width = num;
            this.geomentryPointLayerColumn.Width = num;
        }

        /// <summary>
        /// Disposes the designer container, which owns the binding source, when called with true.
        /// </summary>
        protected override void Dispose(bool o)
        {
            if (o && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(o);
        }

        /// <summary>
        /// Most sizes, positions and texts come from the form's resources through ApplyResources.
        /// The grid is set to virtual mode, and its value, push, click, rows-added and resize
        /// events are wired here. The type combo raises SelectedValueChanged before
        /// FillControlValues runs, and the Add button is wired to btnSet_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(NewLabelSetForm));
            this.tabControl1 = new TabControl();
            this.tabCommon = new TabPage();
            this.txtDescription = new RichTextBox();
            this.lblDescription = new Label();
            this.txtLabelSetName = new TextBox();
            this.frmNewLabelSetNameLb = new Label();
            this.tabSettings = new TabPage();
            this.dgvLabelAssignments = new DataGridView();
            this.typeColumn = new DataGridViewTextBoxColumn();
            this.styleColumn = new DataGridViewTextBoxColumn();
            this.incrementColumn = new DataGridViewTextBoxColumn();
            this.geomentryPointLayerColumn = new DataGridViewButtonColumn();
            this.alignmentLabelSetBindingSource = new BindingSource(this.components);
            this.panel1 = new Panel();
            this.btnDelete = new Button();
            this.btnAdd = new Button();
            this.cmbLabelStyle = new ComboBox();
            this.lblStyle = new Label();
            this.cmbLabelType = new ComboBox();
            this.lblLabelTypes = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.helpProvider1 = new HelpProvider();
            this.tabControl1.SuspendLayout();
            this.tabCommon.SuspendLayout();
            this.tabSettings.SuspendLayout();
            ((ISupportInitialize)this.dgvLabelAssignments).BeginInit();
            ((ISupportInitialize)this.alignmentLabelSetBindingSource).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabCommon);
            this.tabControl1.Controls.Add(this.tabSettings);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabCommon.Controls.Add(this.txtDescription);
            this.tabCommon.Controls.Add(this.lblDescription);
            this.tabCommon.Controls.Add(this.txtLabelSetName);
            this.tabCommon.Controls.Add(this.frmNewLabelSetNameLb);
            componentResourceManager.ApplyResources(this.tabCommon, "tabCommon");
            this.tabCommon.Name = "tabCommon";
            this.tabCommon.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            componentResourceManager.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            componentResourceManager.ApplyResources(this.txtLabelSetName, "txtLabelSetName");
            this.txtLabelSetName.Name = "txtLabelSetName";
            componentResourceManager.ApplyResources(this.frmNewLabelSetNameLb, "frmNewLabelSetNameLb");
            this.frmNewLabelSetNameLb.Name = "frmNewLabelSetNameLb";
            this.tabSettings.Controls.Add(this.dgvLabelAssignments);
            this.tabSettings.Controls.Add(this.panel1);
            componentResourceManager.ApplyResources(this.tabSettings, "tabSettings");
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.dgvLabelAssignments, "dgvLabelAssignments");
            this.dgvLabelAssignments.AutoGenerateColumns = false;
            this.dgvLabelAssignments.BackgroundColor = SystemColors.ControlLightLight;
            this.dgvLabelAssignments.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLabelAssignments.Columns.AddRange(new DataGridViewColumn[]
            {
                this.typeColumn,
                this.styleColumn,
                this.incrementColumn,
                this.geomentryPointLayerColumn
            });
            this.dgvLabelAssignments.DataSource = this.alignmentLabelSetBindingSource;
            this.dgvLabelAssignments.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvLabelAssignments.GridColor = SystemColors.ControlLight;
            this.dgvLabelAssignments.Name = "dgvLabelAssignments";
            this.dgvLabelAssignments.RowHeadersVisible = false;
            this.helpProvider1.SetShowHelp(this.dgvLabelAssignments, (bool)componentResourceManager.GetObject("dgvLabelAssignments.ShowHelp"));
            this.dgvLabelAssignments.VirtualMode = true;
            this.dgvLabelAssignments.CellClick += new DataGridViewCellEventHandler(this.OnRowsCellClick);
            this.dgvLabelAssignments.CellValueNeeded += new DataGridViewCellValueEventHandler(this.OnRowsAdded);
            this.dgvLabelAssignments.CellValuePushed += new DataGridViewCellValueEventHandler(this.OnRowsValuePushedInCell);
            this.dgvLabelAssignments.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnDataGridViewRowsAdded);
            this.dgvLabelAssignments.Resize += new EventHandler(this.OnDataGridSizeChange);
            componentResourceManager.ApplyResources(this.typeColumn, "typeColumn");
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.ReadOnly = true;
            this.typeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            componentResourceManager.ApplyResources(this.styleColumn, "styleColumn");
            this.styleColumn.Name = "styleColumn";
            this.styleColumn.ReadOnly = true;
            this.styleColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            componentResourceManager.ApplyResources(this.incrementColumn, "incrementColumn");
            this.incrementColumn.Name = "incrementColumn";
            this.incrementColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            componentResourceManager.ApplyResources(this.geomentryPointLayerColumn, "geomentryPointLayerColumn");
            this.geomentryPointLayerColumn.Name = "geomentryPointLayerColumn";
            this.geomentryPointLayerColumn.ReadOnly = true;
            this.geomentryPointLayerColumn.Resizable = DataGridViewTriState.True;
            componentResourceManager.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.cmbLabelStyle);
            this.panel1.Controls.Add(this.lblStyle);
            this.panel1.Controls.Add(this.cmbLabelType);
            this.panel1.Controls.Add(this.lblLabelTypes);
            this.panel1.Name = "panel1";
            this.btnDelete.Image = Resources.help;
            componentResourceManager.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.helpProvider1.SetShowHelp(this.btnDelete, (bool)componentResourceManager.GetObject("btnDelete.ShowHelp"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            componentResourceManager.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.helpProvider1.SetShowHelp(this.btnAdd, (bool)componentResourceManager.GetObject("btnAdd.ShowHelp"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnSet_Click);
            this.cmbLabelStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLabelStyle.FormattingEnabled = true;
            componentResourceManager.ApplyResources(this.cmbLabelStyle, "cmbLabelStyle");
            this.cmbLabelStyle.Name = "cmbLabelStyle";
            this.helpProvider1.SetShowHelp(this.cmbLabelStyle, (bool)componentResourceManager.GetObject("cmbLabelStyle.ShowHelp"));
            componentResourceManager.ApplyResources(this.lblStyle, "lblStyle");
            this.lblStyle.Name = "lblStyle";
            this.helpProvider1.SetShowHelp(this.lblStyle, (bool)componentResourceManager.GetObject("lblStyle.ShowHelp"));
            this.cmbLabelType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLabelType.FormattingEnabled = true;
            componentResourceManager.ApplyResources(this.cmbLabelType, "cmbLabelType");
            this.cmbLabelType.Name = "cmbLabelType";
            this.helpProvider1.SetShowHelp(this.cmbLabelType, (bool)componentResourceManager.GetObject("cmbLabelType.ShowHelp"));
            this.cmbLabelType.SelectedValueChanged += new EventHandler(this.cmbLabelType_SelectedIndexChanged);
            componentResourceManager.ApplyResources(this.lblLabelTypes, "lblLabelTypes");
            this.lblLabelTypes.Name = "lblLabelTypes";
            this.helpProvider1.SetShowHelp(this.lblLabelTypes, (bool)componentResourceManager.GetObject("lblLabelTypes.ShowHelp"));
            componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            componentResourceManager.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            componentResourceManager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.tabControl1);
            base.Name = "NewLabelSetForm";
            base.SizeGripStyle = SizeGripStyle.Show;
            this.tabControl1.ResumeLayout(false);
            this.tabCommon.ResumeLayout(false);
            this.tabCommon.PerformLayout();
            this.tabSettings.ResumeLayout(false);
            ((ISupportInitialize)this.dgvLabelAssignments).EndInit();
            ((ISupportInitialize)this.alignmentLabelSetBindingSource).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
