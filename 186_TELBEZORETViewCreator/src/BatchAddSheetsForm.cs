/*
 * A modal Windows Forms dialog that collects new sheet names and one title block type for a Revit
 * document. The constructor fills the drop-down from TitleBlockFunctions.GetAllTitleBlocks.
 * Clicking Add Sheet(s) validates the input, stores the chosen FamilySymbol and the non-blank
 * lines in read-only properties, and closes the dialog with OK.
 */
namespace TELBEZO.RET.ViewCreator
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    internal class BatchAddSheetsForm : Form
    {
        private List<string> _sheetNames;
        private FamilySymbol _selectedFamilySymbol;
        private IContainer components = null;
        private Label label1;
        private Label label2;
        private TextBox tbSheetNames;
        private Button btnCancel;
        private Button btnAddSheets;
        private Label label3;
        private ComboBox cbSheetTypes;

        internal List<string> SheetNames
        {
            get { return _sheetNames; }
            private set { _sheetNames = value; }
        }

        internal FamilySymbol SelectedFamilySymbol
        {
            get { return _selectedFamilySymbol; }
            private set { _selectedFamilySymbol = value; }
        }

        internal BatchAddSheetsForm(Document doc)
        {
            // The controls are built before the null check, so cbSheetTypes already exists when it
            // is populated below.
            InitializeComponent();
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            SelectedFamilySymbol = null;
            SheetNames = new List<string>();
            PopulateSheetTypesComboBox(doc, cbSheetTypes);
        }

        private void PopulateSheetTypesComboBox(Document doc, ComboBox cb)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }
            if (cb == null)
            {
                throw new ArgumentNullException("cb");
            }

            cb.Items.Clear();
            cb.ValueMember = "KEY";
            cb.DisplayMember = "VALUE";

            // Each item is a DictionaryEntry with the FamilySymbol as Key and its name as Value,
            // so addSheets_Click can recover the symbol from SelectedItem.
            foreach (FamilySymbol type in TitleBlockFunctions.GetAllTitleBlocks(doc))
            {
                var entry = new System.Collections.DictionaryEntry(type, type.Name);
                cb.Items.Add(entry);
            }

            // If there are no title blocks, nothing is selected and addSheets_Click refuses to
            // continue.
            if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
        }

        private void addSheets_Click(object sender, EventArgs e)
        {
            try
            {
                var input = tbSheetNames.Text;
                if (string.IsNullOrWhiteSpace(input))
                {
                    TaskDialog.Show("Sheet Name", "Enter at least 1 Sheet Name.");
                    return;
                }

                if (cbSheetTypes.SelectedItem == null)
                {
                    TaskDialog.Show("Sheet Type", "Select a Sheet Type.");
                    return;
                }

                // If the item is not a DictionaryEntry with a FamilySymbol key,
                // SelectedFamilySymbol stays null but the dialog still returns OK.
                if (cbSheetTypes.SelectedItem is System.Collections.DictionaryEntry)
                {
                    System.Collections.DictionaryEntry selectedItem = (System.Collections.DictionaryEntry)cbSheetTypes.SelectedItem;
                    if (selectedItem.Key is FamilySymbol)
                    {
                        SelectedFamilySymbol = selectedItem.Key as FamilySymbol;
                    }
                }

                // Splits on Environment.NewLine and drops blank entries, so "A", "", "  ", "B" on
                // separate lines gives ["A","B"]; kept names are not trimmed.
                var sheetNames = input.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
                SheetNames = sheetNames;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On an error the dialog stays open and its result is left unset.
                Common.HandleCommonExceptions(ex, "addSheets_Click", this);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Escape also runs this handler, because btnCancel is the form's CancelButton.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "cancelButton_Click", this);
            }
        }

        /// <summary>
        /// Disposes the designer container if one was created, then the base form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Anchors let the name box grow with the form while the drop-down and buttons stay at the
        /// bottom.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BatchAddSheetsForm));
            label1 = new Label();
            label2 = new Label();
            tbSheetNames = new TextBox();
            btnCancel = new Button();
            btnAddSheets = new Button();
            label3 = new Label();
            cbSheetTypes = new ComboBox();
            SuspendLayout();

            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 13);
            label1.TabIndex = 0;
            label1.Text = "Sheet Name:";

            label2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            label2.Location = new System.Drawing.Point(12, 41);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 179);
            label2.TabIndex = 1;
            label2.Text = "Enter new sheet names (one sheet name per line). Revit will automatically assign Sheet Numbers.";

            tbSheetNames.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            tbSheetNames.Location = new System.Drawing.Point(102, 12);
            tbSheetNames.Multiline = true;
            tbSheetNames.Name = "txtNames";
            tbSheetNames.Size = new System.Drawing.Size(170, 228);
            tbSheetNames.TabIndex = 2;

            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(197, 273);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(cancelButton_Click);

            btnAddSheets.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnAddSheets.Location = new System.Drawing.Point(116, 273);
            btnAddSheets.Name = "btnAddSheets";
            btnAddSheets.Size = new System.Drawing.Size(75, 23);
            btnAddSheets.TabIndex = 5;
            btnAddSheets.Text = "Add Sheet(s)";
            btnAddSheets.UseVisualStyleBackColor = true;
            btnAddSheets.Click += new EventHandler(addSheets_Click);

            label3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 249);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(60, 13);
            label3.TabIndex = 3;
            label3.Text = "Sheet Type:";

            cbSheetTypes.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            cbSheetTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSheetTypes.FormattingEnabled = true;
            cbSheetTypes.Location = new System.Drawing.Point(102, 246);
            cbSheetTypes.Name = "cbSheetTypes";
            cbSheetTypes.Size = new System.Drawing.Size(170, 21);
            cbSheetTypes.TabIndex = 4;

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(284, 308);
            Controls.Add(cbSheetTypes);
            Controls.Add(label3);
            Controls.Add(btnAddSheets);
            Controls.Add(btnCancel);
            Controls.Add(tbSheetNames);
            Controls.Add(label2);
            Controls.Add(label1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BatchAdd";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Batch Add Sheets";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
