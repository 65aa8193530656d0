/*
 * Shows a dialog that rewrites the file paths of the schedule views returned by
 * `ScheduleXL.Instances` through case-insensitive substring replacement. The constructor fetches
 * the instance list once. Each edit of either text box reruns `Refresh`, which keeps one grid row
 * per instance whose path contains the old text and removes rows that stop matching. The OK button
 * is enabled only while at least one row is checked. After the dialog closes, `Result` maps each
 * checked instance to its rewritten path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TELBEZO.RET.ScheduleXL {
    public partial class frmReplacePath : Form {
        /// <summary>
        /// Cell indexes that follow the column order set in `InitializeComponent`: enabled checkbox
        /// 0, schedule 1, old path 2, new path 3.
        /// </summary>
        int ENABLED = 0;
        int SCHEDULE = 1;
        int NEW_PATH = 3;
        /// <summary>
        /// Filled once in the constructor; grid rows hold these same objects, and `Refresh` finds a
        /// row by reference equality.
        /// </summary>
        List<ScheduleXLView> Instances;
        public frmReplacePath(Autodesk.Revit.DB.Document document) {
            InitializeComponent();
            // Must be set before `Refresh`, which iterates it; the old-path box starts empty here,
            // so this first `Refresh` only clears the grid.
            Instances = ScheduleXL.Instances(document, false);
            try {
                Refresh();
            } catch { }
        }
        /// <summary>
        /// Each instance has at most one row, because `Refresh` reuses an existing row, so `Add`
        /// does not meet a duplicate key here.
        /// </summary>
        internal Dictionary<ScheduleXLView, string> Result() {
            var result = new Dictionary<ScheduleXLView, string>();
            GetCheckedRows().ForEach(row => result.Add((ScheduleXLView)row.Cells[SCHEDULE].Value, row.Cells[NEW_PATH].Value.ToString()));
            return result;
        }

        /// <summary>
        /// Relies on every row's checkbox cell holding a bool, which rows get because `Refresh`
        /// adds them with `true`.
        /// </summary>
        List<DataGridViewRow> GetCheckedRows() {
            List<DataGridViewRow> result = new List<DataGridViewRow>();
            foreach(DataGridViewRow row in dgvFilesList.Rows) {
                if((bool)row.Cells[ENABLED].Value) {
                    result.Add(row);
                }
            }
            return result;
        }

        void txtOldPath_TextChanged(object sender, EventArgs e) {
            try {
                Refresh();
            } catch { }
        }
        void txtNewPath_TextChanged(object sender, EventArgs e) {
            try {
                Refresh();
            } catch { }
        }
        /// <summary>
        /// Example: old text "C:\Data", new text "D:\Share" and an instance path "c:\data\a.xlsx"
        /// give a new path of "D:\Share\a.xlsx".
        /// </summary>
        void Refresh() {
            string oldPath = txtOldPath.Text;
            if(string.IsNullOrWhiteSpace(oldPath)) {
                dgvFilesList.Rows.Clear();
                return;
            }
            oldPath = oldPath.ToLower();
            foreach(ScheduleXLView instance in Instances) {
                DataGridViewRow row = null;
                // Reusing the existing row instead of rebuilding the grid keeps the user's
                // checkbox choice across edits.
                foreach(DataGridViewRow r in dgvFilesList.Rows) {
                    if((ScheduleXLView)r.Cells[SCHEDULE].Value == instance) {
                        row = r;
                        break;
                    }
                }
                // Both the containment test and the replacement ignore case, so text typed in any
                // case still matches.
                if(!string.IsNullOrWhiteSpace(instance.FilePath) && instance.FilePath.ToLower().Contains(oldPath)) {
                    string path = Replace(instance.FilePath, oldPath, txtNewPath.Text, StringComparison.InvariantCultureIgnoreCase);
                    if(row == null) {
                        row = dgvFilesList.Rows[dgvFilesList.Rows.Add(new object[] { true, instance, instance.FilePath, path })];
                    } else {
                        row.Cells[NEW_PATH].Value = path;
                    }
                    // The colour is refreshed only when the texts change; the checkbox is left as
                    // it was.
                    bool fileExists = File.Exists(path);
                    row.Cells[NEW_PATH].Style.ForeColor = fileExists ? SystemColors.ControlText : System.Drawing.Color.Red;
                    row.Cells[NEW_PATH].Style.SelectionForeColor = fileExists ? SystemColors.HighlightText : System.Drawing.Color.OrangeRed;
                } else if(row != null) {
                    // Removing a row raises `RowsRemoved`, which re-evaluates whether OK is
                    // enabled.
                    dgvFilesList.Rows.Remove(row);
                }
            }
        }
        /// <summary>
        /// Replaces every non-overlapping match from left to right. Example: in "a/x/a", replacing
        /// "a" with "b" appends "b" at index 0, "/x/" then "b" at index 4, and finally the empty
        /// tail, giving "b/x/b". `oldValue` must be non-empty, which `Refresh` ensures by returning
        /// early on blank text.
        /// </summary>
        string Replace(string str, string oldValue, string newVal, StringComparison comparison) {
            var result = new System.Text.StringBuilder();
            int startIndex = 0;
            for(int index = str.IndexOf(oldValue, comparison); index != -1; index = str.IndexOf(oldValue, index, comparison)) {
                result.Append(str.Substring(startIndex, index - startIndex));
                result.Append(newVal);
                index += oldValue.Length;
                startIndex = index;
            }
            result.Append(str.Substring(startIndex));
            return result.ToString();
        }

        private void HandleSelectAllClick(object sender, EventArgs e) {
            try {
                foreach(DataGridViewRow row in dgvFilesList.Rows) {
                    row.Cells[ENABLED].Value = true;
                }
            } catch { }
        }
        private void HandleDeselectAllClick(object sender, EventArgs e) {
            try {
                foreach(DataGridViewRow row in dgvFilesList.Rows) {
                    row.Cells[ENABLED].Value = false;
                }
            } catch { }
        }
        /// <summary>
        /// Checks only the rows whose new path names an existing file and unchecks all the others;
        /// a directory does not count.
        /// </summary>
        private void HandleCheckPathValidityClick(object sender, EventArgs e) {
            try {
                foreach(DataGridViewRow row in dgvFilesList.Rows) {
                    row.Cells[ENABLED].Value = File.Exists(row.Cells[NEW_PATH].Value.ToString()) ;
                }
            } catch { }
        }
        /// <summary>
        /// Both browse buttons share this handler, and the sender decides which box gets the
        /// folder; setting `Text` raises `TextChanged` and so runs `Refresh`.
        /// </summary>
        private void HandleBrowseClick(object sender, EventArgs e) {
            try {
                System.Windows.Forms.FolderBrowserDialog browse = new System.Windows.Forms.FolderBrowserDialog();
                if(browse.ShowDialog(this) == DialogResult.OK) {
                    (sender as Button == btnBrowseNewPath ? txtNewPath : txtOldPath).Text = browse.SelectedPath;
                }
            } catch { }
        }
        private void HandleClearTextClick(object sender, EventArgs e) {
            try {
                txtOldPath.Clear();
                txtNewPath.Clear();
            } catch { }
        }
        /// <summary>
        /// Only changes to the checkbox column affect whether OK is enabled.
        /// </summary>
        private void HandleFilesListCellValueChanged(object sender, DataGridViewCellEventArgs e) {
            try {
                if(e.ColumnIndex == ENABLED) {
                    btnOk.Enabled = GetCheckedRows().Count > 0;
                }
            } catch { }
        }

        /// <summary>
        /// Rows added by `Refresh` start checked, so adding a row can enable OK.
        /// </summary>
        private void HandleFileListRowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            try {
                btnOk.Enabled = GetCheckedRows().Count > 0;
            } catch { }
        }

        private void HandleFileListRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e) {
            try {
                btnOk.Enabled = GetCheckedRows().Count > 0;
            } catch { }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReplacePath));
            this.txtOldPath = new System.Windows.Forms.TextBox();
            this.txtNewPath = new System.Windows.Forms.TextBox();
            this.lblOldPath = new System.Windows.Forms.Label();
            this.lblNewPath = new System.Windows.Forms.Label();
            this.dgvFilesList = new System.Windows.Forms.DataGridView();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSchedule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOldPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNewPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnClearText = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCheckPathValidity = new System.Windows.Forms.Button();
            this.btnBrowseOldPath = new System.Windows.Forms.Button();
            this.btnBrowseNewPath = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilesList)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOldPath
            // 
            this.txtOldPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOldPath.Location = new System.Drawing.Point(114, 12);
            this.txtOldPath.Name = "";
            this.txtOldPath.Size = new System.Drawing.Size(384, 20);
            this.txtOldPath.TabIndex = 0;
            this.txtOldPath.TextChanged += new System.EventHandler(this.txtOldPath_TextChanged);
            // 
            // txtNewPath
            // 
            this.txtNewPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPath.Location = new System.Drawing.Point(114, 38);
            this.txtNewPath.Name = "";
            this.txtNewPath.Size = new System.Drawing.Size(384, 20);
            this.txtNewPath.TabIndex = 2;
            this.txtNewPath.TextChanged += new System.EventHandler(this.txtNewPath_TextChanged);
            // 
            // lblOldPath
            // 
            this.lblOldPath.AutoSize = true;
            this.lblOldPath.Location = new System.Drawing.Point(40, 15);
            this.lblOldPath.Name = "";
            this.lblOldPath.Size = new System.Drawing.Size(30, 13);
            this.lblOldPath.TabIndex = 1;
            this.lblOldPath.Text = "";
            // 
            // lblNewPath
            // 
            this.lblNewPath.AutoSize = true;
            this.lblNewPath.Location = new System.Drawing.Point(40, 41);
            this.lblNewPath.Name = "";
            this.lblNewPath.Size = new System.Drawing.Size(50, 13);
            this.lblNewPath.TabIndex = 1;
            this.lblNewPath.Text = "";
            // 
            // dgvFilesList
            // 
            this.dgvFilesList.AllowUserToAddRows = false;
            this.dgvFilesList.AllowUserToDeleteRows = false;
            this.dgvFilesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFilesList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFilesList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnabled,
            this.colSchedule,
            this.colOldPath,
            this.colNewPath});
            this.dgvFilesList.Location = new System.Drawing.Point(13, 98);
            this.dgvFilesList.Name = "";
            this.dgvFilesList.RowHeadersVisible = false;
            this.dgvFilesList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFilesList.Size = new System.Drawing.Size(620, 122);
            this.dgvFilesList.TabIndex = 8;
            this.dgvFilesList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleFilesListCellValueChanged);
            this.dgvFilesList.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.HandleFileListRowsAdded);
            this.dgvFilesList.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.HandleFileListRowsRemoved);
            // 
            // colEnabled
            // 
            this.colEnabled.FillWeight = 30F;
            this.colEnabled.HeaderText = "";
            this.colEnabled.Name = "";
            this.colEnabled.Width = 50;
            // 
            // colSchedule
            // 
            this.colSchedule.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSchedule.FillWeight = 60F;
            this.colSchedule.HeaderText = "";
            this.colSchedule.Name = "";
            this.colSchedule.ReadOnly = true;
            this.colSchedule.Width = 110;
            // 
            // colOldPath
            // 
            this.colOldPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colOldPath.HeaderText = "";
            this.colOldPath.Name = "";
            this.colOldPath.ReadOnly = true;
            // 
            // colNewPath
            // 
            this.colNewPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNewPath.HeaderText = "";
            this.colNewPath.Name = "";
            this.colNewPath.ReadOnly = true;
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnSelectAll.Location = new System.Drawing.Point(13, 69);
            this.btnSelectAll.Name = "";
            this.btnSelectAll.Size = new System.Drawing.Size(27, 23);
            this.btnSelectAll.TabIndex = 4;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.HandleSelectAllClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.btnDeselectAll.Location = new System.Drawing.Point(46, 69);
            this.btnDeselectAll.Name = "";
            this.btnDeselectAll.Size = new System.Drawing.Size(27, 23);
            this.btnDeselectAll.TabIndex = 5;
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.HandleDeselectAllClick);
            // 
            // btnClearText
            // 
            this.btnClearText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearText.Location = new System.Drawing.Point(517, 69);
            this.btnClearText.Name = "";
            this.btnClearText.Size = new System.Drawing.Size(116, 23);
            this.btnClearText.TabIndex = 7;
            this.btnClearText.Text = "";
            this.btnClearText.UseVisualStyleBackColor = true;
            this.btnClearText.Click += new System.EventHandler(this.HandleClearTextClick);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(382, 226);
            this.btnOk.Name = "";
            this.btnOk.Size = new System.Drawing.Size(116, 23);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(517, 226);
            this.btnCancel.Name = "";
            this.btnCancel.Size = new System.Drawing.Size(116, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnCheckPathValidity
            // 
            this.btnCheckPathValidity.Location = new System.Drawing.Point(79, 69);
            this.btnCheckPathValidity.Name = "";
            this.btnCheckPathValidity.Size = new System.Drawing.Size(116, 23);
            this.btnCheckPathValidity.TabIndex = 6;
            this.btnCheckPathValidity.Text = "";
            this.btnCheckPathValidity.UseVisualStyleBackColor = true;
            this.btnCheckPathValidity.Click += new System.EventHandler(this.HandleCheckPathValidityClick);
            // 
            // btnBrowseOldPath
            // 
            this.btnBrowseOldPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOldPath.Location = new System.Drawing.Point(517, 9);
            this.btnBrowseOldPath.Name = "";
            this.btnBrowseOldPath.Size = new System.Drawing.Size(116, 23);
            this.btnBrowseOldPath.TabIndex = 1;
            this.btnBrowseOldPath.Text = "";
            this.btnBrowseOldPath.UseVisualStyleBackColor = true;
            this.btnBrowseOldPath.Click += new System.EventHandler(this.HandleBrowseClick);
            // 
            // btnBrowseNewPath
            // 
            this.btnBrowseNewPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseNewPath.Location = new System.Drawing.Point(517, 38);
            this.btnBrowseNewPath.Name = "";
            this.btnBrowseNewPath.Size = new System.Drawing.Size(116, 23);
            this.btnBrowseNewPath.TabIndex = 3;
            this.btnBrowseNewPath.Text = "";
            this.btnBrowseNewPath.UseVisualStyleBackColor = true;
            this.btnBrowseNewPath.Click += new System.EventHandler(this.HandleBrowseClick);
            // 
            // frmReplacePath
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(645, 261);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnBrowseNewPath);
            this.Controls.Add(this.btnBrowseOldPath);
            this.Controls.Add(this.btnClearText);
            this.Controls.Add(this.btnCheckPathValidity);
            this.Controls.Add(this.btnDeselectAll);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.dgvFilesList);
            this.Controls.Add(this.lblNewPath);
            this.Controls.Add(this.lblOldPath);
            this.Controls.Add(this.txtNewPath);
            this.Controls.Add(this.txtOldPath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "";
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.dgvFilesList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txtOldPath;
        private System.Windows.Forms.TextBox txtNewPath;
        private System.Windows.Forms.Label lblOldPath;
        private System.Windows.Forms.Label lblNewPath;
        private System.Windows.Forms.DataGridView dgvFilesList;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnClearText;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSchedule;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOldPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNewPath;
        private System.Windows.Forms.Button btnCheckPathValidity;
        private System.Windows.Forms.Button btnBrowseOldPath;
        private System.Windows.Forms.Button btnBrowseNewPath;
    }
}
