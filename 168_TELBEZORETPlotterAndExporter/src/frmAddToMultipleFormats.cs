/*
 * A modal dialog that lists export formats taken from the text of caller-supplied tree nodes and
 * lets the user check some of them. The constructor stores the node collection and fills
 * clbFormatsAdd with each node whose text maps to a format having at least one view type, with "
 * (active)" stripped. After the dialog closes with OK, the caller reads the checked items either
 * as parsed formats (GetExportFormatsAdd) or as the matching nodes (GetExportFormatsDelete). Both
 * of these read clbFormatsAdd. clbFormatsDelete gets no items in this code, so its two buttons act
 * only on items the caller adds.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.UltraWinTree;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporter
{
    partial class frmAddToMultipleFormats : Form
    {
        #region Variables
        /// <summary>
        /// Read both when building the list and when mapping checked items back to nodes, so the
        /// collection should not change between those two points.
        /// </summary>
        TreeNodesCollection _nodes;
        #endregion

        private IContainer components;
        public Button btAccept;
        /// <summary>Opciones seleccionadas.</summary>
        public CheckedListBox clbFormatsAdd;
        public Label lbFormatsAvailable;
        public Button btCancel;
        public CheckedListBox clbFormatsDelete;
        private ToolTip toolTip1;
        public Label lbFormatsToDelete;
        public Button btCheckAllAdd;
        public Button btUnCheckAllAdd;
        public Button btCheckAllDelete;
        public Button btUncheckAllDelete;
        /// <summary>
        /// Initializes a new instance of the <see cref="frmAddToMultipleFormats"/> class.
        /// </summary>
        public frmAddToMultipleFormats(TreeNodesCollection nodes)
        {
            InitializeComponent();
            // Starting as Cancel means any close other than Accept reports Cancel to the caller.
            DialogResult = DialogResult.Cancel;
            _nodes = nodes;
            // Must run after InitializeComponent, because it adds items to clbFormatsAdd.
            printFormatsToAdd();

        }
        void printFormatsToAdd()
        {
            for (int i = 0; i < _nodes.Count; i++)
            {
     
                string format = _nodes[i].Text;
                // GetFormatFromString always returns a value, so text matching no format is tested
                // as StandardPDFPrint. For example, "TIFF (active)" maps to TIFF and, if TIFF has
                // view types, is listed as "TIFF".
                if (ViewTypeFunctions.GetViewTypes(GetFormatFromString(format), false).Count > 0)
                {
                    format = format.Replace(" (active)", String.Empty);
                    clbFormatsAdd.Items.Add(format);
                }
                    

            }

        }
        ExportFormat GetFormatFromString(string Format)
        {
            // The first substring match wins, so the order of checks matters. StandardPDFPrint is
            // tried before Standard and PDF, and "DWF print" is tried before DWF. Text matching
            // none of them falls back to this default.
            ExportFormat selectedFormat = ExportFormat.StandardPDFPrint;
            if (Format.Contains(ExportFormat.StandardPDFPrint.ToString()))
                selectedFormat = ExportFormat.StandardPDFPrint;
            else if (Format.Contains(ExportFormat.TIFF.ToString()))
                selectedFormat = ExportFormat.TIFF;
            else if (Format.Contains(ExportFormat.IFC.ToString()))
                selectedFormat = ExportFormat.IFC;
            else if (Format.Contains("DWF print"))
                selectedFormat = ExportFormat.DWFPrint;
            else if (Format.Contains(ExportFormat.HPGL.ToString()))
                selectedFormat = ExportFormat.HPGL;
            else if (Format.Contains(ExportFormat.DWG.ToString()))
                selectedFormat = ExportFormat.DWG;
            else if (Format.Contains(ExportFormat.DWF.ToString()))
                selectedFormat = ExportFormat.DWF;
            else if (Format.Contains(ExportFormat.BMP.ToString()))
                selectedFormat = ExportFormat.BMP;
            else if (Format.Contains(ExportFormat.Standard.ToString()))
                selectedFormat = ExportFormat.Standard;
            else if (Format.Contains(ExportFormat.PDF.ToString()))
                selectedFormat = ExportFormat.PDF;

            return selectedFormat;
        }
        /// <summary>Gets the export formats.</summary>
        public List<ExportFormat> GetExportFormatsAdd()
        {
            List<ExportFormat> selectedFormats = new List<ExportFormat>();
            ExportFormat? format = null;

            // Items for which ExportFormatUtils yields no value are skipped, so the result can be
            // shorter than the number of checked items.
            foreach (var item in clbFormatsAdd.CheckedItems)
            {
                format = ExportFormatUtils.GetExportFormat((String)item);
                if (format.HasValue)
                    selectedFormats.Add(format.Value);

            }

            return selectedFormats;
        }

        /// <summary>Gets the tree nodes of the checked formats.</summary>
        public List<UltraTreeNode> GetExportFormatsDelete()
        {
            List<UltraTreeNode> selectedFormats = new List<UltraTreeNode>();

            foreach (var item in clbFormatsAdd.CheckedItems)
            {
                // The list text is compared for exact equality with node text. Each node with
                // equal text is added, so duplicate node texts give several nodes. For example, a
                // node "PDF (active)" is listed as "PDF" but is not matched, because "PDF" differs
                // from "PDF (active)".
                string format = ((string)item).Replace(" (active)", String.Empty);
                for (int i = 0; i < _nodes.Count; i++)
                {
                    UltraTreeNode node = _nodes[i];
                    string text = node.Text;
                    
                    if (format == text)
                    {
                        selectedFormats.Add(node);
                    }


                }
            }
            return selectedFormats;
        }

        #region TreeView eventHandlers
        private void btAccept_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets ShowDialog return OK to the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void CancelButtonControl_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void frmAddToMultipleFormats_Shown(object sender, EventArgs e)
        {
            // An empty add list leaves nothing to accept, so only Cancel remains usable.
            if((clbFormatsAdd.Items.Count == 0))
            {
                btAccept.Enabled = false;
            }
        }

        internal void btnExportbyCheckBoxChecked(object sender, EventArgs e)
        {
            try
            {
                // Checks each item by index. Any exception goes to the shared handler with this
                // form as owner, instead of propagating out of the click.
                for (int i = 0; i < clbFormatsAdd.Items.Count; i++)
                {
                    clbFormatsAdd.SetItemChecked(i, true);
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error checking all formats.", this);
            }

        }

        internal void btnExportbyCheckBoxUnChecked(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < clbFormatsAdd.Items.Count; i++)
                {
                    clbFormatsAdd.SetItemChecked(i, false);
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, "Error unchecking all formats.", this);
            }


        }
        internal void btCheckAllDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the add-list buttons, these handlers swallow exceptions without reporting
                // them.
                for (int i = 0; i < clbFormatsDelete.Items.Count; i++)
                {
                    clbFormatsDelete.SetItemChecked(i, true);
                }
            }
            catch
            {
            }
        }

        internal void btUncheckAllDelete_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < clbFormatsDelete.Items.Count; i++)
                {
                    clbFormatsDelete.SetItemChecked(i, false);
                }
            }
            catch
            {
            }

        }

        #endregion

        #region  Windows Form Designer generated code 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip along with the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddToMultipleFormats));
            this.lbFormatsAvailable = new System.Windows.Forms.Label();
            this.clbFormatsAdd = new System.Windows.Forms.CheckedListBox();
            this.btAccept = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbFormatsToDelete = new System.Windows.Forms.Label();
            this.btUnCheckAllAdd = new System.Windows.Forms.Button();
            this.btCheckAllAdd = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btUncheckAllDelete = new System.Windows.Forms.Button();
            this.btCheckAllDelete = new System.Windows.Forms.Button();
            this.clbFormatsDelete = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // lbFormatsAvailable
            // 
            this.lbFormatsAvailable.AutoSize = true;
            this.lbFormatsAvailable.Location = new System.Drawing.Point(12, 9);
            this.lbFormatsAvailable.Name = "lbFormatsAvailable";
            this.lbFormatsAvailable.Size = new System.Drawing.Size(121, 13);
            this.lbFormatsAvailable.TabIndex = 0;
            this.lbFormatsAvailable.Text = "Formats available to add:";
            // 
            // clbFormatsAdd
            // 
            this.clbFormatsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbFormatsAdd.CheckOnClick = true;
            this.clbFormatsAdd.FormattingEnabled = true;
            this.clbFormatsAdd.IntegralHeight = false;
            this.clbFormatsAdd.Location = new System.Drawing.Point(15, 252);
            this.clbFormatsAdd.Name = "clbFormatsAdd";
            this.clbFormatsAdd.Size = new System.Drawing.Size(347, 150);
            this.clbFormatsAdd.TabIndex = 5;
            // 
            // btAccept
            // 
            this.btAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAccept.Location = new System.Drawing.Point(206, 408);
            this.btAccept.Name = "btAccept";
            this.btAccept.Size = new System.Drawing.Size(75, 23);
            this.btAccept.TabIndex = 8;
            this.btAccept.Text = "Accept";
            this.btAccept.UseVisualStyleBackColor = true;
            this.btAccept.Click += new System.EventHandler(this.btAccept_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(287, 408);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.CancelButtonControl_Click);
            // 
            // lbFormatsToDelete
            // 
            this.lbFormatsToDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbFormatsToDelete.AutoSize = true;
            this.lbFormatsToDelete.Location = new System.Drawing.Point(12, 236);
            this.lbFormatsToDelete.Name = "lbFormatsToDelete";
            this.lbFormatsToDelete.Size = new System.Drawing.Size(126, 13);
            this.lbFormatsToDelete.TabIndex = 4;
            this.lbFormatsToDelete.Text = "Formats available to delete:";
            // 
            // btUnCheckAllAdd
            // 
            this.btUnCheckAllAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUnCheckAllAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnUnCheckAllDelete.Image")));
            this.btUnCheckAllAdd.Location = new System.Drawing.Point(46, 406);
            this.btUnCheckAllAdd.Name = "btnUnCheckAllDelete";
            this.btUnCheckAllAdd.Size = new System.Drawing.Size(26, 26);
            this.btUnCheckAllAdd.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btUnCheckAllAdd, "Uncheck All");
            this.btUnCheckAllAdd.UseVisualStyleBackColor = true;
            this.btUnCheckAllAdd.Click += new System.EventHandler(this.btnExportbyCheckBoxUnChecked);
            // 
            // btCheckAllAdd
            // 
            this.btCheckAllAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCheckAllAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnUncheckAllAdd.Image")));
            this.btCheckAllAdd.Location = new System.Drawing.Point(14, 406);
            this.btCheckAllAdd.Name = "btnUncheckAllAdd";
            this.btCheckAllAdd.Size = new System.Drawing.Size(26, 26);
            this.btCheckAllAdd.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btCheckAllAdd, "Check All");
            this.btCheckAllAdd.UseVisualStyleBackColor = true;
            this.btCheckAllAdd.Click += new System.EventHandler(this.btnExportbyCheckBoxChecked);
            // 
            // btUncheckAllDelete
            // 
            this.btUncheckAllDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUncheckAllDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckAllAdd.Image")));
            this.btUncheckAllDelete.Location = new System.Drawing.Point(45, 196);
            this.btUncheckAllDelete.Name = "btnCheckAllAdd";
            this.btUncheckAllDelete.Size = new System.Drawing.Size(26, 26);
            this.btUncheckAllDelete.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btUncheckAllDelete, "Uncheck All");
            this.btUncheckAllDelete.UseVisualStyleBackColor = true;
            this.btUncheckAllDelete.Click += new System.EventHandler(this.btUncheckAllDelete_Click);
            // 
            // btCheckAllDelete
            // 
            this.btCheckAllDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCheckAllDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckAllDelete.Image")));
            this.btCheckAllDelete.Location = new System.Drawing.Point(13, 196);
            this.btCheckAllDelete.Name = "btnCheckAllDelete";
            this.btCheckAllDelete.Size = new System.Drawing.Size(26, 26);
            this.btCheckAllDelete.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btCheckAllDelete, "Check All");
            this.btCheckAllDelete.UseVisualStyleBackColor = true;
            this.btCheckAllDelete.Click += new System.EventHandler(this.btCheckAllDelete_Click);
            // 
            // clbFormatsDelete
            // 
            this.clbFormatsDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbFormatsDelete.CheckOnClick = true;
            this.clbFormatsDelete.FormattingEnabled = true;
            this.clbFormatsDelete.IntegralHeight = false;
            this.clbFormatsDelete.Location = new System.Drawing.Point(14, 25);
            this.clbFormatsDelete.Name = "clbFormatsDelete";
            this.clbFormatsDelete.Size = new System.Drawing.Size(347, 165);
            this.clbFormatsDelete.TabIndex = 1;
            // 
            // frmAddToMultipleFormats
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 443);
            this.Controls.Add(this.btUncheckAllDelete);
            this.Controls.Add(this.btCheckAllDelete);
            this.Controls.Add(this.clbFormatsDelete);
            this.Controls.Add(this.btUnCheckAllAdd);
            this.Controls.Add(this.btCheckAllAdd);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btAccept);
            this.Controls.Add(this.clbFormatsAdd);
            this.Controls.Add(this.lbFormatsToDelete);
            this.Controls.Add(this.lbFormatsAvailable);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(395, 482);
            this.Name = "frmAddToMultipleFormats";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printing and Exporting";
            this.Shown += new System.EventHandler(this.frmAddToMultipleFormats_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
