/*
 * Sets up a WinForms dialog inside AutoCAD for updating drawing layers. The form hosts a tool
 * strip, a status strip and several Infragistics grids in expandable group boxes. The constructor
 * fills the destination map type choices and shows or hides the assign-new-layer menu item
 * depending on Common.IsScanTool. It then checks the license and records the current drawing in
 * the recent documents list. EnableControls switches the wait cursor and the form's controls
 * together, so the UI can be locked during long work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TELBEZO.Analytics;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.RET.AppLicensing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;

namespace TELBEZO.CIM.LayerBoss
{
	internal partial class UpdateDrawingLayersForm : Form
	{
		private static List<bool> _flags;
		private UltraGridRow UltraGridRow;
		private bool _eventsHandled = false;
		/// <summary>
		/// Passed by reference to Common.UpdateLicenseQuantities in the constructor, so that call
		/// can set or replace it.
		/// </summary>
		private LicenseManager LicenseManager;
		private System.ComponentModel.IContainer components;
		public ToolStrip toolStrip;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolStripButton1;
		public StatusStrip statusStrip;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripButton toolStripButton2;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolStripButton3;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem assignNewLayerToAllObjectsTSMI;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripButton toolStripButton4;
		private Button button1;
		private TextBox textBox1;
		private Label label1;
		private Button button2;
		private Button button3;
		private Button button4;
		private GroupBox groupBox1;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private Label label2;
		private ComboBox destinationMapTypeComboBox;
		private Panel panel1;
		private Panel panel2;
		private UltraPanel ultraPanel1;
		private Button button5;
		private Button button6;
		private Button button7;
		private Button button8;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripButton toolStripButton5;
		private UltraPanel ultraPanel2;
		private UltraExpandableGroupBox ultraExpandableGroupBox1;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
		private UltraGrid ultraGrid1;
		private UltraExpandableGroupBox ultraExpandableGroupBox2;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
		private UltraGrid ultraGrid2;
		private UltraExpandableGroupBox ultraExpandableGroupBox3;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
		private UltraGrid ultraGrid3;
		private UltraExpandableGroupBox ultraExpandableGroupBox4;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
		private UltraGrid ultraGrid4;
		private UltraExpandableGroupBox ultraExpandableGroupBox5;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
		private UltraGrid ultraGrid5;
		private UltraExpandableGroupBox ultraExpandableGroupBox6;
		private UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel6;
		private UltraGrid ultraGrid6;

		/// <summary>
		/// Throws when no valid license is found, so code that creates this form must be ready to
		/// catch that before showing it.
		/// </summary>
		internal UpdateDrawingLayersForm()
		{
			InitializeComponent();
			// Item order matters: Common.DwgITSDnDCommands sits at index 0 and the Civil 3D map
			// type at index 1, which the SelectedIndex default below relies on.
			this.destinationMapTypeComboBox.Items.Add(Common.DwgITSDnDCommands);
			this.destinationMapTypeComboBox.Items.Add(LayerSpec.DestinationMapType.AutoCAD_Civil3D);
			this.destinationMapTypeComboBox.SelectedIndex = 0;	// Default to ITSDnD
			if (Common.IsScanTool())
			{
				this.assignNewLayerToAllObjectsTSMI.Visible = false;	// for ScanTool, we cannot create layers
			}
			else
			{
				this.assignNewLayerToAllObjectsTSMI.Visible = true;
			}
			
			// Starts false and is passed by reference, so construction continues only if
			// UpdateLicenseQuantities sets it to true.
			bool flag = false;
			Common.UpdateLicenseQuantities(ref this.LicenseManager, ref flag);
			if (flag == false)
			{
				throw new System.Exception(Strings.UpdateDrawingLayers_UnableToFindValidLicenseForApplication);
			}
			// Reached only after the license check passes, so an unlicensed run never touches the
			// recent documents list.
			Common.AddCurrentDrawingToRecentDocumentsList();
		}
		/// <summary>
		/// Passing false shows the wait cursor and disables controls, and true restores the default
		/// cursor and re-enables them.
		/// </summary>
		internal void EnableControls(bool flag)
		{
			try
			{
				if (flag == false)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				}
				else
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				System.Windows.Forms.Cursor.Show();
			}
			catch { }			
			// Only direct children of the form are set here, and nested controls follow their
			// container's Enabled state in WinForms.
			foreach (Control c in this.Controls)
			{
				try
				{
					c.Enabled = flag;
				}
				catch { }
			}
		}
	}
}
