/*
 * A modal dialog for picking one AutoCAD record (a multileader style, dimension style, text style
 * or layer) from a filterable list. Each constructor builds the controls, sets the caption texts,
 * loads the records as plain objects shown by their Name property, wires the selection and
 * double-click handlers, and then preselects the record whose name matches the given string. The
 * OK button starts disabled and is enabled only while exactly one item is selected. OK, Enter or a
 * double-click on an item closes the form with DialogResult.OK. The caller then reads the Selected
 * property that matches the list type it passed; the `as` casts make the other properties return
 * null.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;

namespace TELBEZO.CIM.LayerTrace
{
    public class frmSelectLayer : Form
    {
        private IContainer components = null;
        private Label label1;
        private Button cancelButton;
        private Button okButton;
        /// <summary>
        /// The list control. Its inner ListBox and TitleLabel are set directly by the constructors,
        /// and the selection is read back through SelectedSingleItem.
        /// </summary>
        private UserControls.FilteredListBox filteredListBox1;

        #region Properites

        /// <summary>
        /// Gets the style that corresponds to the selected style name.
        /// </summary>
        internal MLeaderStyle SelectedMultiLeaderStyle { get { return this.filteredListBox1.SelectedSingleItem as MLeaderStyle; } }

        /// <summary>
        /// Gets the style that corresponds to the selected style name.
        /// </summary>
        internal DimStyleTableRecord SelectedDimStyle { get { return this.filteredListBox1.SelectedSingleItem as DimStyleTableRecord; } }

        /// <summary>
        /// Gets the selected text style.
        /// </summary>
        internal TextStyleTableRecord SelectedTextStyle { get { return this.filteredListBox1.SelectedSingleItem as TextStyleTableRecord; } }

        /// <summary>
        /// Gets the selected layer.
        /// </summary>
        internal LayerTableRecord SelectedLayer { get { return this.filteredListBox1.SelectedSingleItem as LayerTableRecord; } }

        #endregion

        /// <summary>
        /// Instantiates this form.
        /// </summary>
        /// <param name="mLStyles">The list of multiLeader styles, from which to choose.</param>
        /// <param name="preselectedMLStyle">A style name to pre-select in the list.</param>
        public frmSelectLayer(List<MLeaderStyle> mLStyles, string preselectedMLStyle)
        {
            // Must run first: the control fields are null until InitializeComponent creates them.
            InitializeComponent();

            // Replaces the "Select Layer" default text set in InitializeComponent.
            this.label1.Text = "Select multiLeader style";
            // Makes each row show the record's Name property rather than its ToString() text.
            this.filteredListBox1.ListBox.DisplayMember = "Name";
            // SetItems takes a List<object>, and a List<T> cannot be passed where a List<object>
            // is expected, so the records are cast and copied into a new list.
            this.filteredListBox1.SetItems(mLStyles.Cast<object>().ToList());
            this.filteredListBox1.TitleLabel.Text = "Select the multiLeader style that will be\r\nused when placing and editing annotations:";
            // The handlers are attached before the preselection on the last line, so setting
            // SelectedItem raises SelectedIndexChanged and enables OK.
            this.filteredListBox1.ListBox.SelectedIndexChanged += WhenSelectedIndexChanged;
            this.filteredListBox1.ListBox.MouseDoubleClick += doubleClick;
            // The name match is an exact, case-sensitive ordinal comparison, so "standard" does
            // not find "Standard". When nothing matches, FirstOrDefault returns null, no row is
            // selected and OK stays disabled.
            this.filteredListBox1.ListBox.SelectedItem = mLStyles.FirstOrDefault(ltr => string.Equals(ltr.Name, preselectedMLStyle));
        }

        /// <summary>
        /// Instantiates this form.
        /// </summary>
        /// <param name="dimStyles">The list of Dimension styles, from which to choose.</param>
        /// <param name="preselectedtextStyle">A style name to pre-select in the list.</param>
        public frmSelectLayer(List<DimStyleTableRecord> dimStyles, string preselectedtextStyle)
        {
            InitializeComponent();

            this.label1.Text = "Select Dimension style";
            this.filteredListBox1.ListBox.DisplayMember = "Name";
            this.filteredListBox1.SetItems(dimStyles.Cast<object>().ToList());
            this.filteredListBox1.TitleLabel.Text = "Select the Dimension style that will be\r\nused when placing and editing annotations:";
            this.filteredListBox1.ListBox.SelectedIndexChanged += WhenSelectedIndexChanged;
            this.filteredListBox1.ListBox.MouseDoubleClick += doubleClick;
            // Same preselection rule as the multileader constructor, applied to dimension style
            // names.
            this.filteredListBox1.ListBox.SelectedItem = dimStyles.FirstOrDefault(ltr => string.Equals(ltr.Name, preselectedtextStyle));
        }

        /// <summary>
        /// Instantiates this form.
        /// </summary>
        /// <param name="textStyles">The list of Text styles, from which to choose.</param>
        /// <param name="preselectedtextStyle">A style name to pre-select in the list.</param>
        public frmSelectLayer(List<TextStyleTableRecord> textStyles, string preselectedtextStyle)
        {
            InitializeComponent();

            this.label1.Text = "Select Text style";
            this.filteredListBox1.ListBox.DisplayMember = "Name";
            this.filteredListBox1.SetItems(textStyles.Cast<object>().ToList());
            this.filteredListBox1.TitleLabel.Text = "Select the Text style that will be\r\nused when placing and editing labels:";
            this.filteredListBox1.ListBox.SelectedIndexChanged += WhenSelectedIndexChanged;
            this.filteredListBox1.ListBox.MouseDoubleClick += doubleClick;
            // Same rule for text style names. A null preselected name matches only a record whose
            // Name is null.
            this.filteredListBox1.ListBox.SelectedItem = textStyles.FirstOrDefault(ltr => string.Equals(ltr.Name, preselectedtextStyle));
        }

        /// <summary>
        /// Instantiates this form.
        /// </summary>
        /// <param name="textStyles">The list of layers, from which to choose.</param>
        /// <param name="preselectedtextStyle">A layer name to pre-select in the list.</param>
        public frmSelectLayer(List<LayerTableRecord> textStyles, string preselectedtextStyle)
        {
            InitializeComponent();

            this.label1.Text = "Select Layer";
            this.filteredListBox1.ListBox.DisplayMember = "Name";
            this.filteredListBox1.SetItems(textStyles.Cast<object>().ToList());
            this.filteredListBox1.TitleLabel.Text = "Select the Layer that will be\r\nused when placing and editing annotations:";
            this.filteredListBox1.ListBox.SelectedIndexChanged += WhenSelectedIndexChanged;
            this.filteredListBox1.ListBox.MouseDoubleClick += doubleClick;
            // Same rule for layer names.
            this.filteredListBox1.ListBox.SelectedItem = textStyles.FirstOrDefault(ltr => string.Equals(ltr.Name, preselectedtextStyle));
        }

        /// <summary>
        /// Close upon double-click.
        /// </summary>
        private void doubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // IndexFromPoint returns -1 when the double-click lands on empty space below the
                // last row, so only a double-click on an actual item accepts the current
                // selection.
                if ((this.filteredListBox1.ListBox.SelectedItems.Count == 1) &&
                    (this.filteredListBox1.ListBox.IndexFromPoint(e.Location) != -1))
                {
                    // Setting DialogResult is what ShowDialog returns to the caller.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Enable the OK button when we have a valid selection.
        /// </summary>
        private void WhenSelectedIndexChanged(object sender, EventArgs e)
        {
            // The count of selected items decides the button state: 0 or 2+ selected disables OK,
            // and exactly 1 enables it.
            try { this.okButton.Enabled = this.filteredListBox1.ListBox.SelectedItems.Count == 1; }
            catch { }
        }

        /// <summary>
        /// Dispose managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When Dispose runs from a finalizer, disposing is false, so managed components are
            // left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls that were added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of this form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectLayer));
            this.label1 = new Label();
            this.cancelButton = new Button();
            this.okButton = new Button();
            this.filteredListBox1 = new UserControls.FilteredListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(105, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Layer";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(174, 420);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(97, 38);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new Point(71, 420);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(97, 38);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // filteredListBox1
            // 
            this.filteredListBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.filteredListBox1.Location = new Point(12, 49);
            this.filteredListBox1.MinimumSize = new Size(100, 150);
            this.filteredListBox1.Name = "filteredListBox1";
            this.filteredListBox1.Size = new Size(260, 361);
            this.filteredListBox1.TabIndex = 3;
            // 
            // frmSelectLayer
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 470);
            this.Controls.Add(this.filteredListBox1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.label1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 400);
            this.Name = "frmSelectLayer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Template Tracker";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
