using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil;
using TELBEZO.C3D.LayerStyles;
using TELBEZO.C3D.LayerStyles.Extensions;

namespace TELBEZO.CIM.LayerTrace
{
	// Form to modify layer trace settings.
	public class frmModifyStyleLayers : Form
	{
		#region Fields
		// The referenced Civil 3D style.
		private Civil3DStyle Style;

		// The referenced document.
		private Document Document;

		// Layers available to select.
		private List<LayerTableRecord> Layers;

		// DataTable used for the form indirect interaction to the style.
		private System.Data.DataTable Table;

		// Designer components.
		private IContainer components;
		private ComboBox cmbLayerObjects;
		private DataGridView DataGridView;
		private Button btnCancel;
		private Button btnOK;
		#endregion


		#region Constructors
		// Constructor
		internal frmModifyStyleLayers(Document document, Civil3DStyle civil3DStyle, List<LayerTableRecord> layers)
		{
			try
			{
				InitializeComponent();


				#region Initialize table
				// Initialize the table.
				Table = new System.Data.DataTable();
				Table.Columns.Add("Object_Name");
				Table.Columns.Add("Component_Name");
				Table.Columns.Add("Display_Name");
				Table.Columns.Add("Layer");

				// Remove any unrelated filters.
				Table.DefaultView.RowFilter = string.Empty;

				// Set the data source of the data grid view to the table.
				DataGridView.DataSource = Table;
				#endregion


				#region Initialize style and document
				// Set the style.
				Style = civil3DStyle;

				// Set the document.
				Document = document;

				// Initialize layer resident objects. Protect the document from locks.
				StyleLayerResidentObjects sl;
				using (document.LockDocument())
				{
					using (Transaction tr = document.TransactionManager.StartTransaction())
					{
						// Get the style from the CAD database.
						Autodesk.Civil.DatabaseServices.Styles.StyleBase ent = tr.GetObject(Style.Id, OpenMode.ForRead)
							as Autodesk.Civil.DatabaseServices.Styles.StyleBase;

						// Get the layer resident objects from the style.
						sl = Style.GetLayerResidentObjects(ent);

				// Set the layers.
				Layers = layers;
				#endregion


				#region Display and load style layers
				// Iterate through and sequentially append to a single DataTable any displayable
				// layer-enabled components of the style. All layer-enabled components of a 
				// Civil3DStyle are DisplayStyles.
				foreach (DisplayStyleSet ds in sl.DisplayStyleSets)
				{
					// Add the name of the prospective component to the available namesakes.
					foreach (KeyValuePair<string, Autodesk.Civil.DatabaseServices.Styles.DisplayStyle> kvp 
						in ds.DisplayStyles)
					{
						// Column order here must match the reads in btnOK_Click: 0 is the set
						// name, 1 the component key, 2 the spaced display name, 3 the layer name.
						Table.Rows.Add(new object[] { ds.Name, kvp.Key, kvp.Key.AddSpacesToName(), kvp.Value.Layer });
					}

					// Add the DisplayStyleSet to the filter list.
					cmbLayerObjects.Items.Add(ds);
				}
				
				// Separate & transfer label settings from the referenced StyleLayerResidentObject.
				// Add the label components separately to the filter list and DataTable.
				if (sl.BaseLabel != null)
				{
					// Add the label components and settings individually.
					cmbLayerObjects.Items.Add("Label");

					// This row is the only one with "Label" in both columns 0 and 1; btnOK_Click
					// relies on that pair to call AssignLayer with null names.
					Table.Rows.Add(new object[]
					{
						"Label",
						"Label",
						"Style",
						sl.BaseLabel.Layer.Value
					});
				}
					}
				}
				// Select first filter item (if available) by default.
				if (cmbLayerObjects.Items.Count > 0)
				{
					// Setting the index raises SelectedIndexChanged, so the grid opens already
					// filtered to the first group. If nothing was added, no filter is applied and
					// all rows show.
					cmbLayerObjects.SelectedIndex = 0;
				}
				#endregion


				#region Format cells
				// Format the width of the DataGridView columns and their text.
				foreach (DataGridViewColumn column in DataGridView.Columns)
				{
					column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					column.HeaderText = column.Name.Replace('_', ' ');
				}
				// Columns 0 and 1 are kept as hidden keys for AssignLayer; only the display name
				// and layer are shown.
				DataGridView.Columns[0].Visible = false;
				DataGridView.Columns[1].Visible = false;
				// Equal fill weights give the two visible columns half the width each.
				DataGridView.Columns[2].FillWeight = 10.0f;
				DataGridView.Columns[3].FillWeight = 10.0f;
				#endregion
			}
			catch (Exception e)
			{
				// Any failure while loading is shown and the form still opens, possibly with
				// partial rows.
				Common.ShowException(e, "Exception Encountered", this);
			}
		}
		#endregion


