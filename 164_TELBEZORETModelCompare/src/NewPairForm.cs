/*
 * Lets the user pick an upper and a lower snapshot file, choose which Revit categories and
 * parameter groups to include, and then load both snapshots for comparison. The constructor fills
 * four checkbox trees from a pre-populated dashboard dataset, keying each node by its enum's
 * integer value. It then restores the last selections from a settings text file in the app data
 * folder, or checks every node if that file is absent. Changing either file path re-reads that
 * snapshot's settings XML and filters, then refreshes the mismatch warning. On Compare, both
 * snapshots load in parallel and their schema versions are checked. The checked nodes become the
 * selected lists, the form closes with OK, and the selections are written back to the settings
 * file.
 */
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardDALFile;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class NewPairForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Section headers for the selections text file. SaveTextFileFilePathAndName writes them
        /// and ImportTextFileFile matches whole lines against them exactly, so a rename changes the
        /// file format in both places.
        /// </summary>
        private const string SettingsSectionHeader = "[Settings]";
        private const string AllCategoriesSectionHeader = "[Categories]";
        private const string SplitCategoriesSectionHeader = "[ModelAndAnnotationCategories]";
        private const string ParameterGroupsSectionHeader = "[ParameterGroups]";

        /// <summary>
        /// Static, so the last compared paths outlive this form instance; the constructor puts them
        /// back into the text boxes the next time the dialog opens. Only cmdCompare_Click assigns
        /// them, and only after both files are found to exist.
        /// </summary>
        private static string m_strUpperModel = string.Empty;
        private static string m_strLowerModel = string.Empty;
        internal Autodesk.Revit.DB.Document doc;
        /// <summary>
        /// Loaded snapshot datasets, set by cmdCompare_Click. They are reset to null if that method
        /// throws after starting.
        /// </summary>
        internal TELBEZO.Revit.DashboardData.DashboardDS upperRDBdata;
        internal TELBEZO.Revit.DashboardData.DashboardDS lowerRDBdata;
        internal bool allDBLoaded;
        /// <summary>
        /// Built fresh on each successful Compare from the checked nodes. A list is left empty when
        /// its enabling checkbox is off.
        /// </summary>
        internal List<Autodesk.Revit.DB.BuiltInCategory> selectedUpperDBCategories;
        internal List<Autodesk.Revit.DB.BuiltInCategory> selectedLowerDBCategories;
        internal List<Autodesk.Revit.DB.BuiltInParameterGroup> selectedDBParameterGroups;
        /// <summary>
        /// Settings XML read from each snapshot file. It stays empty when no file has been chosen,
        /// and UpdateEnabledState treats blank as "not yet known".
        /// </summary>
        internal string upperSnapshotXML;
        internal string lowerSnapshotXML;
        internal GetProjectDataFilters upperFilters;
        internal GetProjectDataFilters lowerFilters;

        internal NewPairForm(Autodesk.Revit.DB.Document inputDoc)
        {
            // Must run first, because the trees filled below are created here.
            InitializeComponent();

            allDBLoaded = true;
            upperSnapshotXML = string.Empty;
            lowerSnapshotXML = string.Empty;

            // A throwaway dataset used only to get the lists of parameter groups and categories
            // and their display names.
            TELBEZO.Revit.DashboardData.DashboardDS xxx = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(
                Common.GetDashboardContext()).CreateAndPrePopulateDashboardDS(
                Common.GetSchemaLoadingDataTypes());
            
            doc = inputDoc;
            
            foreach (Autodesk.Revit.DB.BuiltInParameterGroup item in RevitParameterGroupFunctions.GetAllParameterGroupsFromDashboardDB(xxx))
            {
                // The key is the enum's integer value as a string. cmdCompare_Click parses it back
                // with Convert.ToInt32, and the settings file stores the same key.
                treeParameters.Nodes.Add(((int)item).ToString(), 
                    RevitParameterGroupFunctions.GetDashboardParameterGroupName(item, xxx));
            }

            // Each model category goes into both the combined tree and the model tree under one
            // key. This lets the copy buttons and the settings import find the matching node in
            // the other tree.
            foreach (Autodesk.Revit.DB.BuiltInCategory item in RevitCategoryFunctions.GetAllModelCategoriesFromDashboardDB(xxx))
            {
                string shortName = RevitCategoryFunctions.GetCategoryNameOrReturnStringIfNotFound(item, xxx);
                string key = ((int)item).ToString();

                trvTextFileParameter.Nodes.Add(key, shortName);
                trvTextFile.Nodes.Add(key, shortName);
            }

            // Annotation categories go into the combined tree and the annotation tree, so the
            // combined tree holds every category from both loops.
            foreach (Autodesk.Revit.DB.BuiltInCategory item in RevitCategoryFunctions.GetAllAnnotationCategoriesFromDashboardDB(xxx))
            {
                string shortName = RevitCategoryFunctions.GetCategoryNameOrReturnStringIfNotFound(item, xxx);
                string key = ((int)item).ToString();

                trvTextFileParameter.Nodes.Add(key, shortName);
                trvTextFileCategory.Nodes.Add(key, shortName);
            }

            try
            {
                string pathAndFile = System.IO.Path.Combine(Common.GetUserFriendlyAppDataFolderPath(),
                    ModelCompare.pathAndFileForCategoryListText);
                // When a saved selection file exists, its settings and checks are restored;
                // otherwise all four trees start fully checked. The event handlers are called
                // directly with null arguments because they ignore them.
                if (System.IO.File.Exists(pathAndFile))
                {
                    ImportTextFileFile(pathAndFile);
                }
                else
                {
                    CheckAllCategoryNodes_Click(null, null);
                    CheckAllAnnotationCategoryNodes_Click(null, null);
                    CheckAllModelCategoryNodes_Click(null, null);
                    CheckAllParameterGroupNodes_Click(null, null);
                }
            }
            catch
            {
                // If anything goes wrong, skip it and the user can set manually.
            }

            // Restores the static paths from the last successful Compare. Settings XML is read
            // only for paths that still exist on disk.
            txtTextFilePathAndName.Text = m_strUpperModel;
            schedTextFilePathAndName.Text = m_strLowerModel;
            if (System.IO.File.Exists(m_strUpperModel))
            {
                upperSnapshotXML = Common.SnapshotFileManager.GetSnapshotSettings(txtTextFilePathAndName.Text);
            }

            if (System.IO.File.Exists(m_strLowerModel))
            {
                lowerSnapshotXML = Common.SnapshotFileManager.GetSnapshotSettings(schedTextFilePathAndName.Text);
            }


            // Filters are parsed even when the XML stayed empty, so both filter fields are
            // assigned before UpdateEnabledState and the filter dialog use them.
            this.upperFilters = GetProjectDataFilters.FromXML(upperSnapshotXML);
            this.lowerFilters = GetProjectDataFilters.FromXML(lowerSnapshotXML);

            this.UpdateEnabledState();
        }

        /// <summary>
        /// Browse handler for the lower path box (schedTextFilePathAndName). After the user picks a
        /// file, only the lower snapshot's settings are re-read.
        /// </summary>
        private void BrowseNewModel_Click(object sender, EventArgs e)
        {
            try {
                OpenFileDialog p = new OpenFileDialog();
                // The snapshot filter string from the file manager, with an "All files" entry
                // appended as a second choice.
                p.Filter = Common.SnapshotFileManager.GetDefaultSnapshotFileDialogFilter(false, ExportFileFormat.Csv, false)
                    + "|All files (*.*)|*.*";
                p.Title = "Select Lower Snapshot file to compare";
                p.Multiselect = false;
                p.CheckFileExists = true;
                p.DefaultExt = Common.SnapshotFileManager.GetDefaultSnapshotFileDialogFilter(false, ExportFileFormat.Csv, false);

                if (p.ShowDialog() == DialogResult.OK)
                {
                    this.schedTextFilePathAndName.Text = p.FileName;
                    UpdateSnapshotSettingsForFileChange(true, false);
                }
            }catch (Exception ex) {
            Common.ShowException(ex, "Problem while trying to browse for an new model file", this);
            }
        }

        /// <summary>
        /// Browse handler for the upper path box (txtTextFilePathAndName), mirroring
        /// BrowseNewModel_Click. On failure it also restores the default cursor, which
        /// UpdateSnapshotSettingsForFileChange may have left as a wait cursor.
        /// </summary>
        private void BrowseOldModel_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog p = new OpenFileDialog();
                p.Filter = Common.SnapshotFileManager.GetDefaultSnapshotFileDialogFilter(false, ExportFileFormat.Csv, false)
                    + "|All files (*.*)|*.*";
                p.Title = "Select Upper Snapshot file to compare";
                p.Multiselect = false;
                p.CheckFileExists = true;
                p.DefaultExt = Common.SnapshotFileManager.GetDefaultSnapshotFileDialogFilter(false, ExportFileFormat.Csv, false);

                if (p.ShowDialog() == DialogResult.OK)
                {
                    this.txtTextFilePathAndName.Text = p.FileName;
                    UpdateSnapshotSettingsForFileChange(false, true);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                Cursor.Show();
                Common.ShowException(ex, "Problem while trying to browse for an new model file", this);
            }
        }

        /// <summary>
        /// Re-reads settings XML and filters only for the sides whose path changed, with a wait
        /// cursor shown meanwhile. Any exception from reading the file reaches the caller's catch
        /// before the cursor is reset or the enabled state is refreshed.
        /// </summary>
        private void UpdateSnapshotSettingsForFileChange(bool wasChangeToLower, bool wasChangeToUpper)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Cursor.Show();
            if (wasChangeToLower)
            {
                lowerSnapshotXML = Common.SnapshotFileManager.GetSnapshotSettings(this.schedTextFilePathAndName.Text);
                lowerFilters = GetProjectDataFilters.FromXML(lowerSnapshotXML);
            }

            if (wasChangeToUpper)
            {
                upperSnapshotXML = Common.SnapshotFileManager.GetSnapshotSettings(this.txtTextFilePathAndName.Text);
                upperFilters = GetProjectDataFilters.FromXML(upperSnapshotXML);
            }

            Cursor.Current = System.Windows.Forms.Cursors.Default;
            Cursor.Show();

            this.UpdateEnabledState();
        }

        /// <summary>
        /// The filter button is enabled only when both sides have settings. The red mismatch label
        /// shows when both are present and the two XML strings differ by plain string comparison,
        /// so any textual difference counts. For example, with only the upper file chosen, the
        /// lower string is blank: the label is hidden and the button is disabled.
        /// </summary>
        private void UpdateEnabledState()
        {
            if (string.IsNullOrWhiteSpace(lowerSnapshotXML) || string.IsNullOrWhiteSpace(upperSnapshotXML))
            {
                lblErrorMessage.Visible = false;
                cmdCompareFilterSettings.Enabled = false;
                return;
            }

            cmdCompareFilterSettings.Enabled = true;

            if (lowerSnapshotXML != upperSnapshotXML)
            {
                lblErrorMessage.Visible = true;
                return;
            }

            lblErrorMessage.Visible = false;
        }

        private void cmdCompare_Click(object sender, EventArgs e) {
            try
            {
                // Both paths are checked for existence before anything is stored or loaded. On a
                // missing file the method returns, so the dialog stays open and the settings file
                // is not saved.
                if (!File.Exists(txtTextFilePathAndName.Text)) {
                    new Autodesk.Revit.UI.TaskDialog("Snapshot Not Found") {
                        MainInstruction = "Upper Snapshot File Not Found"
                        ,
                        MainContent = "Check the Upper Snapshot file path and try again."
                        ,
                        MainIcon = Autodesk.Revit.UI.TaskDialogIcon.TaskDialogIconWarning
                    }.Show();
                    return;
                }

                if (!File.Exists(schedTextFilePathAndName.Text)) {
                    new Autodesk.Revit.UI.TaskDialog("Snapshot Not Found") {
                        MainInstruction = "Lower Snapshot File Not Found"
                        ,
                        MainContent = "Check the Lower Snapshot file path and try again."
                        ,
                        MainIcon = Autodesk.Revit.UI.TaskDialogIcon.TaskDialogIconWarning
                    }.Show();
                    return;
                }

                // The paths are stored in the static fields before loading, so they are remembered
                // even if a later check aborts the Compare.
                m_strUpperModel = txtTextFilePathAndName.Text;
                m_strLowerModel = schedTextFilePathAndName.Text;
                
                string upperNewXML = string.Empty;
                string lowerNewXML = string.Empty;

                // Both snapshots load at the same time. Each lambda writes its own field and its
                // own captured local, so the two branches never share a variable. The XML locals
                // receive each file's settings through the ref parameter.
                Parallel.Invoke(
                    () => {
                        this.upperRDBdata = Common.SnapshotFileManager.Load(NewPairForm.m_strUpperModel, ref upperNewXML); 
                    },
                    () => { this.lowerRDBdata = Common.SnapshotFileManager.Load(NewPairForm.m_strLowerModel, ref lowerNewXML); }
                );
                
                // If either load returned null, the method leaves quietly: the dialog stays open
                // and no selections are built or saved.
                if (this.upperRDBdata == null || this.lowerRDBdata == null)
                {
                    return;
                }

                // Single() requires exactly one schema row and one project snapshot row in each
                // dataset; any other count throws into the catch below, which clears both
                // datasets. The save times are read here, but the code below does not use them.
                decimal upperVersion = this.upperRDBdata.SchemaData.Single().CurrentSchemaVersion;
                DateTimeOffset upperSaveTime = this.upperRDBdata.ProjectFileSnapshot.Single().LastSaveTime;
                decimal lowerVersion = this.lowerRDBdata.SchemaData.Single().CurrentSchemaVersion;
                DateTimeOffset lowerSaveTime = this.lowerRDBdata.ProjectFileSnapshot.Single().LastSaveTime;
                
                // The schema versions must match exactly. Otherwise the user is told to recreate a
                // snapshot and the Compare is abandoned.
                if (upperVersion.Equals(lowerVersion) == false) {
                    Autodesk.Revit.UI.TaskDialog td = new Autodesk.Revit.UI.TaskDialog("Compare Mismatch") {
                        MainInstruction = "Mis-Matched Snapshot files - cannot compare"
                            ,
                        MainContent = "Snapshot files used BOTH the Upper and Lower files must be taken from the same Revit Schema version.  "
                            + Environment.NewLine + "Please create a new Snapshot file (Lower in this case) repair and try again.", MainIcon = Autodesk.Revit.UI.TaskDialogIcon.TaskDialogIconWarning
                    };
                    td.Show();
                    return;
                }
                  
                // Check if the user is trying to compare a Snapshot taken before and after a new feature was added to the Snapshot engine. If yes, warn them.
                if (UserSettings.Default.WarnIfUnreliableDueToSnapshotEngineChanges && string.IsNullOrWhiteSpace(lowerNewXML) == false
                    && string.IsNullOrWhiteSpace(upperNewXML) == false)
                {
                    try
                    {
                        GetProjectDataFilters oldFilters = GetProjectDataFilters.FromXML(lowerNewXML);
                        // The prompt appears only when the upper filters are at schema version 2
                        // or later and the lower ones are below 2. For example, upper 2 with lower
                        // 1 prompts, while upper 1 with lower 2 or both at 2 does not.
                        if (GetProjectDataFilters.FromXML(upperNewXML).SchemaVersion >= 2 //
                            && oldFilters.SchemaVersion < 2)
                        {
                            string question = "You are comparing two Snapshots that were taken with DIFFERENT Snapshot engine filters - the difference report will be unreliable." //
                                + Environment.NewLine + Environment.NewLine + "Are you sure that you want to continue?";

                            if (System.Windows.Forms.MessageBox.Show(this, question, "Model Compare", //
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                            {
                                // Bail out of this operation.
                                return;
                            }
                        }
                    }
                    catch
                    {
                        // If anything goes wrong with the check for whether to warn the user due to Snapshot engine filter changes, skip it and proceed with the operation.                   
                    }
                }

                // Upper categories come from the combined tree, which holds both model and
                // annotation categories.
                selectedUpperDBCategories = new List<Autodesk.Revit.DB.BuiltInCategory>();
                
                if (chkEnableParameters.Checked)
                {
                    foreach (UltraTreeNode item in trvTextFileParameter.Nodes)
                    {
                        if (item.CheckedState == CheckState.Checked)
                        {
                            selectedUpperDBCategories.Add((Autodesk.Revit.DB.BuiltInCategory)Convert.ToInt32(item.Key));
                        }
                    }
                }
                
                // Lower categories are the union of the checked annotation-tree nodes and, below,
                // the checked model-tree nodes. Each part counts only when its own checkbox is on.
                selectedLowerDBCategories = new List<Autodesk.Revit.DB.BuiltInCategory>();
                if (chkEnableCategories.Checked)
                {
                    foreach (UltraTreeNode item in trvTextFileCategory.Nodes)
                    {
                        if (item.CheckedState == CheckState.Checked)
                        {
                            selectedLowerDBCategories.Add((Autodesk.Revit.DB.BuiltInCategory)Convert.ToInt32(item.Key));
                        }
                    }
                } 
                
                if (chkImportFromText.Checked)
                {
                    foreach (UltraTreeNode item in trvTextFile.Nodes)
                    {
                        if (item.CheckedState == CheckState.Checked)
                        {
                            selectedLowerDBCategories.Add((Autodesk.Revit.DB.BuiltInCategory)Convert.ToInt32(item.Key));
                        }
                    }
                }

                selectedDBParameterGroups = new List<Autodesk.Revit.DB.BuiltInParameterGroup>();
                if (chkUpperParametersEnable.Checked)
                {
                    foreach (UltraTreeNode item in treeParameters.Nodes)
                    {
                        if (item.CheckedState == CheckState.Checked)
                        {
                            selectedDBParameterGroups.Add((Autodesk.Revit.DB.BuiltInParameterGroup)Convert.ToInt32(item.Key));
                        }
                    }
                }

                // Setting DialogResult before Close lets the caller see OK. Execution then falls
                // through to save the selections, which happens only on this successful path.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Clearing both datasets keeps the caller from using a half-loaded pair after a
                // failure.
                this.lowerRDBdata = null;
                this.upperRDBdata = null;
                Common.ShowException(ex, "Problem while trying to check the user selected model.", this);
                return;
            }

            // Save the last settings
            try
            {
                // Saving happens after the form is closed; a failure here is ignored and does not
                // affect the comparison.
                string pathAndFile = System.IO.Path.Combine(Common.GetUserFriendlyAppDataFolderPath(),
                    ModelCompare.pathAndFileForCategoryListText);
                SaveTextFileFilePathAndName(pathAndFile);
            }
            catch
            {
                // If anything goes wrong, skip it and the user can set manually.
            }
        }

        /// <summary>
        /// The Cancel button also has DialogResult.Cancel set, so closing here reports Cancel.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Problem while trying to close.", this);
            }
        }

        /// <summary>
        /// Each enable checkbox only greys out its panel; the checks in the tree are kept.
        /// cmdCompare_Click ignores a tree whose checkbox is off. This handler also fires when the
        /// import or the copy buttons set Checked in code.
        /// </summary>
        private void chkEnableParameters_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TextFileParameterPanel.Enabled = chkEnableParameters.Checked;
            }
            catch
            {
            }
        }

        private void chkEnableCategories_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TextFileCategoryPanel.Enabled = chkEnableCategories.Checked;
            }
            catch
            {
            }
        }

        private void chkImportFromText_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TextFilePanel.Enabled = chkImportFromText.Checked;
            }
            catch
            {
            }
        }

        private void UpperParametersEnableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                PanelParameters.Enabled = chkUpperParametersEnable.Checked;
            }
            catch
            {
            }
        }

        /// <summary>
        /// This Check All and its Uncheck All pair act on the combined category tree. The three
        /// pairs below act on the annotation tree, the model tree and the parameter group tree.
        /// Only top-level nodes are touched, which are the only nodes the constructor adds.
        /// </summary>
        private void CheckAllCategoryNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in trvTextFileParameter.Nodes)
                {
                    node.CheckedState = CheckState.Checked;
                }
            }
            catch
            {
            }
        }

        private void UncheckAllCategoryNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in trvTextFileParameter.Nodes)
                {
                    node.CheckedState = CheckState.Unchecked;
                }
            }
            catch
            {
            }
        }

        private void CheckAllAnnotationCategoryNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in trvTextFileCategory.Nodes)
                {
                    node.CheckedState = CheckState.Checked;
                }
            }
            catch
            {
            }
        }

        private void UncheckAllAnnotationCategoryNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in trvTextFileCategory.Nodes)
                {
                    node.CheckedState = CheckState.Unchecked;
                }
            }
            catch
            {
            }
        }

        private void CheckAllModelCategoryNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in trvTextFile.Nodes)
                {
                    node.CheckedState = CheckState.Checked;
                }
            }
            catch
            {
            }
        }

        private void UncheckAllModelCategoryNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in trvTextFile.Nodes)
                {
                    node.CheckedState = CheckState.Unchecked;
                }
            }
            catch
            {
            }
        }

        private void CheckAllParameterGroupNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in treeParameters.Nodes)
                {
                    node.CheckedState = CheckState.Checked;
                }
            }
            catch
            {
            }
        }

        private void UncheckAllParameterGroupNodes_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (UltraTreeNode node in treeParameters.Nodes)
                {
                    node.CheckedState = CheckState.Unchecked;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The "&gt;&gt;" button: the split trees' checkboxes and check states are copied from the
        /// combined tree. Both split checkboxes take the combined checkbox's value.
        /// </summary>
        private void CopyCategoriesToRight_Click(object sender, EventArgs e)
        {
            try
            {
                chkEnableCategories.Checked = chkEnableParameters.Checked;
                chkImportFromText.Checked = chkEnableParameters.Checked;
                foreach (UltraTreeNode source in trvTextFileParameter.Nodes)
                {
                    UltraTreeNode target;
                    try
                    {
                        // A key is looked up in the annotation tree first. If that lookup throws,
                        // the model tree is used instead, since the constructor places every
                        // combined-tree key in exactly one of the two.
                        target = trvTextFileCategory.Nodes[source.Key];
                    }
                    catch
                    {
                        target = trvTextFile.Nodes[source.Key];
                    }
                    target.CheckedState = source.CheckedState;
                }
            }
            catch
            {
            }
        }

        private void CopyCategoriesToLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // The "<<" button: the combined tree is enabled when either split tree is enabled.
                // It takes the check state of every node from both split trees; each key exists
                // there because both loops in the constructor also add to the combined tree.
                chkEnableParameters.Checked = chkEnableCategories.Checked || chkImportFromText.Checked;
                foreach (UltraTreeNode source in trvTextFileCategory.Nodes)
                {
                    trvTextFileParameter.Nodes[source.Key].CheckedState = source.CheckedState;
                }
                foreach (UltraTreeNode source in trvTextFile.Nodes)
                {
                    trvTextFileParameter.Nodes[source.Key].CheckedState = source.CheckedState;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user save the current selections to a chosen text file, in the same format the
        /// Compare step writes to the app data folder.
        /// </summary>
        private void SaveTextFile_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog p = new SaveFileDialog();
                p.Title = "Save Category Selections";
                p.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                p.OverwritePrompt = true;
                p.AddExtension = true;
                p.DefaultExt = "txt";
                p.FileName = "CategoryList.txt";

                if (p.ShowDialog() == DialogResult.OK)
                {
                    SaveTextFileFilePathAndName(p.FileName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// File layout: the [Settings] header, then four True/False lines in the order parameters,
        /// categories, import-from-text, parameter groups. After that, [Categories] lists the
        /// checked keys of the combined tree, [ModelAndAnnotationCategories] lists annotation then
        /// model keys, and [ParameterGroups] lists parameter group keys. Only checked nodes are
        /// written.
        /// </summary>
        private void SaveTextFileFilePathAndName(string pathAndFile)
        {
            StreamWriter writer = new StreamWriter(pathAndFile);
            writer.WriteLine(SettingsSectionHeader);
            writer.WriteLine(chkEnableParameters.Checked.ToString());
            writer.WriteLine(chkEnableCategories.Checked.ToString());
            writer.WriteLine(chkImportFromText.Checked.ToString());
            writer.WriteLine(chkUpperParametersEnable.Checked.ToString());

            writer.WriteLine(AllCategoriesSectionHeader);
            foreach (UltraTreeNode node in trvTextFileParameter.Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    writer.WriteLine(node.Key);
                }
            }

            writer.WriteLine(SplitCategoriesSectionHeader);
            foreach (UltraTreeNode node in trvTextFileCategory.Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    writer.WriteLine(node.Key);
                }
            }
            foreach (UltraTreeNode node in trvTextFile.Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    writer.WriteLine(node.Key);
                }
            }

            writer.WriteLine(ParameterGroupsSectionHeader);
            foreach (UltraTreeNode node in treeParameters.Nodes)
            {
                if (node.CheckedState == CheckState.Checked)
                {
                    writer.WriteLine(node.Key);
                }
            }

            writer.Close();
        }

        /// <summary>
        /// Lets the user load selections from a chosen text file; any read or parse failure is
        /// ignored and the current state may be partly changed.
        /// </summary>
        private void ImportTextFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog p = new OpenFileDialog();
                p.Title = "Open Category Selections";
                p.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
                p.CheckFileExists = true;
                p.DefaultExt = "txt";

                if (p.ShowDialog() == DialogResult.OK)
                {
                    ImportTextFileFile(p.FileName);
                }
            }
            catch
            {
            }
        }

        private void ImportTextFileFile(string pathAndFile)
        {
            // ReadAllLines sits outside the try, so a missing or unreadable file throws to the
            // caller. Both callers catch it.
            string[] lines = File.ReadAllLines(pathAndFile);
            try
            {
                chkEnableParameters.Checked = lines[1].ToLower() == "true";
                chkEnableCategories.Checked = lines[2].ToLower() == "true";
                chkImportFromText.Checked = lines[3].ToLower() == "true";
                chkUpperParametersEnable.Checked = lines[4].ToLower() == "true";
            }
            catch
            {
            }

            // Every tree is cleared first, so only keys listed in the file end up checked.
            UncheckAllCategoryNodes_Click(null, null);
            UncheckAllAnnotationCategoryNodes_Click(null, null);
            UncheckAllModelCategoryNodes_Click(null, null);
            UncheckAllParameterGroupNodes_Click(null, null);

            // A simple state machine: a header line switches the current section, and every other
            // line is a key for that section. Lines before the first header and lines under
            // [Settings] match no branch and are skipped.
            string section = string.Empty;
            foreach (string line in lines)
            {
                if (line == SettingsSectionHeader || line == AllCategoriesSectionHeader
                    || line == SplitCategoriesSectionHeader || line == ParameterGroupsSectionHeader)
                {
                    section = line;
                }
                else if (section == AllCategoriesSectionHeader)
                {
                    try
                    {
                        // A key missing from the tree, such as a blank line or a category unknown
                        // to this dataset, is skipped by the empty catch.
                        trvTextFileParameter.Nodes[line].CheckedState = CheckState.Checked;
                    }
                    catch
                    {
                    }
                }
                else if (section == SplitCategoriesSectionHeader)
                {
                    try
                    {
                        // Split-section keys are tried in the annotation tree first and then in
                        // the model tree, because the writer puts both trees' keys under one
                        // header.
                        trvTextFileCategory.Nodes[line].CheckedState = CheckState.Checked;
                    }
                    catch
                    {
                        try
                        {
                            trvTextFile.Nodes[line].CheckedState = CheckState.Checked;
                        }
                        catch
                        {
                        }
                    }
                }
                else if (section == ParameterGroupsSectionHeader)
                {
                    try
                    {
                        treeParameters.Nodes[line].CheckedState = CheckState.Checked;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Opens the filter comparison dialog with both sides' filters parsed from the snapshot
        /// settings. Each embedded filter control is initialized with one side's filters, the same
        /// three data types to include, and two extra category rows looked up by fixed IDs in a
        /// pre-populated dataset.
        /// </summary>
        private void OpenUpperingFilters_Click(object sender, EventArgs e)
        {
            try
            {
                TELBEZO.Revit.DashboardDAL.frmCompareFilterSettings ctl = new TELBEZO.Revit.DashboardDAL.frmCompareFilterSettings(Common.GetDashboardContext(), this.lowerFilters, "Upper Filter", 
                    this.upperFilters, "Lower Filter");

                List<SnapshotFilteringDataTypesToInclude> allAvailableFilters = new List<SnapshotFilteringDataTypesToInclude>();
                allAvailableFilters.Add(SnapshotFilteringDataTypesToInclude.ProjectInformation);
                allAvailableFilters.Add(SnapshotFilteringDataTypesToInclude.ViewsNeverPrinted);
                allAvailableFilters.Add(SnapshotFilteringDataTypesToInclude.ViewsUnusedOnSheets);

                List<TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow> extraCategories = new List<TELBEZO.Revit.DashboardData.DashboardDS.CategoryRow>();
                TELBEZO.Revit.DashboardData.DashboardDS db = Common.GetPrePopulatedDashboardDS();

                extraCategories.Add(db.Category.FindByID(-2000279));
                extraCategories.Add(db.Category.FindByID(-2000240));

                ctl.ctlGetProjectDataFiltersUpper.Initialize(Common.GetDashboardContext(), this.lowerFilters, null, true, allAvailableFilters, extraCategories);
                ctl.ctlGetProjectDataFiltersLower.Initialize(Common.GetDashboardContext(), this.upperFilters, null, true, allAvailableFilters, extraCategories);

                ctl.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, "Problem while trying to open gsettings window.", this);
            }
        }

        /// <summary>
        /// Swaps the two path boxes, then re-reads both sides so the XML, filters and mismatch
        /// label follow the swapped paths.
        /// </summary>
        private void cmdSwapUpperLower_Click(object sender, EventArgs e)
        {
            try
            {
                var temp = txtTextFilePathAndName.Text;
                txtTextFilePathAndName.Text = schedTextFilePathAndName.Text;
                schedTextFilePathAndName.Text = temp;
                UpdateSnapshotSettingsForFileChange(true, true);
            }
            catch
            {

            }
        }
    }
}
