/*
 * A Windows Forms dialog that lets the user choose a shared parameters file, loads it through
 * SharedParametersFileFunctions into a SharedParametersFileDS, and lists each parameter row in a
 * three-column list view showing the name, the type display name and the GUID. The constructor
 * checks the authorization key, builds the controls and installs the column sorter, then
 * optionally loads a starting file and preselects rows. Reload, SelectParameters and
 * GetSelectedParameters share _SharedParametersFile and the list view, and they tie list items
 * back to data rows by comparing those three cell texts. After the dialog closes, the caller reads
 * DialogResult, GetSelectedSharedParametersFile and GetSelectedParameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    /// <summary>
    /// Provides a "selection dialog" for selecting a shared parameters file and a shared parameter from that file.
    /// </summary>
    public class frmSelectParamsFromSPFile : System.Windows.Forms.Form
    {
        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmSelectParamsFromSPFile(string authorizationKey, string initialSharedParametersFileToLoad, List<SharedParametersFileDS.ParameterRow> parametersToPreSelect)
        {

            // The key check runs first, before any control or file is touched.
            Common.ValidateAuthorizationKey(authorizationKey);

            InitializeComponent();

            // set up the list view sorter
            this.m_ListViewItemSorter = new ListViewColumnSorter();
            // The column-click handler later changes this sorter's column and order and then calls
            // Sort on the list view.
            this.lvwSharedParams.ListViewItemSorter = this.m_ListViewItemSorter;

            // set the default return value
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // if there was an initial SPF specified, fill in the textbox and load the shared parameters
            if (!string.IsNullOrEmpty(initialSharedParametersFileToLoad) &&
                !string.IsNullOrEmpty(initialSharedParametersFileToLoad.Trim()) &&
                File.Exists(initialSharedParametersFileToLoad))
            {
                // The path must be non-blank and must exist. Otherwise the textbox stays empty and
                // nothing is loaded.
                this.txtSharedParametersFile.Text = initialSharedParametersFileToLoad;
                // Passing false keeps the load silent: a failure during construction leaves the
                // list empty and shows no message box.
                this.Reload(false);
            }

            // select the parameters
            if (parametersToPreSelect != null)
            {
                // This runs after the load so the list already holds items. Requested rows with no
                // matching name, type and GUID in the list are skipped.
                SelectParameters(parametersToPreSelect, true);
            }

        }

        #endregion

        #region Public methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSelectedSharedParametersFile()
        {
            // The textbox text is returned as it stands. It may have been edited since the last
            // reload and may not name an existing file.
            return this.txtSharedParametersFile.Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<SharedParametersFileDS.ParameterRow> GetSelectedParameters()
        {
            // For each selected item, the data rows are scanned in order and the first row whose
            // name, type display name and GUID equal the item's three cells is taken. If nothing
            // is selected, the loops never run and the list comes back empty.
            List<SharedParametersFileDS.ParameterRow> result = new List<SharedParametersFileDS.ParameterRow>();

            // get the selected parameters
            foreach (ListViewItem itmItem in this.lvwSharedParams.SelectedItems)
            {
                // locate the corresponding Parameter row
                foreach (SharedParametersFileDS.ParameterRow parameter in this._SharedParametersFile.Parameter)
                {
                    if (
                        (parameter.Name == itmItem.Text) &&
                        (parameter.GetParameterTypeDisplayName() == itmItem.SubItems[1].Text) &&
                        (parameter.GUID == itmItem.SubItems[2].Text))
                    {
                        result.Add(parameter);
                        // Only the first matching row is taken. If two list items show identical
                        // text, both resolve to that same row, so it appears twice in the result.
                        break; // from foreach parameter
                    }
                }
            }
            return result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Selects the parameters included in parametersToSelect.
        /// </summary>
        /// <param name="parametersToSelect"></param>
        /// <param name="clearPreviousSelections">Indicates whether or not previous selections should be cleared prior to selecting the specified parameters</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectParameters(List<SharedParametersFileDS.ParameterRow> parametersToSelect, bool clearPreviousSelections = true)
        {
            // Passing null throws here. The constructor checks for null before it calls this
            // method.
            if (parametersToSelect == null) throw new ArgumentNullException("parametersToSelect");

            if (clearPreviousSelections)
            {
                this.lvwSharedParams.SelectedItems.Clear();
            }

            // Every list item that matches is selected, so duplicate rows shown in the list are
            // all selected.
            foreach (SharedParametersFileDS.ParameterRow parameter in parametersToSelect)
            {
                foreach (ListViewItem itemParameter in this.lvwSharedParams.Items)
                {
                    // The name uses an invariant-culture comparison, while the type and GUID cells
                    // use ordinal string equality.
                    if (
                        itemParameter.Text.Equals(parameter.Name, StringComparison.InvariantCulture) &&
                        itemParameter.SubItems[1].Text == parameter.GetParameterTypeDisplayName() &&
                        itemParameter.SubItems[2].Text == parameter.GUID
                        )
                    {
                        // HideSelection is false in the designer code, so these selections stay
                        // visible even before the list has focus.
                        itemParameter.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the shared parameters file listed in txtSharedParametersFile.Text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Reload(bool displayErrors)
        {
            // The path is read from the textbox each time. There are three outcomes: the file is
            // loaded, the file is missing, or an exception is thrown. Message boxes appear only
            // when displayErrors is true.
            try
            {
                // verify that the shared parameters file specified exists
                if (File.Exists(this.txtSharedParametersFile.Text))
                {
                    // load the file
                    var message = string.Empty;
                    // A new loader is made on each reload, using the key that Common supplies.
                    SharedParametersFileFunctions spfFunctions = new SharedParametersFileFunctions(Common.GetRequiredAuthorizationKey());
                    SharedParametersFileDS sharedParametersFile = spfFunctions.Load(this.txtSharedParametersFile.Text, ref message);
                    // A non-blank message counts as a failed load. The method returns before
                    // touching _SharedParametersFile or the list, so the previously loaded
                    // parameters stay on screen. A message of only whitespace is treated as
                    // success.
                    if (!String.IsNullOrEmpty(message) && !String.IsNullOrEmpty(message.Trim()))
                    {
                        // shared parameters file was empty, invalid, or could not be read
                        if (displayErrors)
                        {
                            var errorMessage = string.Format("The shared parameters file could not be loaded:\n\n{0}", message);
                            var caption = "Shared Parameters File - Load Error";
                            System.Windows.Forms.MessageBox.Show(this, errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }

                    // Preserve any selections
                    List<SharedParametersFileDS.ParameterRow> previousSelections = GetSelectedParameters();

                    // clear the current list of parameters
                    this._SharedParametersFile = sharedParametersFile;
                    // The selections were captured above, before this data set swap and clear.
                    // Doing these steps first would leave nothing to restore. On the first load
                    // the list is empty, so the captured list is empty.
                    this.lvwSharedParams.Items.Clear();

                    // populate the list of parameters
                    foreach (SharedParametersFileDS.ParameterRow parameter in this._SharedParametersFile.Parameter)
                    {
                        // The item text holds the name, sub-item 1 the type display name and
                        // sub-item 2 the GUID. The matching in GetSelectedParameters and
                        // SelectParameters relies on these indices.
                        System.Windows.Forms.ListViewItem itmItem = new System.Windows.Forms.ListViewItem(parameter.Name);
                        itmItem.SubItems.Add(parameter.GetParameterTypeDisplayName());
                        itmItem.SubItems.Add(parameter.GUID);
                        this.lvwSharedParams.Items.Add(itmItem);
                    }

                    // restore any previous selections
                    SelectParameters(previousSelections, true);
                }
                else
                {
                    // shared parameters file doesn't exist
                    if (displayErrors)
                    {
                        // The missing-file branch also leaves the current list and data set
                        // unchanged.
                        var message = string.Format("The specified shared parameters file does not exist:\n\n{0}", this.txtSharedParametersFile.Text);
                        var caption = "Shared Parameters File - Not Found";
                        System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // With displayErrors false, the exception is dropped without any message.
                if (displayErrors)
                {
                    var message = string.Format("An error occurred while reloading the shared parameters file:\n\n{0}:\n\n{1}", this.txtSharedParametersFile.Text, ex.Message);
                    var caption = "Shared Parameters File - Reload Error";
                    System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Event trappers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // close the dialog
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Setting DialogResult before Close makes the caller see Cancel.
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnReload_Click(object sender, System.EventArgs e)
        {
            // Errors are shown here, so a path typed into the textbox is checked when the user
            // clicks Reload.
            this.Reload(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnBrowseSPFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                // launch a file dialog
                this.SPFileDialog.Filter = "Revit/Ideate StudioTools Shared Parameters File (*.txt)|*.txt|All files (*.*)|*.*";
                this.SPFileDialog.Multiselect = false;
                // The browse dialog starts at the current path only when that file exists.
                // Otherwise it keeps its previous FileName, which starts as the designer value
                // SharedParameters.txt.
                if (!string.IsNullOrEmpty(this.txtSharedParametersFile.Text) &&
                    !string.IsNullOrEmpty(this.txtSharedParametersFile.Text.Trim()) &&
                    File.Exists(this.txtSharedParametersFile.Text))
                {
                    this.SPFileDialog.FileName = this.txtSharedParametersFile.Text;
                }
                System.Windows.Forms.DialogResult result = this.SPFileDialog.ShowDialog(this);
                // Only Cancel is tested, so any other result is taken as a chosen file.
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // update the shared parameters file
                this.txtSharedParametersFile.Text = this.SPFileDialog.FileName;

                // reload the parameters in the file
                this.Reload(true);
            }
            catch (Exception ex)
            {
                var message = string.Format("An error occurred while loading the shared parameters file:\n\n{0}", ex.Message);
                var caption = "Select Shared Parameter(s) - Error";
                System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // close the dialog
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lvwSharedParams_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            try
            {
                // For example, clicking column 1 twice sorts it ascending and then descending.
                // Clicking column 2 next switches to that column and sorts ascending.
                if (e.Column == this.m_ListViewItemSorter.SortColumn)
                {
                    // toggle sort order
                    if (this.m_ListViewItemSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                    {
                        m_ListViewItemSorter.SetSortOrder(System.Windows.Forms.SortOrder.Descending);
                    }
                    else
                    {
                        m_ListViewItemSorter.SetSortOrder(System.Windows.Forms.SortOrder.Ascending);
                    }
                }
                else
                {
                    // new sort column, set order to ascending
                    m_ListViewItemSorter.SortColumn = e.Column;
                    m_ListViewItemSorter.SetSortOrder(System.Windows.Forms.SortOrder.Ascending);
                }

                // sort
                this.lvwSharedParams.Sort();
            }
            catch (Exception ex)
            {
                var message = string.Format("An error occurred while sorting the list of shared parameters:\n\n{0}", ex.Message);
                var caption = "Select Shared Parameter(s) - Error";
                System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                // select all the items
                foreach (ListViewItem oItem in this.lvwSharedParams.Items)
                {
                    // Each item is selected one by one. Focus then moves to the list so the
                    // selection can be used with the keyboard.
                    oItem.Selected = true;
                }

                // focus the list
                this.lvwSharedParams.Focus();
            }
            catch (Exception ex)
            {
                var message = string.Format("An error occurred while selecting all the items:\n\n{0}", ex.Message);
                var caption = "Select Shared Parameter(s) - Error";
                System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectNone_Click(object sender, System.EventArgs e)
        {
            try
            {
                // select none of the items
                foreach (ListViewItem oItem in this.lvwSharedParams.Items)
                {
                    // Deselecting mirrors Select All and leaves the items in place.
                    oItem.Selected = false;
                }

                // focus the list
                this.lvwSharedParams.Focus();
            }
            catch (Exception ex)
            {
                var message = string.Format("An error occurred while deselecting all the items:\n\n{0}", ex.Message);
                var caption = "Select Shared Parameter(s) - Error";
                System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Holds the most recently loaded data set. It is replaced only by a successful Reload and
        /// is read by GetSelectedParameters.
        /// </summary>
        private SharedParametersFileDS _SharedParametersFile;
        /// <summary>
        /// Tracks the current sort column and order across column clicks.
        /// </summary>
        private ListViewColumnSorter m_ListViewItemSorter;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer component container is disposed only on an explicit dispose and only if
            // it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ColumnHeader _ParameterNameHeader;
        private ColumnHeader _ParameterTypeHeaderr;
        private OpenFileDialog SPFileDialog;
        private ColumnHeader GUID;
        /// <summary>
        /// Builds and lays out the controls and wires their click handlers. The column order
        /// Parameter Name, Parameter Type, GUID defines the sub-item indices used throughout. The
        /// list uses details view with full-row selection and keeps its ascending Sorting setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectParamsFromSPFile));
            this.lblSharedParametersFile = new System.Windows.Forms.Label();
            this.txtSharedParametersFile = new System.Windows.Forms.TextBox();
            this.btnBrowseSPFile = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnReload = new System.Windows.Forms.Button();
            this.lvwSharedParams = new System.Windows.Forms.ListView();
            this._ParameterNameHeader = new System.Windows.Forms.ColumnHeader();
            this._ParameterTypeHeaderr = new System.Windows.Forms.ColumnHeader();
            this.GUID = new System.Windows.Forms.ColumnHeader();
            this.SPFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSharedParametersFile
            // 
            this.lblSharedParametersFile.AutoSize = true;
            this.lblSharedParametersFile.Location = new System.Drawing.Point(6, 9);
            this.lblSharedParametersFile.Name = "lblSharedParametersFile";
            this.lblSharedParametersFile.Size = new System.Drawing.Size(115, 13);
            this.lblSharedParametersFile.TabIndex = 5;
            this.lblSharedParametersFile.Text = "Shared Parameters File:";
            // 
            // txtSharedParametersFile
            // 
            this.txtSharedParametersFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSharedParametersFile.Location = new System.Drawing.Point(9, 29);
            this.txtSharedParametersFile.Name = "txtSharedParametersFile";
            this.txtSharedParametersFile.Size = new System.Drawing.Size(647, 20);
            this.txtSharedParametersFile.TabIndex = 6;
            // 
            // btnBrowseSPFile
            // 
            this.btnBrowseSPFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseSPFile.Location = new System.Drawing.Point(662, 27);
            this.btnBrowseSPFile.Name = "btnBrowseSPFile";
            this.btnBrowseSPFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseSPFile.TabIndex = 7;
            this.btnBrowseSPFile.Text = "Browse...";
            this.btnBrowseSPFile.UseVisualStyleBackColor = true;
            this.btnBrowseSPFile.Click += new System.EventHandler(this.btnBrowseSPFile_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(6, 71);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(276, 13);
            this.lblInstructions.TabIndex = 9;
            this.lblInstructions.Text = "Select a parameter from the list below and click OK:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(740, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(659, 418);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnReload
            // 
            this.btnReload.AllowDrop = true;
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.Location = new System.Drawing.Point(740, 27);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(75, 23);
            this.btnReload.TabIndex = 8;
            this.btnReload.Text = "Reload";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // lvwSharedParams
            // 
            this.lvwSharedParams.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwSharedParams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._ParameterNameHeader,
            this._ParameterTypeHeaderr,
            this.GUID});
            this.lvwSharedParams.FullRowSelect = true;
            this.lvwSharedParams.GridLines = true;
            this.lvwSharedParams.HideSelection = false;
            this.lvwSharedParams.Location = new System.Drawing.Point(9, 94);
            this.lvwSharedParams.Name = "lvwSharedParams";
            this.lvwSharedParams.Size = new System.Drawing.Size(806, 317);
            this.lvwSharedParams.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwSharedParams.TabIndex = 0;
            this.lvwSharedParams.UseCompatibleStateImageBehavior = false;
            this.lvwSharedParams.View = System.Windows.Forms.View.Details;
            this.lvwSharedParams.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSharedParams_ColumnClick);
            // 
            // _ParameterNameHeader
            // 
            this._ParameterNameHeader.Text = "Parameter Name";
            this._ParameterNameHeader.Width = 300;
            // 
            // _ParameterTypeHeaderr
            // 
            this._ParameterTypeHeaderr.Text = "Parameter Type";
            this._ParameterTypeHeaderr.Width = 225;
            // 
            // GUID
            // 
            this.GUID.Text = "GUID";
            this.GUID.Width = 250;
            // 
            // SPFileDialog
            // 
            this.SPFileDialog.FileName = "SharedParameters.txt";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(9, 417);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectNone.Location = new System.Drawing.Point(90, 417);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(75, 23);
            this.btnSelectNone.TabIndex = 2;
            this.btnSelectNone.Text = "Select None";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // frmSelectParamsFromSPFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 449);
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lvwSharedParams);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.btnBrowseSPFile);
            this.Controls.Add(this.txtSharedParametersFile);
            this.Controls.Add(this.lblSharedParametersFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(670, 488);
            this.Name = "frmSelectParamsFromSPFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Shared Parameter(s)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Button btnSelectAll;
        private Button btnSelectNone;

        #endregion

        #region Controls

        /// <summary>
        /// These controls are public, so a caller can read or change them directly, for example the
        /// textbox path or the list items.
        /// </summary>
        public Label lblSharedParametersFile;
        public TextBox txtSharedParametersFile;
        public Button btnBrowseSPFile;
        public Label lblInstructions;
        public Button btnCancel;
        public Button btnOk;
        public Button btnReload;
        public ListView lvwSharedParams;

        #endregion
    }
}