		#region Methods
		// Filters available components based off user selection.
		private void cmbLayerObjects_SelectedIndexChanged(
			object sender,
			EventArgs e)
		{
			// Single quotes are doubled so a group name containing an apostrophe stays a valid
			// RowFilter literal.
			try
			{
				// Set the filter to the selected filtering option.
				Table.DefaultView.RowFilter = string.Format(
					"Object_Name = '{0}'", cmbLayerObjects.Text.Replace("'", "''"));
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error Filtering Content", this);
			}
		}

		// Changes the layer based off user selection.
		private void DataGridView_CellClick(
			object sender, 
			DataGridViewCellEventArgs e)
		{
			try
			{
				// Check if clicked cell is a valid target.
				if (e.ColumnIndex == 3 && e.RowIndex >= 0)
				{
					// Open the layer selection form.
					frmSelectLayer selectForm = new frmSelectLayer(
						this.Layers,
						DataGridView.Rows[e.RowIndex].Cells[3].Value.ToString());

					// Apply changes if user does not cancel.
					if (selectForm.ShowDialog() == DialogResult.OK)
					{
						// The grid is read-only, so this picker is the only way a layer value
						// changes. Writing the cell updates the bound row, which btnOK_Click later
						// reads.
						DataGridView.Rows[e.RowIndex].Cells[3].Value = selectForm.SelectedLayer.Name;
					}
				}
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error Changing Layer", this);
			}
		}

		// Applys the changes and closes the form.
		private void btnOK_Click(
			object sender,
			EventArgs e)
		{
			// Every row is written back, including filtered-out and unchanged ones. If one
			// assignment throws, the rows before it stay applied and the form stays open.
			try
			{
				// Iterate through the table.
				foreach (DataRow row in Table.Rows)
				{
					// Check if the layer resident object is the style itself.
					if (string.Equals(row[0].ToString(), "Label")
						&& string.Equals(row[1].ToString(), "Label"))
					{
						// Use the overloaded method without the object and component
						// names to set the style's layer to the selected layer.
						Style.AssignLayer(Document, row[3].ToString(), null, null);
					}
					// Otherwise, assign layers using the object and component names
					// to select the style layer resident object to target.
					else
					{
						// Arguments are layer name, then object name, then component name, in the
						// reverse order of the table columns.
						Style.AssignLayer(
							Document, 
							row[3].ToString(), 
							row[0].ToString(), 
							row[1].ToString());
					}
				}

				// Close the form.
				DialogResult = DialogResult.OK;
				// On failure this is skipped, so the dialog never reports OK unless every row was
				// assigned.
				Close();
			}
			catch (Exception ex)
			{
				Common.ShowException(ex, "Error Applying Changes", this);
			}
		}
		#endregion


		#region Windows Form Designer generated code
		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmModifyStyleLayers));
			this.cmbLayerObjects = new ComboBox();
			this.DataGridView = new DataGridView();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			((ISupportInitialize)this.DataGridView).BeginInit();
			this.SuspendLayout();
			// 
			// cmbLayerObjects
			// 
			this.cmbLayerObjects.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbLayerObjects.FormattingEnabled = true;
			this.cmbLayerObjects.Location = new Point(12, 23);
			this.cmbLayerObjects.Name = "cmbLayerObjects";
			this.cmbLayerObjects.Size = new Size(260, 21);
			this.cmbLayerObjects.TabIndex = 0;
			this.cmbLayerObjects.SelectedIndexChanged += new EventHandler(this.cmbLayerObjects_SelectedIndexChanged);
			// 
			// DataGridView
			// 
			this.DataGridView.AllowUserToAddRows = false;
			this.DataGridView.AllowUserToDeleteRows = false;
			this.DataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.DataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGridView.Location = new Point(12, 63);
			this.DataGridView.MultiSelect = false;
			this.DataGridView.Name = "DataGridView";
			this.DataGridView.ReadOnly = true;
			this.DataGridView.RowHeadersWidth = 10;
			this.DataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.DataGridView.Size = new Size(510, 361);
			this.DataGridView.TabIndex = 1;
			this.DataGridView.CellClick += new DataGridViewCellEventHandler(this.DataGridView_CellClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(447, 434);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(366, 434);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// frmModifyStyleLayers
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(534, 465);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.DataGridView);
			this.Controls.Add(this.cmbLayerObjects);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MinimumSize = new Size(300, 280);
			this.Name = "frmModifyStyleLayers";
			this.Text = "Modify Style Layers";
			((ISupportInitialize)this.DataGridView).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
