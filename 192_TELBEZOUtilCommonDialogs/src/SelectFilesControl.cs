/*
 * Gives a file-picking panel: a folder and search pattern fill a "found" list box, and the user
 * moves entries into a "selected" list backed by the SelectedFile table of selectedFilesDS.
 * Initialize must run first, since GetFiles and GetSelectedFiles throw until m_bInitialized is
 * set. The refresh, browse and checkbox handlers all funnel into btnRefreshSearch_Click, which
 * calls GetFiles. The add, remove and clear handlers change the data set, which reaches
 * lbxSelectedFilesToProcess through selectedFilesBindingSource. Every path ends in
 * btnSelectedFileListSelectionChanged, which re-derives button states and count labels from the
 * two list boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TELBEZO.Util.CommonDialogs
{
    public partial class SelectFilesControl : UserControl
    {
        /// <summary>
        /// Gates GetFiles and GetSelectedFiles, and stops the checkbox handlers from searching
        /// while Initialize is still setting control values.
        /// </summary>
        private bool m_bInitialized;
        /// <summary>
        /// Holds one or more patterns joined by '|'; GetFiles splits it and searches each part in
        /// turn.
        /// </summary>
        private string m_sDefaultFileSearchPattern = "*.rvt";
        /// <summary>
        /// Kept equal to the folder text box by txtParentFolder_TextChanged and exposed through
        /// LastParentFolder.
        /// </summary>
        private string m_sLastParentFolder = string.Empty;
        private string m_sApplicationDisplayName;
        private Assembly m_AppAssembly;
        private string m_sRevitVersionNumber;
        private string m_sRevitVersionBuild;
        private string m_sRevitLanguage;
        /// <summary>
        /// Set by Initialize when the pattern mentions RVT or RFA; it decides whether
        /// chkProcessCurrent is shown and whether GetFiles filters its results.
        /// </summary>
        private bool m_bRevitFilesToInspect = false;
        /// <summary>
        /// One dialog instance is reused for every browse, so the ShowSavedUNCPaths setting stays
        /// on it between uses.
        /// </summary>
        FolderBrowserDialogEx m_FolderBrowserDlg;
        private bool m_bFolderBrowserShowsSavedUNCPaths = false;

        public SelectFilesControl()
        {
            InitializeComponent();

            m_sDefaultFileSearchPattern = "*.rvt";
            m_sLastParentFolder = string.Empty;

            // Runs after InitializeComponent, so it replaces the designer's font-based scaling (6
            // by 13) with DPI-based scaling at 96 by 96.
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            m_FolderBrowserDlg = new FolderBrowserDialogEx();
            // Pushes the field's initial value into the dialog; the
            // FolderBrowserShowsSavedUNCPaths setter keeps both in step afterwards.
            m_FolderBrowserDlg.ShowSavedUNCPaths = m_bFolderBrowserShowsSavedUNCPaths;
        }

        public void Initialize(
            string authorizationKey,
            string fileSearchPattern,
            string defaultParentFolder,
            bool defaultSearchInSubfolders,
            bool searchNow,
            string applicationDisplayName,
            Assembly applicationAssembly,
            string revitVersionNumber,
            string revitVersionBuild,
            string revitLanguage)
        {
            // Cleared first so the control values set below, such as chkSearchSubfolders.Checked,
            // raise their change events without starting a search.
            m_bInitialized = false; 
            Common.CheckAuthorizationKey(authorizationKey);

            // A null, empty or whitespace-only pattern falls back to "*.rvt", so the field is
            // never left blank.
            if (string.IsNullOrEmpty(fileSearchPattern) || string.IsNullOrEmpty(fileSearchPattern.Trim()))
            {
                fileSearchPattern = "*.rvt";
            }

            m_sDefaultFileSearchPattern = fileSearchPattern;
 
            m_sApplicationDisplayName = applicationDisplayName;
            m_AppAssembly = applicationAssembly;
            m_sRevitVersionNumber = revitVersionNumber;
            m_sRevitVersionBuild = revitVersionBuild;
            m_sRevitLanguage = revitLanguage;


            // The test is a case-insensitive substring match on the whole pattern, so
            // "*.rfa|*.txt" sets the flag. Nothing here sets it back to false.
            if (fileSearchPattern.ToUpperInvariant().Contains("RVT") || fileSearchPattern.ToUpperInvariant().Contains("RFA"))
            {
                m_bRevitFilesToInspect = true;
            }

            chkProcessCurrent.Visible = m_bRevitFilesToInspect;

            chkSearchSubfolders.Checked = defaultSearchInSubfolders;

             // A blank or whitespace-only folder argument leaves the text box unchanged; setting
             // Text raises TextChanged, which also updates m_sLastParentFolder.
             if (!string.IsNullOrEmpty(defaultParentFolder) && !string.IsNullOrEmpty(defaultParentFolder.Trim()))
            {
                txtParentFolder.Text = defaultParentFolder;
            }

            // If neither the argument nor any earlier text supplies a folder, the root of drive C
            // is used.
            if (string.IsNullOrEmpty(txtParentFolder.Text) ||  string.IsNullOrEmpty(txtParentFolder.Text.Trim()))
            {
                txtParentFolder.Text = @"C:\";
            }

            m_sLastParentFolder = txtParentFolder.Text;
            // Set before the optional search because GetFiles throws while this flag is false.
            m_bInitialized = true;

            if (searchNow)
            {
                // Errors from the first search are swallowed here, so Initialize itself does not
                // fail when the default folder cannot be read.
                try
                {
                    btnRefreshSearch_Click(this, null);
                }
                catch
                {

                }
            }


        }


        public List<string> GetSelectedFiles()
        {
            if (!m_bInitialized)
            {
                throw new Exception("Select Files Control has not been Initialized.");
            }

            List<string> selectedFileNames = new List<string>();

            // Walks the table in row order rather than the sorted order of the list box, so
            // callers should not count on alphabetical results.
            foreach (SelectedFileDS.SelectedFileRow oSelectedFileRow in selectedFilesDS.SelectedFile)
            {
                // Rows removed in this control are accepted straight away and leave the table, so
                // this test only excludes rows deleted without AcceptChanges being called.
                if (oSelectedFileRow.RowState != DataRowState.Deleted && oSelectedFileRow.RowState != DataRowState.Detached)
                {
                    selectedFileNames.Add(oSelectedFileRow.FileName);
                }
            }

            return selectedFileNames;
        }





        /// <summary>
        /// Replaces the whole list without checking m_bInitialized or screening duplicates, unlike
        /// btnAddToSelectedFileList_Click; a null list just leaves the table empty.
        /// </summary>
        public void SetSelectedFiles(List<string> selectedFileNames)
        {
            this.selectedFilesDS.Clear();

            if (selectedFileNames != null)
            {
                foreach (string sFileName in selectedFileNames)
                {
                    selectedFilesDS.SelectedFile.AddSelectedFileRow(sFileName);
                }
            }
            // Assigning the data source again rebinds lbxSelectedFilesToProcess to the refilled
            // table before the button states are recomputed.
            selectedFilesBindingSource.DataSource = this.selectedFilesDS;

            btnSelectedFileListSelectionChanged();
        }



        #region Private Methods


        // Private Methods
        //
        // btnSelectedFileListSelectionChanged
        //
        internal void btnSelectedFileListSelectionChanged()
        {
            // Used as the single place that syncs button enabling and the two count labels with
            // both list boxes; any exception is swallowed so a refresh never interrupts the
            // calling handler.
            try
            {
                if (lbxFilesFound.SelectedItems.Count > 0)
                {
                    btnAddToSelectedFileList.Enabled = true;
                }
                else
                {
                    btnAddToSelectedFileList.Enabled = false;
                }

                if (lbxSelectedFilesToProcess.SelectedItems.Count > 0)
                {
                    btnRemoveItemsFromSelectedFileList.Enabled = true;
                }
                else
                {
                    btnRemoveItemsFromSelectedFileList.Enabled = false;
                }

                // Uses the total item count, not the selection, so Clear All stays enabled
                // whenever any file is listed.
                if (lbxSelectedFilesToProcess.Items.Count > 0)
                {
                    btnClearAllSelectedFiles.Enabled = true;
                }
                else
                {
                    btnClearAllSelectedFiles.Enabled = false;
                }

                label1.Text = string.Format("Found Files: {0}", lbxFilesFound.Items.Count);
                label2.Text = string.Format("Selected to Process: {0}", lbxSelectedFilesToProcess.Items.Count);
            }
            catch (Exception)
            {
            }
        }
        private void btnAddToSelectedFileList_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbxFilesFound.SelectedItems.Count == 0)
                {
                    MessageBox.Show("No items selected");
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // A path that already has a row, found through GetBySelectedFileName, is skipped,
                // so adding the same file twice keeps one entry.
                foreach (string sFilePath in lbxFilesFound.SelectedItems)
                {
                    if (selectedFilesDS.SelectedFile.GetBySelectedFileName(sFilePath) == null)
                    {
                        selectedFilesDS.SelectedFile.AddSelectedFileRow(sFilePath);


                    }
                }

                // Marks the new rows Unchanged, so GetSelectedFiles and later removals see them as
                // committed rows.
                selectedFilesDS.AcceptChanges();

                // Clearing the found-list selection also makes the add button disable itself on
                // the next state refresh.
                lbxFilesFound.SelectedItems.Clear();

                btnSelectedFileListSelectionChanged();
            }
            catch (Exception ex)
            {
                Common.ShowMessage("Error adding files to Selected File list\n" + ex.Message, "Common-Debug", this.ParentForm, ex, m_sApplicationDisplayName, m_AppAssembly, m_sRevitVersionNumber, m_sRevitVersionBuild, m_sRevitLanguage);

            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

            }
        }

        private void btnRemoveItemsFromSelectedFileList_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Get the SelectedFileRows that are selected.
                List<SelectedFileDS.SelectedFileRow> selectedFileRowsToDelete = new List<SelectedFileDS.SelectedFileRow>();
                // The bound items are DataRowView objects; rows are collected first and deleted
                // afterwards, so deleting does not shift the indices still being checked.
                for (int i = lbxSelectedFilesToProcess.Items.Count - 1; i >= 0; i = i - 1)
                {
                    if (lbxSelectedFilesToProcess.SelectedIndices.Contains(i))
                    {
                        SelectedFileDS.SelectedFileRow oSelectedFileRow = ((System.Data.DataRowView)(lbxSelectedFilesToProcess.Items[i])).Row as SelectedFileDS.SelectedFileRow;

                        if (oSelectedFileRow != null)
                        {
                            selectedFileRowsToDelete.Add(oSelectedFileRow);
                        }

                    }
                }

                // Delete
                foreach (SelectedFileDS.SelectedFileRow row in selectedFileRowsToDelete)
                {
                    row.Delete();
                }
                // Accepting the deletions removes the rows from the table, which drops them from
                // the bound list box.
                selectedFilesDS.AcceptChanges();

                btnSelectedFileListSelectionChanged();
            }
            catch (Exception ex)
            {
                Common.ShowMessage("Error removing files from Selected File list\n" + ex.Message, "Common-Debug", this.ParentForm, ex, m_sApplicationDisplayName, m_AppAssembly, m_sRevitVersionNumber, m_sRevitVersionBuild, m_sRevitLanguage);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

            }
        }

        private void btnClearAllSelectedFiles_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                // Clearing the data set empties the bound list box; the found list is left as it
                // is.
                selectedFilesDS.Clear();

                btnSelectedFileListSelectionChanged();
            }
            catch (Exception ex)
            {
                Common.ShowMessage("Error clearing all selected files from list\n" + ex.Message, "Common-Debug", this.ParentForm, ex, m_sApplicationDisplayName, m_AppAssembly, m_sRevitVersionNumber, m_sRevitVersionBuild, m_sRevitLanguage);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

            }
        }

        private void lbxFilesFound_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSelectedFileListSelectionChanged();

        }

        private void lbxSelectedFilesToProcess_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSelectedFileListSelectionChanged();

        }

        private void lbxFilesFound_DoubleClick(object sender, EventArgs e)
        {
            // A double-click adds the currently selected found files, with the same "No items
            // selected" message when the selection is empty.
            btnAddToSelectedFileList_Click(this, null);
        }

        private void lbxSelectedFilesToProcess_DoubleClick(object sender, EventArgs e)
        {
            // A double-click removes every selected entry from the selected-files list, not only
            // the item that was clicked.
            btnRemoveItemsFromSelectedFileList_Click(this, null);
        }


        private void btnBrowseParentFolder_Click(object sender, EventArgs e)
        {
            try
            {

                // The dialog opens at the typed folder; any result other than Cancel is accepted
                // and starts a new search straight away.
                m_FolderBrowserDlg.SelectedPath = txtParentFolder.Text;
                if (m_FolderBrowserDlg.ShowDialog() != DialogResult.Cancel)
                {
                    txtParentFolder.Text = m_FolderBrowserDlg.SelectedPath;
                    btnRefreshSearch_Click(this, null);
                }


            }
            catch (Exception ex)
            {
                Common.ShowMessage("Error browsing for Parent Folders. " + ex.Message, "Common-Debug", this.ParentForm, ex, m_sApplicationDisplayName, m_AppAssembly, m_sRevitVersionNumber, m_sRevitVersionBuild, m_sRevitLanguage);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();
            }

        }


        private void chkSearchSubfolders_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Searches again only after Initialize has finished, so setting Checked during
                // Initialize does not start a search.
                if (m_bInitialized)
                {
                    btnRefreshSearch_Click(this, null);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Toggling this box searches again so the found list matches the new include or skip rule
        /// in GetFiles.
        /// </summary>
        private void chkProcessCurrent_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_bInitialized)
                {
                    btnRefreshSearch_Click(this, null);
                }
            }
            catch
            {

            }
        }

        private bool IsCurrentOpenRevitFile(string filePath)
        {
            // Matches files with one of four extensions whose bare name ends in an underscore
            // followed by four characters that int.TryParse accepts. For "Model_0123.rvt" the bare
            // name "Model_0123" is longer than 5 characters, index 5 is "_" and "0123" parses, so
            // it returns true; "Model.rvt" returns false.
            string sExt = Path.GetExtension(filePath).ToUpperInvariant().TrimStart('.');

            if (sExt != "RVT" && sExt != "RFA" && sExt != "RTE" && sExt != "RFT")
            {
                return false;
            }
            string sBareName = Path.GetFileNameWithoutExtension(filePath);
            // Names of five characters or fewer, such as "_0123", never match, because some text
            // must come before the underscore.
            if (sBareName.Length > 5)
            {
                if (sBareName.Substring(sBareName.Length-5,1) == "_" && int.TryParse(sBareName.Substring(sBareName.Length - 4), out _))
                {
                    return true;
                }
            }
            return false;
        }

        // GetFiles
        //
        // Gets a list of Files in the Specified Folder, with specified File Name pattern, and
        // optionally to search also in subfolders.
        //
        // Returns a list of strings, specifying Full Path Names.
        //
        // Special cases:
        // Multiple File Name patterns can be specified by using the | delimiter between each file name pattern.
        // The more general *.* must be added as the last search pattern in order to get files with no extensions.
        //
        private List<string> GetFiles(string parentFolderPath, string fileSearchPattern, bool searchSubfolders, ref string searchError)
        {
            if (!m_bInitialized)
            {
                throw new Exception("Select Files Control has not been Initialized.");
            }

            // Stays null only if the initialized check throws; otherwise the caller gets a list,
            // which is empty when the folder path is null or empty.
            List<string> foundFiles = null;

            Cursor oOriginalCursor = null;
            string[] foundItems = null ;

            try
            {
                // Saves the caller's cursor so the finally block puts back whatever was showing
                // before, not simply the default.
                oOriginalCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                foundFiles = new List<string>();
                 
                searchError = string.Empty;

                List<string> foundFilesSubList = new List<string>();

                if (!string.IsNullOrEmpty(parentFolderPath))
                {
                    // Each pattern is searched on its own and the results are added in pattern
                    // order; with "*.rvt|*.*" an .rvt file is found by both patterns and listed
                    // twice.
                    string[] fileSearchPatternStrs = fileSearchPattern.Split(new char[] { '|' });

                    foreach (string sFileSearchPattern in fileSearchPatternStrs)
                    {
                        foundFilesSubList.Clear();
                        if (searchSubfolders)
                        {
                            foundItems = Directory.GetFiles(parentFolderPath, sFileSearchPattern, System.IO.SearchOption.AllDirectories);
                        }
                        else
                        {
                            foundItems = Directory.GetFiles(parentFolderPath, sFileSearchPattern, System.IO.SearchOption.TopDirectoryOnly);
                        }

                        // With no RVT or RFA in the pattern, or with chkProcessCurrent ticked,
                        // every file found is kept; otherwise files that match
                        // IsCurrentOpenRevitFile are dropped.
                        if (!m_bRevitFilesToInspect)
                        {
                            foundFilesSubList.AddRange(foundItems);

                        }
                        else if (chkProcessCurrent.Checked)
                        {
                            foundFilesSubList.AddRange(foundItems);
                        }
                        else
                        {
                            foreach (string sFilePath in foundItems)
                            {
                                if (IsCurrentOpenRevitFile(sFilePath))
                                {
                                    // skip this file
                                }
                                else
                                {
                                    foundFilesSubList.Add(sFilePath);
                                }
                            }
                        }

                        foundFiles.AddRange(foundFilesSubList);
                    }                                    
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing folder or a denied subfolder, is returned as a
                // message and stops later patterns; files found before the failure stay in the
                // returned list.
                searchError = e.Message;
            }
            finally
            {

                Cursor.Current = oOriginalCursor;
                Cursor.Show();
            }
            return foundFiles;
        }




        private void btnRefreshSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // The found list is emptied before searching, so a failed search leaves it empty
                // rather than showing stale results.
                lbxFilesFound.Items.Clear();

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                List<string> foundFiles;
                string searchError = string.Empty;
                foundFiles = GetFiles(txtParentFolder.Text, m_sDefaultFileSearchPattern, chkSearchSubfolders.Checked, ref searchError);

                Cursor.Current = Cursors.Default;
                Cursor.Show();

                // When searchError is set, the message is shown and none of the partial results
                // are listed.
                if (searchError.Length > 0)
                {
                    Common.ShowMessage(
                        searchError,
                        "Common-Debug",
                        this.ParentForm,
                        null,
                        m_sApplicationDisplayName,
                        m_AppAssembly,
                        m_sRevitVersionNumber,
                        m_sRevitVersionBuild,
                        m_sRevitLanguage);

                }
                else
                { 
                    foreach (string sFile in foundFiles)
                    {
                        lbxFilesFound.Items.Add(sFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

                Common.ShowMessage("Error searching for files\n" + ex.Message, "Common-Debug", this.ParentForm, ex, m_sApplicationDisplayName, m_AppAssembly, m_sRevitVersionNumber, m_sRevitVersionBuild, m_sRevitLanguage);

            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

            }

            // Runs after the finally block on success and on error, so the found-files count and
            // button states match the list that is shown.
            btnSelectedFileListSelectionChanged();
        }

        #endregion

        private void btnSelectAllFiles_Click(object sender, EventArgs e)
        {
            try
            {

                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Each item is added to the selection in turn; focus then moves to the add button
                // so the next keystroke can add the whole list.
                for (int i = 0; i < lbxFilesFound.Items.Count; i++)
                {
                    lbxFilesFound.SelectedItems.Add(lbxFilesFound.Items[i]);
                }

                btnAddToSelectedFileList.Focus();
            }
            catch (Exception ex)
            {
                Common.ShowMessage("Error selecting all files\n" + ex.Message, "Common-Debug", this.ParentForm, ex, m_sApplicationDisplayName, m_AppAssembly, m_sRevitVersionNumber, m_sRevitVersionBuild, m_sRevitLanguage);

            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();

            }

        }

        private void btnClearFilesFoundSelection_Click(object sender, EventArgs e)
        {
            try
            {
                lbxFilesFound.SelectedItems.Clear();
            }
            catch
            {

            }
        }

        private void txtParentFolder_TextChanged(object sender, EventArgs e)
        {
            // Tracks the raw text, including partly typed or invalid paths, since nothing here
            // checks that the folder exists.
            m_sLastParentFolder = txtParentFolder.Text;
        }

        public string LastParentFolder
        {
            get { return m_sLastParentFolder; }
        }

        public bool FolderBrowserShowsSavedUNCPaths
        {
            get { return m_bFolderBrowserShowsSavedUNCPaths; }
            set 
            { 
                m_bFolderBrowserShowsSavedUNCPaths = value;
                // Written to the dialog straight away so the next browse uses the new setting.
                m_FolderBrowserDlg.ShowSavedUNCPaths = value;
            }
        }
    }
}
