/*
 * Hosts the part-swapping dialog for Civil 3D pipe networks and works through an editor,
 * transaction and database that the caller passes in. The constructor creates empty part lists and
 * id maps and wires two tree drop-downs, each holding its selected TreeNode in the combo's Tag. It
 * then checks the license through Common and throws when none is found. The tree-selection helpers
 * turn the long handle stored on a node, or on its parent, back into an ObjectId in the held
 * database. UpdateEnabledState reads through the shared transaction to refresh counts, highlights
 * and the parts-list combo, while window bounds persist through application Settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Autodesk.Civil.DatabaseServices;

using System.Linq;
using TELBEZO.RET.AppLicensing;
using Network = Autodesk.Civil.DatabaseServices.Network;
using System.Diagnostics;
using EWSoftware.ListControls;
using System.Drawing;
using TELBEZO.CIM.PartsSwapper.Forms;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Assembly = System.Reflection.Assembly;
using Exception = System.Exception;
using TELBEZO.CIM.PartsSwapper.Properties;

namespace TELBEZO.CIM.PartsSwapper
{
	internal partial class MainForm : Form
	{
		internal UserCommand userCommand;
		/// <summary>
		/// Parts the user has picked; UpdateEnabledState checks them against availableParts and
		/// profileViewParts to decide what stays highlighted.
		/// </summary>
		internal System.Collections.Generic.List<Autodesk.Civil.DatabaseServices.Part> selectedParts;
		internal System.Collections.Generic.List<Autodesk.Civil.DatabaseServices.Part> availableParts;
		internal System.Collections.Generic.List<Autodesk.Civil.DatabaseServices.ProfileViewPart> profileViewParts;

		Network network;
		Transaction transaction;
		Editor editor;
		Database database;
		RetainSizeDialogForm retainSizeDialogForm;

		private static string productId = "00000000-0000-0000-0000-000000000000".ToString().ToUpperInvariant();

		internal Dictionary<Pipe, ObjectId> pipeIds;
		internal Dictionary<Structure, ObjectId> structureIds;
		LicenseManager licenseManager;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolStrip mainToolStrip;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripButton toolStripButton7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		public System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
		private System.Windows.Forms.ToolStripButton toolStripButton9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton toolStripButton10;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		internal System.Windows.Forms.ComboBox partsListComboBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		internal System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private EWSoftware.ListControls.UserControlComboBox treeComboBox1;
		private EWSoftware.ListControls.UserControlComboBox treeComboBox2;
		private System.Windows.Forms.ToolStripButton toolStripButton11;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
		private System.Windows.Forms.ToolStripButton toolStripButton12;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		internal System.Windows.Forms.CheckBox checkBox3;
		internal System.Windows.Forms.CheckBox checkBox4;

		#region Get Tree Selection

		/// <summary>
		/// True only when the combo's Tag holds a TreeNode whose own Tag is a nonzero long handle,
		/// so a node carrying 0 counts as no selection. The casts throw if Tag holds anything other
		/// than a TreeNode wrapping a boxed long.
		/// </summary>
		internal bool HasFirstTreeSelection()
		{
			if (treeComboBox1.Tag == null)
				return false;
			else if ((long)((TreeNode)treeComboBox1.Tag).Tag == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Same test as HasFirstTreeSelection, applied to the second tree combo.
		/// </summary>
		internal bool HasSecondTreeSelection()
		{
			if (treeComboBox2.Tag == null)
				return false;
			else if ((long)((TreeNode)treeComboBox2.Tag).Tag == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Turns the parent node's stored handle into an ObjectId with createIfNotFound set to
		/// false. With no selection, Tag is null and the member access throws, so callers should
		/// test HasFirstTreeSelection first; a top-level node has no Parent and fails the same way.
		/// </summary>
		internal ObjectId GetFirstSelectionParentId()
		{
			TreeNode ndCurrentParent = (treeComboBox1.Tag as TreeNode).Parent;
			return database.GetObjectId(false, new Handle((long)ndCurrentParent.Tag), 0);
		}

		/// <summary>
		/// Second-combo counterpart of GetFirstSelectionParentId, with the same preconditions.
		/// </summary>
		internal ObjectId GetSecondSelectionParentId()
		{
			TreeNode ndCurrentParent = (treeComboBox2.Tag as TreeNode).Parent;
			return database.GetObjectId(false, new Handle((long)ndCurrentParent.Tag), 0);
		}

		/// <summary>
		/// Resolves the selected node's own handle rather than its parent's; it needs a prior
		/// HasFirstTreeSelection check just like the parent lookup.
		/// </summary>
		internal ObjectId GetFirstSelectionId()
		{

			TreeNode ndCurrentEntry = treeComboBox1.Tag as TreeNode;
			return database.GetObjectId(false, new Handle((long)ndCurrentEntry.Tag), 0);
		}

		internal ObjectId GetSecondSelectionId()
		{
			TreeNode ndCurrentEntry = treeComboBox2.Tag as TreeNode;
			return database.GetObjectId(false, new Handle((long)ndCurrentEntry.Tag), 0);
		}

		#endregion Get Tree Selection

		#region Main Form
    /// <summary>
    /// The editor, transaction and database are kept for the form's lifetime, and every later
    /// GetObject and screen update goes through them.
    /// </summary>
    internal MainForm(Editor oEditor, Transaction oTransaction, Database oDatabase)
        : base()
    {
      // The collections are created before InitializeComponent and the license check, so they are
      // never null when other code reads them.
      selectedParts = new List<Part>();
      availableParts = new List<Part>();
      profileViewParts = new List<ProfileViewPart>();
      pipeIds = new Dictionary<Pipe, ObjectId>();
      structureIds = new Dictionary<Structure, ObjectId>();

      this.InitializeComponent();

      Common.Initialize();

      this.transaction = oTransaction;
      this.editor = oEditor;
      this.database = oDatabase;

            comboBox1.DisplayMember = "AliasName";
            partsListComboBox.DisplayMember = "AliasName";

      // Each tree combo gets its own BindingContext, so the two track their current item
      // independently instead of sharing one.
      this.treeComboBox1.BindingContext = new BindingContext();
      this.treeComboBox2.BindingContext = new BindingContext();

      // A type is assigned rather than an instance; the combo creates the TreeViewDropDown itself.
      this.treeComboBox1.DropDownControl = typeof(TreeViewDropDown);
      this.treeComboBox2.DropDownControl = typeof(TreeViewDropDown);

            if (Common.ShouldHideMenuItem() == true)
            {
                toolStripMenuItem13.Visible = false;
            }
            else
            {
                toolStripMenuItem13.Visible = true;
            }

  // CheckLicense fills both licenseManager and hasLicense by ref. Without a license the
  // constructor throws, so the caller never gets a usable form.
  bool hasLicense = false;
            Common.CheckLicense(ref licenseManager, ref hasLicense);
  if(hasLicense == false)
  {
    throw new Exception($"Current user doesn't have any license for this product.");
  }

            Common.OnFormCreated();
        }
		#endregion

		/// <summary>
		/// Passing false shows the wait cursor and disables the form's direct child controls;
		/// passing true restores the default cursor and re-enables them. Nested controls follow
		/// their parent's Enabled state.
		/// </summary>
		internal void SetEnabled(bool pEnabled)
		{
			try
			{
				if (!pEnabled)
				{
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
				}
				else
				{
					System.Windows.Forms.Cursor.Current = Cursors.Default;
				}
				System.Windows.Forms.Cursor.Show();
			}
			catch { }

			foreach (Control ctl in Controls)
			{
				// Errors are swallowed per control, so one failing control does not stop the rest
				// from being toggled.
				try { ctl.Enabled = pEnabled; }
				catch { }
			}
		}

        #region "Form level settings"
        /// <summary>
        /// Every failure is swallowed, and the form then keeps whatever location and size it
        /// already had.
        /// </summary>
        private void LoadUISettings()
    {
      try
      {
        // When the UpdateRequired flag is set, Upgrade carries settings over from an earlier
        // install. The flag is then cleared and saved, so the migration runs once.
        if (Settings.Default.UpdateRequired)
        {
          Settings.Default.Upgrade();
          Settings.Default.UpdateRequired = false;
          Settings.Default.Save();
        }

        if (Settings.Default.RememberLastWindowSizeAndPosition)
        {
          bool isOffScreen = false;
          // The off-screen test runs only on a single-monitor setup and checks X alone. For
          // example, with a 1920-wide working area a saved X of 2500 is off to the right. A saved
          // X of -900 with width 800 ends at -100, which is off to the left. Either case resets
          // the window to (200, 200).
          if (System.Windows.Forms.Screen.AllScreens.Length == 1)
          {
            if (System.Windows.Forms.Screen.PrimaryScreen != null)
            {
              if (Settings.Default.MainFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || (Settings.Default.MainFormWindowPosition.X + Settings.Default.MainFormWindowSize.Width) < 0)
              {
                this.Location = new Point(200, 200);
                isOffScreen = true;
              }
            }
          }

          if (!isOffScreen)
          {
            // A saved position of (0, 0) or a size of 0×0 is treated as never saved, and the
            // designer default is kept.
            if (Settings.Default.MainFormWindowPosition.X != 0 || Settings.Default.MainFormWindowPosition.Y != 0)
            {
              this.Location = Settings.Default.MainFormWindowPosition;
            }

            if (Settings.Default.MainFormWindowSize.Width != 0 || Settings.Default.MainFormWindowSize.Height != 0)
            {
              this.Size = Settings.Default.MainFormWindowSize;
            }
          }
        }
        else
        {
          // With remembering turned off, the form always opens at (200, 200).
          this.Location = new Point(200, 200);
        }
      }
      catch { }
    }

    private void SaveUISettings()
    {
      try
      {
        // Bounds are stored only in the Normal state, so a maximized or minimized window does not
        // overwrite the last normal position and size.
        if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
        {
          Settings.Default.MainFormWindowPosition = this.Location;
          Settings.Default.MainFormWindowSize = this.Size;
          Settings.Default.Save();
        }
      }
      catch { }
    }
		#endregion

		#region Toolbar Button Handling

		private void ShowUserGuide()
		{
            TELBEZO.Util.CommonDialogs.UserGuideFunctions.ShowUserGuide(Common.GetHelpFileName(), this);
		}

		/// <summary>
		/// Both URLs come from the license manager and are passed into the about data with the
		/// product identity, the help file, this assembly and the feedback ids.
		/// </summary>
		private void ShowAbout()
		{
			string updatesURI = string.Empty;
			string buyNowURI = Common.GetLicenseManager().GetBuyNowUrl();
			updatesURI = Common.GetLicenseManager().GetLatestInstallerDownloadUrl();

			TELBEZO.Util.CommonDialogs.AboutForm abtForm = new TELBEZO.Util.CommonDialogs.AboutForm(
							new TELBEZO.Util.CommonDialogs.AboutFormData(
																			Common.GetProductName(),
																			Common.GetProductTitle(),
																			Common.GetProductVersion(),
																			Common.GetProductDetails(),
																			Common.GetProductCode(),
																			Common.GetHelpFileName(),
																			Assembly.GetExecutingAssembly(),
																			updatesURI,
																			buyNowURI,
																			Common.FeatureRequestId,
																			Common.BugReportId
																		)
																		{ ProductFamily = TELBEZO.Util.CommonDialogs.ProductFamily.CivilCAD }
			);

			abtForm.ShowDialog(this);
		}

		/// <summary>
		/// Opens the product's videos URL through the shell, which hands it to the default handler.
		/// </summary>
		private void ShowVideos()
		{
			System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.GetVideosURL(Common.GetProductName()));
		}

		/// <summary>
		/// Any error from the options dialog is reported through Common.HandleException, tagged
		/// with a handler name for context.
		/// </summary>
		private void ShowOptions()
		{
			try
			{
				OptionsForm optionsForm = new OptionsForm();
				optionsForm.ShowDialog(this);
			}
			catch (System.Exception ex)
			{
				Common.HandleException(ex, "ToolStripOptionButton_Click", this);
			}
		}

		/// <summary>
		/// The feature-request URL is built from the request id, product name and this assembly,
		/// then opened through the shell.
		/// </summary>
		private void RequestFeature()
		{
			System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateRequestFeatureURL(Common.FeatureRequestId, Common.GetProductName(), Assembly.GetExecutingAssembly()));
		}

		/// <summary>
		/// Like RequestFeature, but the bug-report URL also carries the product version.
		/// </summary>
		private void ReportBug()
		{
			System.Diagnostics.Process.Start(TELBEZO.Util.CommonDialogs.AboutForm.UpdateReportBugURL(Common.BugReportId, Common.GetProductName(), Common.GetProductVersion(), Assembly.GetExecutingAssembly()));
		}

		#endregion

		/// <summary>
		/// Recomputes the display state from selectedParts. Call it after any change to the
		/// selection so labels, highlights and the parts-list combo stay in step.
		/// </summary>
		private void UpdateEnabledState()
		{
			// label1 counts the selected parts that fail IsSwappable, and label5 counts those that
			// pass it.
			label1.Text = selectedParts.Count(p => (p as Part).IsSwappable() == false).ToString();
			label5.Text = selectedParts.Count(p => (p as Part).IsSwappable() == true).ToString();

			// Every available part is set explicitly, so parts dropped from the selection lose
			// their highlight too.
			foreach (Part part in availableParts)
			{
				if (selectedParts.Contains(part) == true)
				{
					part.Highlight();
				}
				else
				{
					part.Unhighlight();
				}
			}

			foreach (var profileViewPart in profileViewParts)
			{
				// A profile-view part stays highlighted while any selected part shares its
				// ProfileViewId.
				if (selectedParts.Count(p => (p as Part).ProfileViewId == (profileViewPart as ProfileViewPart).ProfileViewId) > 0)
				{
					profileViewPart.Highlight();
				}
				else
				{
					profileViewPart.Unhighlight();
				}
			}

			// With an empty selection the combo is left as it is. Otherwise the parts list comes
			// from the first selected part's network and is read through the shared transaction
			// with erased objects excluded.
			if (selectedParts.Count > 0)
			{
				Network nwPipeNetwork = this.transaction.GetObject((selectedParts.First() as Part).NetworkId, OpenMode.ForRead, false, true) as Network;
				PartsList plPartsList = this.transaction.GetObject(nwPipeNetwork.PartsListId, OpenMode.ForRead, false, true) as PartsList;
				// SelectedItem is assigned only when it differs from the resolved parts list, so
				// an unchanged selection leaves the combo alone.
				if (partsListComboBox.SelectedItem as PartsList != plPartsList)
					partsListComboBox.SelectedItem = plPartsList;
			}

			// Redraws the drawing so the highlight changes above become visible straight away.
			this.editor.UpdateScreen();
		}
	}
}
