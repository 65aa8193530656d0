/*
 * A dialog that lets the user combine a proposed unit symbol with one chosen from a list. The
 * caller calls SetupForm with the label text, the proposal and the symbol rows, shows the form,
 * then reads SelectedSymbol. Picking an entry rebuilds the result from the proposal and enables
 * OK, and Cancel puts the proposal back. Control positions are recomputed on construction, after
 * setup and on every resize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TELBEZO.Revit.DashboardData;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class frmSelectUnitSymbol : Form
    {
        /// <summary>
        /// The result string, which starts as the proposal and is rebuilt on each pick.
        /// </summary>
        internal string SelectedUnitSymbol;
        /// <summary>
        /// The proposal is kept apart so that each new pick starts from it and not from an earlier
        /// result.
        /// </summary>
        internal string originalSymbol;
        /// <summary>
        /// The rows are in the same order as the combo box items, so a selected index can be used
        /// directly in this list.
        /// </summary>
        internal List<DashboardDS.SymbolTypeIdRow> SymbolList;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        internal ComboBox cboboxSymbol;
        internal Label lblSelectUnitSymbol;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmSelectUnitSymbol()
        {
            SelectedUnitSymbol = string.Empty;
            originalSymbol = string.Empty;
            // DoAutoResize must come after InitializeComponent because it positions the controls
            // created there.
            InitializeComponent();
            DoAutoResize();
        }

        internal string SelectedSymbol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return SelectedUnitSymbol;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetupForm(string labelText, string symbolProposzal, List<DashboardDS.SymbolTypeIdRow> symbolList)
        {
            // Until the user picks an entry, SelectedSymbol returns the proposal unchanged.
            SelectedUnitSymbol = symbolProposzal;
            originalSymbol = symbolProposzal;
            lblSelectUnitSymbol.Text = labelText;
            SymbolList = symbolList;
            // Clearing first keeps a second SetupForm call from appending duplicate items.
            cboboxSymbol.Items.Clear();
            foreach (DashboardDS.SymbolTypeIdRow symbolRow in symbolList)
            {
                cboboxSymbol.Items.Add(symbolRow.Symbol);
            }

            DoAutoResize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cboboxSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            DashboardDS.SymbolTypeIdRow selectedSymbol = SymbolList[cboboxSymbol.SelectedIndex];
            // For example, with the proposal "ft": a prefixed row "sq" gives "sqft", and a
            // non-prefixed row "sq" gives "ft - sq".
            if (selectedSymbol.IsPrefixed)
            {
                SelectedUnitSymbol = selectedSymbol.Symbol + originalSymbol;
            }
            else
            {
                SelectedUnitSymbol = originalSymbol + " - " + selectedSymbol.Symbol;
            }

            // OK starts disabled, so the dialog can only be accepted after a pick.
            btnOK.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Any pick made before cancelling is discarded.
            SelectedUnitSymbol = originalSymbol;
            this.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoAutoResize()
        {
            try
            {
                int margin = 6;
                lblSelectUnitSymbol.Location = new Point(margin, margin);
                // make label 'message' fill to the right side:
                lblSelectUnitSymbol.Width = this.ClientSize.Width - lblSelectUnitSymbol.Left - margin;

                // lower right corner, width x height of cancel button
                btnCancel.Location = new Point(this.ClientSize.Width - this.btnCancel.Width - margin, this.ClientSize.Height - this.btnCancel.Height - margin);

                // left of cancel, same height of cancel button
                btnOK.Location = new Point(this.btnCancel.Left - this.btnOK.Width - margin, this.btnCancel.Top);

                // left top
                label1.Left = margin;

                // right of your label, centered between message and buttons

                cboboxSymbol.Location = new Point(label1.Right + margin, lblSelectUnitSymbol.Bottom + (this.btnCancel.Top - lblSelectUnitSymbol.Bottom) / 2 - cboboxSymbol.Height / 2);
                // The caption is then centred vertically on the combo box.
                label1.Top = cboboxSymbol.Top + cboboxSymbol.Height / 2 - label1.Height / 2;
            }
            catch
            {
                // best effort
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSelectUnitSymbol_Resize(object sender, EventArgs e)
        {
            DoAutoResize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. OK starts disabled, the control box is hidden so the buttons are
        /// the only way to close the form, and Resize is wired to DoAutoResize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            lblSelectUnitSymbol = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            label1 = new Label();
            cboboxSymbol = new ComboBox();
            SuspendLayout();

            lblSelectUnitSymbol.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            lblSelectUnitSymbol.Location = new Point(12, 13);
            lblSelectUnitSymbol.Name = "lblSelectUnitSymbol";
            lblSelectUnitSymbol.Size = new Size(434, 87);
            lblSelectUnitSymbol.TabIndex = 0;
            lblSelectUnitSymbol.Text = string.Empty;

            btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnOK.Enabled = false;
            btnOK.Location = new Point(290, 201);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;

            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.Location = new Point(371, 201);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click; ;

            label1.AutoSize = true;
            label1.Location = new Point(12, 138);
            label1.Name = "label1";
            label1.Size = new Size(161, 13);
            label1.TabIndex = 1;
            label1.Text = "Select Unit Symbol to be used:";

            cboboxSymbol.FormattingEnabled = true;
            cboboxSymbol.Location = new Point(183, 135);
            cboboxSymbol.Name = "cboboxSymbol";
            cboboxSymbol.Size = new Size(141, 21);
            cboboxSymbol.TabIndex = 2;
            cboboxSymbol.SelectedIndexChanged += cboboxSymbol_SelectedIndexChanged;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(458, 236);
            ControlBox = false;
            Controls.Add(cboboxSymbol);
            Controls.Add(label1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblSelectUnitSymbol);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "frmSelectUnitSymbol";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Select Units Symbol";
            Resize += frmSelectUnitSymbol_Resize;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
