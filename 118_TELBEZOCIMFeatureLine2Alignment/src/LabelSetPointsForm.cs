/*
 * Lets the user pick, in a modal checklist, which alignment, profile or superelevation point kinds
 * a Civil 3D label set item labels, and writes the choice back to the item. The static
 * EditLabelSetPoints entry point reads the item's current flags into an int-keyed dictionary and
 * shows the form. The form edits that same dictionary in place, so the caller sees the changes
 * after the dialog closes. The grid runs in virtual mode: the form's event handlers supply every
 * cell value and apply every toggle, using a row-to-key index built once in the constructor.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices.Styles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    internal class LabelSetPointsForm : Form
    {
        /// <summary>
        /// Display text for each alignment geometry point kind, looked up by the integer value of
        /// the point-type key; a key missing from this table has no row text to show.
        /// </summary>
        private static Dictionary<int, string> POINTSSTRINGS = new Dictionary<int, string>() {
	        {257, "Points of cusp vertical curve" },
	        {258, "Beginning of profile" },
	        {259, "End of profile" },
            {285, "Preferred point of Reference"},
	        {260, "Principal Points of vertical curve"},
	        {261, "Point of curvature" },
	        {262, "Point of vertical intersection"},
	        {263, "Primary point of reverse curve" },
	        {264, "Point of tangency" },
	        {265, "Point of tangent intersection" },
	        {266, "Secondary point of reverse curve" },
	        {267, "Vertical curve high point" },
	        {268, "Vertical curve minimum point" },
	        {269, "Vertical geometry point" } };

        /// <summary>
        /// Display text for each profile geometry point kind, looked up by the integer value of the
        /// point-type key.
        /// </summary>
        private static Dictionary<int, string> PROFILEPOINTSSTRINGS = new Dictionary<int, string>() {
            { 273, "Beginning of curve"},
            { 274, "Curve end"},
            { 275, "End of vertical curve"},
            { 276, "Point of curvature"},
	        { 277, "Point on curve"},
	        { 278, "Beginning of profile"},
	        { 279, "End of profile"},
	        { 280, "Tangent point"},
	        { 281, "Point of tangency"},
            { 282, "Point of tangent intersection"},
	        { 283, "Point of vertical intersection"},
	        { 284, "Vertical geometry point"} };

        /// <summary>
        /// Display text for each superelevation point kind, looked up by the integer value of the
        /// point-type key.
        /// </summary>
        private static Dictionary<int, string> SUPERPOINTSSTRINGS = new Dictionary<int, string>() {
	        {513, "Point begin runoff" },
	        {514, "Begin normal crown or level section"},
	        {515, "Point reverse crown" },
	        {516, "Point critical" },
	        {517, "Point level" },
	        {518, "Crown" },
	        {519, "Level axis or invert axis" },
	        {520, "Full Super section begins" },
	        {521, "Full Super section ends" },
	        {522, "End of normal crown" },
	        {523, "Begin rate increase" },
	        {524, "End rate increase" },
	        {525, "Peak" },
	        {526, "Begin runoff" },
	        {527, "Dxd or sxd" } };

        /// <summary>
        /// Point key to "is labeled" flag; this is the caller's dictionary, not a copy, so every
        /// toggle here is visible to EditLabelSetPoints.
        /// </summary>
        private Dictionary<int, bool> _pointsLabeled;
        private Dictionary<int, string> _pointLabels;
        /// <summary>
        /// Grid row index to point key, needed because the grid asks for cells by row number while
        /// both dictionaries are keyed by point value.
        /// </summary>
        private Dictionary<int, int> _pointIndices;

        public LabelSetPointsForm(string headerText, string subHeaderText, string pointString, Dictionary<int, bool> dictionary, Dictionary<int, string> pointLabels)
        {
            InitializeComponent();

            _pointIndices = new Dictionary<int, int>();

            Text = headerText;
            headerLabel.Text = subHeaderText;
            _pointsLabeled = dictionary;
            _pointLabels = pointLabels;

            // Rows follow the enumeration order of _pointsLabeled, so row 0 is its first key, row
            // 1 its second, and so on.
            int i = 0;
            foreach (int key in _pointsLabeled.Keys)
            {
                _pointIndices[i++] = key;
            }

            //// Initialize DataGridView.
            pointsDataGridView.AutoGenerateColumns = false;
            // Binding to the label table gives the grid its row count; the cell contents come from
            // CellValueNeeded, not from the binding.
            pointsBindingSource.DataSource = _pointLabels;

            pointColumn.HeaderText = pointString;
            // The two columns split the grid width, with 2 pixels held back from the label column;
            // for example, a 284-wide grid gives 142 and 140.
            pointColumn.Width = pointsDataGridView.Width / 2;
            labelColumn.Width = pointsDataGridView.Width / 2 - 2;
        }

        /// <summary>
        /// Returns false only if the user cancels; for any other label style type no dialog is
        /// shown and the method returns true without changing anything.
        /// </summary>
        public static bool EditLabelSetPoints(BaseLabelSetItem item)
        {
            bool useCustomParams = true;
            Dictionary<int, string> pointLabels = null;
            string headerText = "";
            string subHeaderText = "";
            string pointString = "";
            // The typed dictionaries are held as dynamic because their key type depends on the
            // case, so a single conversion and write-back path can serve all three.
            dynamic pointDictionary = null;
            dynamic labelSetItem = item;
            switch (item.LabelStyleType)
            {
                case LabelStyleType.AlignmentGeometryPoint:
                case LabelStyleType.ProfileHorizontalGeometryPoint:
                    headerText = "Coordinate Geometry Points";
                    subHeaderText = "Label Set: Coordinate Geometry Points";
                    pointString = "Coordinate Geometry Points";

                    pointLabels = POINTSSTRINGS;

                    // Every enum member starts as unlabeled so each one gets a row; the item's
                    // stored flags then overwrite the members it already records.
                    pointDictionary = new Dictionary<AlignmentPointType, bool>();
                    foreach (AlignmentPointType key in Enum.GetValues(typeof(AlignmentPointType)).Cast<AlignmentPointType>())
                    {
                        pointDictionary[key] = false;
                    }
                    foreach (var key in labelSetItem.GetLabeledAlignmentGeometryPoints().Keys)
                    {
                        pointDictionary[key] = labelSetItem.GetLabeledAlignmentGeometryPoints()[key];
                    }

                    break;
                case LabelStyleType.AlignmentProfileGeometryPoint:
                    headerText = "Profile Geometry Points";
                    subHeaderText = "Label Set: Profile Geometry Points";
                    pointString = "Profile Geometry Points";

                    pointLabels = PROFILEPOINTSSTRINGS;

                    pointDictionary = new Dictionary<ProfilePointType, bool>();
                    foreach (ProfilePointType key in Enum.GetValues(typeof(ProfilePointType)).Cast<ProfilePointType>())
                    {
                        pointDictionary[key] = false;
                    }
                    foreach (var key in labelSetItem.GetLabeledProfileGeometryPoints().Keys)
                    {
                        pointDictionary[key] = labelSetItem.GetLabeledProfileGeometryPoints()[key];
                    }

                    break;
                case LabelStyleType.AlignmentSuperelevationCriticalPoint:
                    headerText = "Superelevation Points";
                    subHeaderText = "Label Set: Superelevation Points";
                    pointString = "Superelevation Points";

                    pointLabels = SUPERPOINTSSTRINGS;

                    pointDictionary = new Dictionary<SuperelevationPointType, bool>();
                    foreach (SuperelevationPointType key in Enum.GetValues(typeof(SuperelevationPointType)).Cast<SuperelevationPointType>())
                    {
                        pointDictionary[key] = false;
                    }
                    foreach (var key in labelSetItem.GetLabeledSuperelevationCriticalPoints().Keys)
                    {
                        pointDictionary[key] = labelSetItem.GetLabeledSuperelevationCriticalPoints()[key];
                    }

                    break;
            }

            // pointLabels stays null for label style types not handled above, which skips the
            // dialog entirely.
            if (pointLabels != null)
            {
                Dictionary<int, bool> LabeledPoints = new Dictionary<int, bool>();
                // Enum keys become ints so the form can work with one key type for all three point
                // families.
                foreach (var point in pointDictionary.Keys)
                {
                    LabeledPoints[(int)point] = pointDictionary[point];
                }

                // The form toggles LabeledPoints in place, so after OK that dictionary already
                // holds the user's choices.
                if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new LabelSetPointsForm(headerText, subHeaderText, pointString, LabeledPoints, pointLabels)) == DialogResult.OK)
                {
                    // The keys are copied to an array first, because assigning through the indexer
                    // while enumerating Keys can throw InvalidOperationException.
                    foreach (var point in Enumerable.ToArray(pointDictionary.Keys))
                    {
                        pointDictionary[point] = LabeledPoints[(int)point];
                    }

                    // The setter must match the getter used for the same style type, or the flags
                    // would be written to a different point family.
                    switch (item.LabelStyleType)
                    {
                        case LabelStyleType.AlignmentGeometryPoint:
                        case LabelStyleType.ProfileHorizontalGeometryPoint:
                            labelSetItem.SetLabeledAlignmentGeometryPoints(pointDictionary);
                            break;
                        case LabelStyleType.AlignmentProfileGeometryPoint:
                            labelSetItem.SetLabeledProfileGeometryPoints(pointDictionary);
                            break;
                        case LabelStyleType.AlignmentSuperelevationCriticalPoint:
                            labelSetItem.SetLabeledSuperelevationCriticalPoints(pointDictionary);
                            break;
                    }
                }
                else
                {
                    useCustomParams = false;
                }
            }
            return useCustomParams;
        }

        /// <summary>
        /// The label column is marked read-only, so clicking it does not edit the cell; this
        /// handler flips the backing flag instead. Row -1 is the header row and is ignored, and
        /// clicks in the name column do nothing.
        /// </summary>
        private void pointsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < _pointsLabeled.Count)
            {
                int index = e.ColumnIndex;
                switch (index)
                {
                    case 0:
                        break;
                    case 1:
                        _pointsLabeled[_pointIndices[e.RowIndex]] = !_pointsLabeled[_pointIndices[e.RowIndex]];
                        break;
                }
            }
        }

        /// <summary>
        /// Virtual mode asks for each cell when it is painted: column 0 gets the point's display
        /// text and column 1 its current flag.
        /// </summary>
        private void pointsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < _pointsLabeled.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = _pointLabels[_pointIndices[e.RowIndex]];
                        break;
                    case 1:
                        e.Value = _pointsLabeled[_pointIndices[e.RowIndex]];
                        break;
                }
            }
        }

        private void checkAllButton_Click(object sender, EventArgs e)
        {
            SetAll(true);
        }

        private void uncheckAllButton_Click(object sender, EventArgs e)
        {
            SetAll(false);
        }

        /// <summary>
        /// Changes every flag in the shared dictionary, so the choice also reaches
        /// EditLabelSetPoints if the dialog closes with OK.
        /// </summary>
        private void SetAll(bool value)
        {   // an aray is used to prevent an error in the foreach loop
            dynamic forKeys = _pointsLabeled.Keys.ToArray();
            foreach (var key in forKeys)
            {
                _pointsLabeled[key] = value;
            }

            // this causes a refresh
            pointsBindingSource.DataSource = null;
            pointsBindingSource.DataSource = _pointLabels;
        }

        private void pointsDataGridView_Resize(object sender, EventArgs e)
        {
            // Only the label column follows the resize; the name column keeps its width, and 2
            // pixels are still held back, so a 300-wide grid with a 142-wide name column gives
            // 156.
            labelColumn.Width = pointsDataGridView.Width - pointColumn.Width - 2;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components owns the binding source created in InitializeComponent, so disposing the
            // container releases it along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelSetPointsForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.pointsDataGridView = new System.Windows.Forms.DataGridView();
            this.pointColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pointsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.headerPanel = new System.Windows.Forms.Panel();
            this.uncheckAllButton = new System.Windows.Forms.Button();
            this.checkAllButton = new System.Windows.Forms.Button();
            this.headerLabel = new System.Windows.Forms.Label();
            this.gridPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pointsDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pointsBindingSource)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(116, 416);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Change";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(197, 416);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // pointsDataGridView
            // 
            this.pointsDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pointsDataGridView.AutoGenerateColumns = false;
            this.pointsDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.pointsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pointsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pointColumn,
            this.labelColumn});
            this.pointsDataGridView.DataSource = this.pointsBindingSource;
            this.pointsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.pointsDataGridView.Name = "pointsDataGridView";
            this.pointsDataGridView.RowHeadersVisible = false;
            this.pointsDataGridView.Size = new System.Drawing.Size(284, 377);
            this.pointsDataGridView.TabIndex = 2;
            this.pointsDataGridView.VirtualMode = true;
            this.pointsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pointsDataGridView_CellContentClick);
            this.pointsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.pointsDataGridView_CellValueNeeded);
            this.pointsDataGridView.Resize += new System.EventHandler(this.pointsDataGridView_Resize);
            // 
            // pointColumn
            // 
            this.pointColumn.Frozen = true;
            this.pointColumn.HeaderText = "";
            this.pointColumn.Name = "pointColumn";
            this.pointColumn.ReadOnly = true;
            this.pointColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pointColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // labelColumn
            // 
            this.labelColumn.Frozen = true;
            this.labelColumn.HeaderText = "Label";
            this.labelColumn.Name = "labelColumn";
            this.labelColumn.ReadOnly = true;
            // 
            // headerPanel
            // 
            this.headerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerPanel.Controls.Add(this.uncheckAllButton);
            this.headerPanel.Controls.Add(this.checkAllButton);
            this.headerPanel.Controls.Add(this.headerLabel);
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(284, 33);
            this.headerPanel.TabIndex = 4;
            // 
            // uncheckAllButton
            // 
            this.uncheckAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uncheckAllButton.Image = global::TELBEZO.CIM.FeatureLine2Alignment.Properties.Resources.UncheckAll;
            this.uncheckAllButton.Location = new System.Drawing.Point(252, 4);
            this.uncheckAllButton.Name = "uncheckAllButton";
            this.uncheckAllButton.Size = new System.Drawing.Size(23, 23);
            this.uncheckAllButton.TabIndex = 2;
            this.uncheckAllButton.UseVisualStyleBackColor = true;
            this.uncheckAllButton.Click += new System.EventHandler(this.uncheckAllButton_Click);
            // 
            // checkAllButton
            // 
            this.checkAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAllButton.Image = global::TELBEZO.CIM.FeatureLine2Alignment.Properties.Resources.CheckAll;
            this.checkAllButton.Location = new System.Drawing.Point(222, 4);
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Size = new System.Drawing.Size(23, 23);
            this.checkAllButton.TabIndex = 1;
            this.checkAllButton.UseVisualStyleBackColor = true;
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Location = new System.Drawing.Point(3, 9);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(0, 13);
            this.headerLabel.TabIndex = 0;
            // 
            // gridPanel
            // 
            this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPanel.Controls.Add(this.pointsDataGridView);
            this.gridPanel.Location = new System.Drawing.Point(0, 33);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(284, 377);
            this.gridPanel.TabIndex = 5;
            // 
            // LabelSetPointsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 451);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.headerPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 490);
            this.Name = "LabelSetPointsForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "LabelSetPointsForm";
            ((System.ComponentModel.ISupportInitialize)(this.pointsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pointsBindingSource)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// Runs in VirtualMode with CellValueNeeded, CellContentClick and Resize wired to the
        /// handlers above.
        /// </summary>
        private System.Windows.Forms.DataGridView pointsDataGridView;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Button checkAllButton;
        private System.Windows.Forms.Button uncheckAllButton;
        /// <summary>
        /// Bound to the label table so the grid creates one row for each entry in it.
        /// </summary>
        private System.Windows.Forms.BindingSource pointsBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn pointColumn;
        /// <summary>
        /// Checkbox column set to read-only, so every checkbox change goes through the
        /// CellContentClick handler and the dictionary.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn labelColumn;
        private System.Windows.Forms.Panel gridPanel;
    }
}
