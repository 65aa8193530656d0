/*
 * Lets the user maintain a list of parameter name and type pairs against a Revit document, working
 * on a private copy of the caller's ParameterChoicesDS that the caller reads back through
 * GetUpdatedParametersList once the dialog closes. The constructor stores the key and document in
 * the shared Common class, fills the list view from the copy, and binds the type combo to a
 * trimmed copy of the dashboard ParameterType table. Rows are added by typing a name and picking a
 * type, or in bulk from a shared parameters file picker, and removed by selection. Type values are
 * stored as TypeId strings, while the list shows the matching DisplayName from
 * Common.DashboardDataset.SpecTypeId, so adding and deleting both translate between the two
 * through that table.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.LoggingTools;
using System;
using System.Windows.Forms;

namespace TELBEZO.Revit.UserControls
{
    public class frmManageAdditionalParameters : System.Windows.Forms.Form
    {
        /// <summary>
        /// Revit document from the constructor; Button3_Click reads its application's shared
        /// parameters filename as a fallback starting file.
        /// </summary>
        private Autodesk.Revit.DB.Document mDocument;
        /// <summary>
        /// Working copy of the caller's choices; every add and delete edits only this copy, and
        /// GetUpdatedParametersList returns yet another copy.
        /// </summary>
        private ParameterChoicesDS mParameterChoicesDS;
        /// <summary>
        /// Last file chosen in the shared parameters picker, kept across clicks even when the
        /// picker is cancelled; null until the first pick.
        /// </summary>
        private string msSharedParametersFile;
        private ListViewColumnSorter mSorter;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.TextBox txtParameterName;
        private System.Windows.Forms.Label lblParameterType;
        private System.Windows.Forms.ComboBox cboParameterType;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox gbxNew;
        /// <summary>
        /// Each item's Text is the parameter name and SubItems[1] holds the type's DisplayName;
        /// btnDelete_Click depends on that column to find the dataset row again.
        /// </summary>
        public System.Windows.Forms.ListView lvwCustomParameters;
        private System.Windows.Forms.ColumnHeader chdParameterName;
        private System.Windows.Forms.ColumnHeader chdParameterType;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnClearSelection;

        /// <summary>
        /// Needs a non-null document and accepts a null parameter set as empty; the result starts
        /// as Cancel, and only btnOK_Click sets OK.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmManageAdditionalParameters(string authorizationKey, Autodesk.Revit.DB.Document revitDocument, ParameterChoicesDS currentParameters)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            
            // Common.AuthorizationKey is stored before the null check, so it is set even when the
            // constructor throws.
            Common.AuthorizationKey = authorizationKey;
            if (revitDocument == null)
                throw new ArgumentNullException(nameof(revitDocument));

            Common.RevitDocument = revitDocument;
            mDocument = revitDocument;

            // Controls must exist before the sorter is attached and the list and combo are filled
            // below.
            MyInitializeComponent();

            mSorter = new ListViewColumnSorter();
            this.lvwCustomParameters.ListViewItemSorter = this.mSorter;

            if (currentParameters == null)
            {
                currentParameters = new ParameterChoicesDS();
            }

            mParameterChoicesDS = (ParameterChoicesDS)currentParameters.Copy();
            this.lvwCustomParameters.Items.Clear();

            string sSpecTypeId = null;

            // For each choice one list item is added; the type column shows the DisplayName found
            // by the row's versionless TypeId, or "<Error>" when the dashboard has no such TypeId.
            // Both branches reassign sSpecTypeId, so no value carries over from the previous row.
            foreach (ParameterChoicesDS.ParameterChoiceForgeRow r in mParameterChoicesDS.ParameterChoiceForge)
            {
                DashboardDS.SpecTypeIdRow specTypeIdRow = null;

                System.Windows.Forms.ListViewItem item =  this.lvwCustomParameters.Items.Add(r.ParameterName);
                specTypeIdRow = Common.DashboardDataset.SpecTypeId.FindByTypeId(r.SpecTypeIdTypeIdVersionless);

                if (specTypeIdRow != null)
                {
                    sSpecTypeId = specTypeIdRow.DisplayName;
                }
                else
                {
                    sSpecTypeId = "<Error>";
                }
                // The subitem is created with placeholder text and overwritten at once; index 1
                // because SubItems[0] is the item's own text.
                item.SubItems.Add("Parameter Type");
                item.SubItems[1].Text = sSpecTypeId;
            }

            //Duplicate the dashboard so its original data isn't changed
            DashboardDS dashboardSet = (DashboardDS)Common.DashboardDataset.Copy();

            // Drops the rows with these IDs from the copied ParameterType table so the combo does
            // not offer them; an ID that is absent is skipped.
            RemoveParameterTypeOption(dashboardSet, 0);
            RemoveParameterTypeOption(dashboardSet, 105);
            RemoveParameterTypeOption(dashboardSet, 106);
            RemoveParameterTypeOption(dashboardSet, 130);
            RemoveParameterTypeOption(dashboardSet, 131);
            RemoveParameterTypeOption(dashboardSet, 132);
            RemoveParameterTypeOption(dashboardSet, 133);

            // Commits the deletions so the marked rows are removed from the copied table before it
            // is bound.
            dashboardSet.AcceptChanges();

            this.cboParameterType.DataSource = dashboardSet.ParameterType;
            this.cboParameterType.DisplayMember = dashboardSet.ParameterType.DisplayNameColumn.ColumnName;
            // No type is preselected; Button1_Click rejects index -1.
            this.cboParameterType.SelectedIndex = -1;
        }

        /// <summary>
        /// Looks the row up by primary key and deletes it only when found; on an unchanged row
        /// Delete just marks it until AcceptChanges runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RemoveParameterTypeOption(TELBEZO.Revit.DashboardData.DashboardDS dashboardSet, int id)
        {
            TELBEZO.Revit.DashboardData.DashboardDS.ParameterTypeRow row = dashboardSet.ParameterType.FindByID(id);
            if (row != null)
            {
                row.Delete();
            }
        }

        /// <summary>
        /// Commits any pending changes and hands out an independent copy, so later edits on either
        /// side do not affect the other. It does not check DialogResult; the caller decides whether
        /// to use the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParameterChoicesDS GetUpdatedParametersList()
        {
            mParameterChoicesDS.AcceptChanges();
            return (ParameterChoicesDS)mParameterChoicesDS.Copy();
        }

        /// <summary>
        /// Adds one choice to the working copy and then to the list. parameterType must be a TypeId
        /// string; a blank name or null type throws before anything is added. The dataset row is
        /// added before the list item, so when the table rejects the row the list stays unchanged.
        /// A ConstraintException, as a duplicate key raises, is turned into a message that the
        /// parameter was already added; every other exception passes through to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddParameterChoice(string parameterName, string parameterType)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(parameterName))
                    throw new ArgumentNullException("Parameter Name is required to add a Parameter Choice.");

                if (parameterType == null)
                    throw new ArgumentNullException("Parameter Type is required to add a Parameter Choice.");

                // Committing right away leaves the row unchanged, so a later Delete removes it
                // outright instead of leaving an added-then-deleted state.
                this.mParameterChoicesDS.ParameterChoiceForge.AddParameterChoiceForgeRow(parameterName, parameterType, string.Empty).SetParameterTypeIdTypeIdVersionlessNull();
                this.mParameterChoicesDS.AcceptChanges();

                System.Windows.Forms.ListViewItem item = this.lvwCustomParameters.Items.Add(parameterName);
                // Same display rule as in the constructor: an unknown TypeId is shown as
                // "<Error>".
                TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow = Common.DashboardDataset.SpecTypeId.FindByTypeId(parameterType);

                string sSpecTypeId = "<Error>";

                if (specTypeIdRow != null)
                {
                    sSpecTypeId = specTypeIdRow.DisplayName;
                }

                item.SubItems.Add("Parameter Type");
                item.SubItems[1].Text = sSpecTypeId;
            }
            catch (System.Data.ConstraintException)
            {
                throw new Exception("The parameter has already been added. Please select another parameter.");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handler for the New button. It checks for a name and a selected type, then maps the
        /// combo text back to a TypeId by scanning SpecTypeId for the first row with an equal
        /// DisplayName. If no row matches, sParameterType stays null, AddParameterChoice throws,
        /// and the catch below shows the message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(this.txtParameterName.Text))
                {
                    System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, "A parameter name is required.", "New Parameter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }

                if (this.cboParameterType.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, "A parameter type is required.", "New Parameter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }

                string sParameterType = null;

                foreach (TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow r in Common.DashboardDataset.SpecTypeId)
                {
                    if (r.DisplayName == this.cboParameterType.Text)
                    {
                        sParameterType = r.TypeId;
                        break;
                    }
                }

                AddParameterChoice(this.txtParameterName.Text, sParameterType);
            }
            catch (System.Exception ex)
            {
                string sMessage = string.Format("An error occurred adding the new parameter. Error: {0}", ex.Message);
                System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, sMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Handler for the shared parameters file button. The starting file is the remembered path,
        /// else the Revit application's SharedParametersFilename, else an empty string when neither
        /// exists on disk. The picker runs modally, and its chosen file is remembered on both
        /// Cancel and OK. On OK each selected parameter is added separately, and the results are
        /// written to a temporary event log.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Button3_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sSharedParametersFile = msSharedParametersFile;

                if (string.IsNullOrWhiteSpace(sSharedParametersFile) || !System.IO.File.Exists(sSharedParametersFile))
                {
                    sSharedParametersFile = mDocument.Application.SharedParametersFilename;
                }

                if (string.IsNullOrWhiteSpace(sSharedParametersFile) || !System.IO.File.Exists(sSharedParametersFile))
                {
                    sSharedParametersFile = string.Empty;
                }

                TELBEZO.Revit.SharedParametersFileTools.frmSelectParamsFromSPFile addParameters = new TELBEZO.Revit.SharedParametersFileTools.frmSelectParamsFromSPFile(Common.AuthorizationKey, sSharedParametersFile, null);

                // The file is remembered even on Cancel so the next click opens the picker on it.
                if (addParameters.ShowDialog(this) == DialogResult.Cancel)
                {
                    msSharedParametersFile = addParameters.GetSelectedSharedParametersFile();
                    return;
                }
                else
                {
                    msSharedParametersFile = addParameters.GetSelectedSharedParametersFile();

                    System.Collections.Generic.List<TELBEZO.Revit.SharedParametersFileTools.SharedParametersFileDS.ParameterRow> paramList = addParameters.GetSelectedParameters();

                    TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elogTmp = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(Common.RevitDocument.Title, true, false, false);

                    string sAddParameterEventType = "Add Parameter from Shared Parameter File";

                    string sMsg = null;
                    string sSpecTypeId = null;

                    foreach (TELBEZO.Revit.SharedParametersFileTools.SharedParametersFileDS.ParameterRow r in paramList)
                    {
                        try
                        {
                            // A null versionless TypeId means the type could not be determined;
                            // that parameter is logged as an error rather than added.
                            sSpecTypeId = r.GetSpecTypeIdTypeIdVersionless();

                            if (sSpecTypeId != null)
                            {
                                AddParameterChoice(r.Name, sSpecTypeId);
                                sMsg = string.Format("Added parameter {0}", r.Name);
                                elogTmp.AddEvent(SeverityLevel.Event, sMsg, sAddParameterEventType);
                            }
                            else
                            {
                                sMsg = string.Format("ERROR: Could not add parameter \"{0}\" because the parameter type could not be determined.", r.Name);
                                elogTmp.AddEvent(SeverityLevel.Error, sMsg, sAddParameterEventType);
                            }
                        }
                        catch (Exception eAdd)
                        {
                            sMsg = string.Format("ERROR: Could not add parameter \"{0}\". Error: {1}", r.Name, eAdd.Message);
                            elogTmp.AddEvent(SeverityLevel.Error, sMsg, sAddParameterEventType);
                        }
                    }

                    // Successful adds are logged at Event severity, but the viewer appears only
                    // when at least one Error was logged.
                    if (elogTmp.EventLoggingDS.GetEventCount(SeverityLevel.Error) > 0)
                    {
                        TELBEZO.Util.LoggingTools.frmErrorsOrWarnings viewError = new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings(new TELBEZO.Util.LoggingTools.ErrorsOrWarningsViewerSettings(
                            elogTmp.EventLoggingDS, "Add Parameter Errors", "The following errors taken from the shared parameters file occurred while trying to add the parameters.", false, false, false, false, false, null));

                        viewError.ShowDialog(this);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string sMessage = string.Format("An error occurred adding parameters from the selected file.  Error: {0}", ex.Message);
                System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, sMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Closes with OK so ShowDialog returns OK; the edits are already in mParameterChoicesDS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The working copy still holds any edits made, so callers tell the outcomes apart only by
        /// this result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Needs a selection and a Yes answer. For each selected item, the type column's text is
        /// turned back into a TypeId, and the row keyed by name and TypeId is deleted and
        /// committed. An item whose text maps to no TypeId, such as "&lt;Error&gt;", stays in both
        /// the list and the dataset. When the TypeId maps but no row matches, a bare message box
        /// shows the name and the list item is still removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lvwCustomParameters.SelectedItems.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, "You must select at least one item to delete.", "Delete", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }

                if (System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, "Are you sure you want to delete the selected item(s)?  This will cause them to no longer be configurable from the dashboard.", "Confirm Deletion", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                ParameterChoicesDS.ParameterChoiceForgeRow row;

                string sParameterType;
                string sSpecTypeId;

                foreach (System.Windows.Forms.ListViewItem item in this.lvwCustomParameters.SelectedItems)
                {
                    // This relies on SubItems[1] holding the DisplayName set by the constructor or
                    // AddParameterChoice.
                    sSpecTypeId = item.SubItems[1].Text;
                    sParameterType = GetSpecTypeId(sSpecTypeId);

                    if (sParameterType != null)
                    {
                        row = this.mParameterChoicesDS.ParameterChoiceForge.FindByParameterNameSpecTypeIdTypeIdVersionless(item.Text, sParameterType);

                        if (row != null)
                        {
                            row.Delete();
                            this.mParameterChoicesDS.ParameterChoiceForge.AcceptChanges();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(item.Text);
                        }

                        item.Remove();
                    }
                }
            }
            catch (System.Exception ex)
            {
                string sMessage = string.Format("An error occurred removing the parameter(s).  Error: {0}", ex.Message);
                System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, sMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Reverse lookup from DisplayName to TypeId in table order; if two rows share a display
        /// name, the first one's TypeId is returned, and null is returned when none match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetSpecTypeId(string parameterType)
        {
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow r in Common.DashboardDataset.SpecTypeId)
            {
                if (r.DisplayName == parameterType)
                {
                    return r.TypeId;
                }
            }
            return null;
        }

        /// <summary>
        /// Clicking the current sort column flips its order, and clicking another column sorts that
        /// column ascending. For example, clicking Name twice gives ascending then descending, and
        /// clicking Type next gives Type ascending. Sort() then reapplies mSorter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lvwCustomParameters_ColumnClick(object o, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column == this.mSorter.ColumnToSort)
            {
                if (this.mSorter.OrderOfSort == System.Windows.Forms.SortOrder.Ascending)
                {
                    this.mSorter.OrderOfSort = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    this.mSorter.OrderOfSort = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                this.mSorter.ColumnToSort = e.Column;
                this.mSorter.OrderOfSort = System.Windows.Forms.SortOrder.Ascending;
            }

            this.lvwCustomParameters.Sort();
        }

        /// <summary>
        /// Marks every item selected and returns focus to the list so keyboard actions apply there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem item in this.lvwCustomParameters.Items)
                {
                    item.Selected = true;
                }

                this.lvwCustomParameters.Focus();
            }
            catch (System.Exception ex)
            {
                string sMessage = string.Format("An error occurred while attempting to select all items.  Error: {0}", ex.Message);
                System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, sMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears the selection on every item and returns focus to the list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnClearSelection_Click(object sender, System.EventArgs e)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem item in this.lvwCustomParameters.Items)
                {
                    item.Selected = false;
                }

                this.lvwCustomParameters.Focus();
            }
            catch (System.Exception ex)
            {
                string sMessage = string.Format("An error occurred while attempting to clear the selection.  Error: {0}", ex.Message);
                System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)this, sMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Releases the components container when disposing; base.Dispose then disposes the form
        /// and its controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls between SuspendLayout and ResumeLayout, and wires
        /// btnAdd to Button1_Click and btnBrowse to Button3_Click. The list uses Details view with
        /// full-row selection and keeps its selection visible without focus, and the combo is a
        /// drop-down list so only bound entries can be chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MyInitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmManageAdditionalParameters));
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtParameterName = new System.Windows.Forms.TextBox();
            this.lblParameterType = new System.Windows.Forms.Label();
            this.cboParameterType = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.gbxNew = new System.Windows.Forms.GroupBox();
            this.lvwCustomParameters = new System.Windows.Forms.ListView();
            this.chdParameterName = new System.Windows.Forms.ColumnHeader();
            this.chdParameterType = new System.Windows.Forms.ColumnHeader();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnClearSelection = new System.Windows.Forms.Button();
            this.gbxNew.SuspendLayout();
            this.SuspendLayout();
            System.Drawing.Point point1;
            System.Drawing.Size size1;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            point1 = new System.Drawing.Point(232, 9);
            this.Label1.Location = point1;
            this.Label1.Name = "Label1";
            size1 = new System.Drawing.Size(156, 13);
            this.Label1.Size = size1;
            this.Label1.TabIndex = 2;
            this.Label1.Text = "Current Configurable Parameters";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            point1 = new System.Drawing.Point(7, 18);
            this.Label2.Location = point1;
            this.Label2.Name = "Label2";
            size1 = new System.Drawing.Size(38, 13);
            this.Label2.Size = size1;
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Parameter Name";
            // 
            // txtParameterName
            // 
            point1 = new System.Drawing.Point(10, 37);
            this.txtParameterName.Location = point1;
            this.txtParameterName.Name = "txtParameterName";
            size1 = new System.Drawing.Size(198, 20);
            this.txtParameterName.Size = size1;
            this.txtParameterName.TabIndex = 1;
            // 
            // lblParameterType
            // 
            this.lblParameterType.AutoSize = true;
            point1 = new System.Drawing.Point(7, 63);
            this.lblParameterType.Location = point1;
            this.lblParameterType.Name = "lblParameterType";
            size1 = new System.Drawing.Size(34, 13);
            this.lblParameterType.Size = size1;
            this.lblParameterType.TabIndex = 2;
            this.lblParameterType.Text = "Parameter Type";
            // 
            // cboParameterType
            // 
            this.cboParameterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParameterType.FormattingEnabled = true;
            point1 = new System.Drawing.Point(10, 81);
            this.cboParameterType.Location = point1;
            this.cboParameterType.Name = "cboParameterType";
            size1 = new System.Drawing.Size(198, 21);
            this.cboParameterType.Size = size1;
            this.cboParameterType.Sorted = true;
            this.cboParameterType.TabIndex = 3;
            // 
            // btnAdd
            // 
            point1 = new System.Drawing.Point(10, 109);
            this.btnAdd.Location = point1;
            this.btnAdd.Name = "btnAdd";
            size1 = new System.Drawing.Size(70, 23);
            this.btnAdd.Size = size1;
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "&New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(19, 202);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(198, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Add From &Shared Parameter File";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.Button3_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(611, 379);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(692, 379);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.Location = new System.Drawing.Point(397, 379);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(100, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete Selection";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gbxNew
            // 
            this.gbxNew.Controls.Add(this.cboParameterType);
            this.gbxNew.Controls.Add(this.Label2);
            this.gbxNew.Controls.Add(this.lblParameterType);
            this.gbxNew.Controls.Add(this.txtParameterName);
            this.gbxNew.Controls.Add(this.btnAdd);
            point1 = new System.Drawing.Point(9, 23);
            this.gbxNew.Location = point1;
            this.gbxNew.Name = "gbxNew";
            size1 = new System.Drawing.Size(217, 143);
            this.gbxNew.Size = size1;
            this.gbxNew.TabIndex = 0;
            this.gbxNew.TabStop = false;
            this.gbxNew.Text = "New Parameter Information";
            // 
            // lvwCustomParameters
            // 
            this.lvwCustomParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCustomParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdParameterName,
            this.chdParameterType});
            this.lvwCustomParameters.FullRowSelect = true;
            this.lvwCustomParameters.GridLines = true;
            this.lvwCustomParameters.HideSelection = false;
            point1 = new System.Drawing.Point(235, 29);
            this.lvwCustomParameters.Location = point1;
            this.lvwCustomParameters.Name = "lvwCustomParameters";
            size1 = new System.Drawing.Size(532, 343);
            this.lvwCustomParameters.Size = size1;
            this.lvwCustomParameters.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwCustomParameters.TabIndex = 5;
            this.lvwCustomParameters.UseCompatibleStateImageBehavior = false;
            this.lvwCustomParameters.View = System.Windows.Forms.View.Details;
            this.lvwCustomParameters.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwCustomParameters_ColumnClick);
            // 
            // chdParameterName
            // 
            this.chdParameterName.Text = "Name";
            this.chdParameterName.Width = 300;
            // 
            // chdParameterType
            // 
            this.chdParameterType.Text = "Type";
            this.chdParameterType.Width = 225;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(235, 379);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 7;
            this.btnSelectAll.Text = "Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnClearSelection
            // 
            this.btnClearSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearSelection.Location = new System.Drawing.Point(316, 379);
            this.btnClearSelection.Name = "btnClearSelection";
            this.btnClearSelection.Size = new System.Drawing.Size(75, 23);
            this.btnClearSelection.TabIndex = 8;
            this.btnClearSelection.Text = "Clear";
            this.btnClearSelection.UseVisualStyleBackColor = true;
            this.btnClearSelection.Click += new System.EventHandler(this.btnClearSelection_Click);
            // 
            // frmManageAdditionalParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            size1 = new System.Drawing.Size(775, 410);
            this.ClientSize = size1;
            this.Controls.Add(this.btnClearSelection);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lvwCustomParameters);
            this.Controls.Add(this.gbxNew);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.Label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            size1 = new System.Drawing.Size(791, 449);
            this.MinimumSize = size1;
            this.Name = "frmManageAdditionalParameters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure User Parameters";
            this.gbxNew.ResumeLayout(false);
            this.gbxNew.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
