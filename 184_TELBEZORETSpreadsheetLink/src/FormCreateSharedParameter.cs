/*
 * Lets the user pick an existing entry from the Revit shared parameters file and choose whether it
 * becomes an instance or type parameter and which built-in group it goes under. The constructor
 * checks the file, loads it into a SharedParametersFileDS, and fills the group and destination
 * combo boxes. Choosing a group refills the parameter list, and choosing a parameter shows its
 * data type. Pressing OK runs ValidateRequiredFields, which on success stores the name, instance
 * flag and destination group in properties and closes the form. After the form closes, the caller
 * reads Valid to decide whether those properties hold a real choice.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// This form allows the user to create new shared project parameters.
    /// </summary>
    internal partial class FormCreateSharedParameter : System.Windows.Forms.Form
    {
        /// <summary>
        /// Dataset parsed from the shared parameters file once, in the constructor; the group rows
        /// and parameter rows placed in the combo boxes are read from it.
        /// </summary>
        readonly SharedParametersFileDS SharedParameterData;
        /// <summary>
        /// Backs Valid. It stays false until all four checks in ValidateRequiredFields pass, so a
        /// cancelled or abandoned form reports false.
        /// </summary>
        bool _allFieldsValid = false;
        
        string _parameterName;
        bool _parameterInstance = false;
        /// <summary>
        /// Holds the enum's default value until validation succeeds, so it only means something
        /// when Valid is true.
        /// </summary>
        BuiltInParameterGroup _builtInParameterGroup;

        /// <summary>
        /// Returns true if the all fields on the form are filled out to allow
        /// the sharing parameter creation process to continue.
        /// </summary>
        internal bool Valid
        {
            get { return _allFieldsValid; }
            private set { _allFieldsValid = value; }
        }

        /// <summary>Revit's name for the created parameter.</summary>
        internal string ParameterName
        {
            get { return _parameterName; }
            private set { _parameterName = value; }
        }

        /// <summary>True if the created parameter is an instance parameter, false otherwise.</summary>
        internal bool ParameterInstance
        {
            get { return _parameterInstance; }
            private set { _parameterInstance = value; }
        }

        /// <summary>Revit's destination group for the created parameter.</summary>
        internal BuiltInParameterGroup ParameterDestinationGroup
        {
            get { return _builtInParameterGroup; }
            private set { _builtInParameterGroup = value; }
        }
        /// <summary>
        /// This form allows the user to create new shared project parameters.
        /// </summary>
        /// <param name="fromPPForm">Sets whether to force a type parameter if calling the function from the Project Parameters page.</param>
        internal FormCreateSharedParameter(bool fromPPForm)
        {
            // Must run first, because the validity check below may call Close and the fill methods
            // need the designer-created controls.
            InitializeComponent();

            // Validate that the shared parameters file exists
            if (!SharedParameterFunctions.SharedParametersFileIsValid())
            {
                TaskDialog.Show(Settings.Default.SPLinkSharedParameterAbortTitle,
                                Settings.Default.SPLinkSharedParameterAbortMessage,
                                TaskDialogCommonButtons.Ok);
                // Close() disposes the form that was never shown; the exception then stops the
                // constructor so the caller never receives the disposed form.
                Close();
                throw new Exception(Settings.Default.ExceptionInvalidSharedParameterFile);
            }

            // Reset explicitly so a form that was built but never validated always reports false.
            this.Valid = false;

            // Load the Shared Parameters.
            SharedParameterData = GetSharedParameterDataSet();

            // The group box must be filled before the user can pick anything, because the
            // parameter list is only populated from a selected group.
            FillGroupComboBox();
            FillCategoryComboBox();

            // When called from the Project Parameters page, the choice is forced to a type
            // parameter. Disabling the instance button keeps the user from switching back, so
            // ValidateRequiredFields always records ParameterInstance as false.
            if (fromPPForm)
            {
                NewInstanceParameterRadioButton.Enabled = false;
                NewTypeParameterRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Reads in the Shared Parameters from the text file.
        /// Note that this database can be readonly as nothing
        /// requires an edit to the database.
        /// </summary>
        /// <returns>Shared parameters database</returns>
        /// <exception cref="Exception">
        /// Thrown when the shared parameters file path is not valid.
        /// </exception>
        SharedParametersFileDS GetSharedParameterDataSet()
        {
            // Parse the Source Text File.
            string errorMsg = string.Empty;
            var sharedParameterData = new SharedParametersFileDS();

            var sharedParameterFunctions = new SharedParametersFileFunctions(Common.isRetailerEncoding);

            var filename = SharedParameterFunctions.GetSharedParametersFileName();
            // A blank or whitespace file name is treated as an invalid file, and the exception
            // propagates out of the constructor.
            if (!string.IsNullOrWhiteSpace(filename))
            {
                // Fill parses the file into the dataset object passed in, so the instance created
                // above is the one returned.
                sharedParameterFunctions.Fill(filename, sharedParameterData, ref errorMsg);
            }
            else
            {
                throw new Exception(Settings.Default.ExceptionInvalidSharedParameterFile);
            }

            return sharedParameterData;
        }

        /// <summary>
        /// Fills out the group combo box with Shared Parameter groups from the
        /// Shared Parameters database.
        /// </summary>
        void FillGroupComboBox()
        {
            foreach (SharedParametersFileDS.GroupRow groupRow in SharedParameterData.Group)
            {
                // Each item carries its GroupRow as context. The group selection handler casts
                // that context back to get the row's parameters.
                var item = new ComboBoxItem(groupRow.Name, groupRow);
                NewParameterInSelectedGroupCombobox.Items.Add(item);
            }

            // Sorting orders the items by their display text; the designer also enables sorting on
            // this box.
            NewParameterInSelectedGroupCombobox.Sorted = true;
        }

        /// <summary>
        /// Fills out the category combo box with Revit categories.
        /// </summary>
        void FillCategoryComboBox()
        {
            // Each item's context is expected to hold a BuiltInParameterGroup, which
            // ValidateRequiredFields casts back when the user confirms.
            foreach (var comboBoxItem in ComboBoxItemFunctions.GetListOfParameterCategories())
            {
                NewParameterDestinationCombobox.Items.Add(comboBoxItem);
            }

            NewParameterDestinationCombobox.Sorted = true;
        }

        /// <summary>
        /// Fills out the shared parameter combo box with the matching Shared
        /// Parameters row.
        /// </summary>
        /// <param name="groupRow">Shared Parameters group row</param>
        void FillParameterCombobox(SharedParametersFileDS.GroupRow groupRow)
        {
            if (null == groupRow)
            {
                // A null group would mean the selected item carried no row, so this fails loudly
                // instead of leaving a stale parameter list.
                throw new ArgumentNullException(Settings.Default.SharedParameterSelectedGroupIsNull);
            }

            // Clearing removes the previous group's parameters and drops the selection. The type
            // box keeps its old text, but validation still stops at the parameter check until a
            // new parameter is picked.
            NewParameterFromSelectedGroupListBox.Items.Clear();

            foreach (SharedParametersFileDS.ParameterRow parameterRow in groupRow.GetParameterRows())
            {
                var item = new ComboBoxItem(parameterRow.Name, parameterRow);
                NewParameterFromSelectedGroupListBox.Items.Add(item);
            }

            // The designer starts this box disabled, so the user can only choose a parameter after
            // a group has been selected.
            NewParameterFromSelectedGroupListBox.Enabled = true;
        }

        /// <summary>
        /// Checks that all the fields on the form have been filled in to allow
        /// the sharing parameter creation process to continue and become valid.
        /// 
        /// Validates each one sequentially, and returns from the function as
        /// soon as it finds one that is not valid, thus causing the others to
        /// not even be checked yet.
        /// 
        /// </summary>
        void ValidateRequiredFields()
        {
            // The checks run in display order: group, then parameter, then data type, then
            // destination. Each failure shows the same message and leaves Valid false, so the user
            // must find the empty field.
            if (null == NewParameterInSelectedGroupCombobox.SelectedItem ||
                string.IsNullOrWhiteSpace(NewParameterInSelectedGroupCombobox.SelectedItem.ToString()))
            {
                TaskDialog.Show(Settings.Default.SPLinkSharedParameterAbortTitle,
                                Settings.Default.SPLinkValidateNewSharedParameterMessage,
                                TaskDialogCommonButtons.Ok);
                return;
            }

            if (null == NewParameterFromSelectedGroupListBox.SelectedItem ||
                string.IsNullOrWhiteSpace(NewParameterFromSelectedGroupListBox.SelectedItem.ToString()))
            {
                TaskDialog.Show(Settings.Default.SPLinkSharedParameterAbortTitle,
                                Settings.Default.SPLinkValidateNewSharedParameterMessage,
                                TaskDialogCommonButtons.Ok);
                return;
            }

            // The type box is disabled and only written by the parameter selection handler. This
            // check therefore fails when the selected parameter's DataType is blank, even if a
            // parameter is selected.
            if (string.IsNullOrWhiteSpace(NewParameterTypeBox.Text))
            {
                TaskDialog.Show(Settings.Default.SPLinkSharedParameterAbortTitle,
                                Settings.Default.SPLinkValidateNewSharedParameterMessage,
                                TaskDialogCommonButtons.Ok);
                return;
            }

            if (null == NewParameterDestinationCombobox.SelectedItem ||
                string.IsNullOrWhiteSpace(NewParameterDestinationCombobox.SelectedItem.ToString()))
            {
                TaskDialog.Show(Settings.Default.SPLinkSharedParameterAbortTitle,
                                Settings.Default.SPLinkValidateNewSharedParameterMessage,
                                TaskDialogCommonButtons.Ok);
                return;
            }

            // Reached only when all four fields pass, so Valid and the three values below are
            // always set together.
            Valid = true;
            // The name is taken from the selected item's text, not read from the ParameterRow in
            // its context.
            ParameterName =
                NewParameterFromSelectedGroupListBox.SelectedItem.ToString();

            // The two radio buttons share a container, and the designer checks Instance by
            // default, so exactly one of these branches normally applies.
            if (NewInstanceParameterRadioButton.Checked)
            {
                ParameterInstance = true;
            }

            if (NewTypeParameterRadioButton.Checked)
            {
                ParameterInstance = false;
            }

            // The cast assumes the item's context is a boxed BuiltInParameterGroup. An invalid
            // cast throws out of this method and is reported by the OK button handler.
            var builtInParameterGroup = (BuiltInParameterGroup)
                                        ((ComboBoxItem)NewParameterDestinationCombobox.SelectedItem).context;

            ParameterDestinationGroup = builtInParameterGroup;

            // Closing happens only on success; after a failed check the form stays open so the
            // user can fill in the missing field.
            Close();
        }
        #region GUI Events

        /// <summary>
        /// When the group combo box gets a selection change, get the newly
        /// selected group and fill out the parameter combo box to reflect
        /// the new selection.
        /// </summary>
        void NewParameterInSelectedGroupCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Returns quietly when no group is selected, so the parameter list keeps its
                // current contents.
                if (null == NewParameterInSelectedGroupCombobox.SelectedItem ||
                    string.IsNullOrWhiteSpace(NewParameterInSelectedGroupCombobox.SelectedItem.ToString()))
                {
                    return;
                }

                // The context is the GroupRow stored by FillGroupComboBox.
                SharedParametersFileDS.GroupRow groupRow
                    = (SharedParametersFileDS.GroupRow)
                      ((ComboBoxItem)NewParameterInSelectedGroupCombobox.SelectedItem).context;
                FillParameterCombobox(groupRow);
            }
            catch (Exception exc)
            {
                Common.ReportAndSaveError(exc, Settings.Default.NewSPGroupSelectionFailing, this);
            }
        }

        /// <summary>
        /// When the parameters combo box gets a selection change, get the 
        /// selected parameter and find the data type associated with the 
        /// parameter.
        /// </summary>
        void NewParameterFromSelectedGroupListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Also returns early if clearing the list raises this event with no selection,
                // leaving the type box untouched.
                if (null == NewParameterFromSelectedGroupListBox.SelectedItem ||
                    string.IsNullOrWhiteSpace(NewParameterFromSelectedGroupListBox.SelectedItem.ToString()))
                {
                    return;
                }

                SharedParametersFileDS.ParameterRow parameterRow
                    = (SharedParametersFileDS.ParameterRow)
                      ((ComboBoxItem)NewParameterFromSelectedGroupListBox.SelectedItem).context;
                // The data type is copied from the parameter row so ValidateRequiredFields can
                // check that it is present.
                NewParameterTypeBox.Text = parameterRow.DataType;
            }
            catch (Exception exc)
            {
                Common.ReportAndSaveError(exc, Settings.Default.NewSPParameterSelectionFailing, this);
            }
        }

        /// <summary>
        /// Validate the required fields before allowing the process to move to a valid sharing state.
        /// </summary>
        void CreateNewSharedParameterButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures inside validation, such as a bad cast of the destination item, are
                // caught here and reported with this form as the owner, rather than escaping the
                // click event.
                ValidateRequiredFields();
            }
            catch (Exception exc)
            {
                Common.ReportAndSaveError(exc, Settings.Default.NewSPButtonPressFailing, this);
            }
        }

        /// <summary>
        /// Close the form
        /// </summary>
        void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Valid remains false on this path, so the caller ignores the name, instance and
                // group properties. The designer also gives this button a Cancel dialog result and
                // makes it the form's CancelButton.
                Close();
            }
            catch (Exception exc)
            {
                Common.ReportAndSaveError(exc, Settings.Default.NewSPCancelButtonPressFailing, this);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        System.Windows.Forms.Button CreateNewSharedParameterButton;
        System.Windows.Forms.Button NewParameterCancelButton;
        System.Windows.Forms.Label NewParameterFromSelectedGroupLabel;
        System.Windows.Forms.Label NewParameterInSelectedGroupLabel;
        System.Windows.Forms.TextBox NewParameterTypeBox;
        System.Windows.Forms.Label NewParameterTypeLabel;
        System.Windows.Forms.ComboBox NewParameterFromSelectedGroupListBox;
        System.Windows.Forms.RadioButton NewTypeParameterRadioButton;
        System.Windows.Forms.RadioButton NewInstanceParameterRadioButton;
        System.Windows.Forms.ComboBox NewParameterDestinationCombobox;
        System.Windows.Forms.Label NewParameterDestinationLabel;
        System.Windows.Forms.ComboBox NewParameterInSelectedGroupCombobox;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the two selection handlers and two button handlers. OK is
        /// the AcceptButton but sets no dialog result, so only Valid tells the caller that the
        /// user's choice passed validation.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateSharedParameter));
            this.NewParameterInSelectedGroupCombobox = new System.Windows.Forms.ComboBox();
            this.NewParameterDestinationCombobox = new System.Windows.Forms.ComboBox();
            this.NewParameterDestinationLabel = new System.Windows.Forms.Label();
            this.NewTypeParameterRadioButton = new System.Windows.Forms.RadioButton();
            this.NewInstanceParameterRadioButton = new System.Windows.Forms.RadioButton();
            this.NewParameterTypeBox = new System.Windows.Forms.TextBox();
            this.NewParameterTypeLabel = new System.Windows.Forms.Label();
            this.NewParameterFromSelectedGroupListBox = new System.Windows.Forms.ComboBox();
            this.NewParameterFromSelectedGroupLabel = new System.Windows.Forms.Label();
            this.NewParameterInSelectedGroupLabel = new System.Windows.Forms.Label();
            this.CreateNewSharedParameterButton = new System.Windows.Forms.Button();
            this.NewParameterCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // NewParameterInSelectedGroupCombobox
            // 
            this.NewParameterInSelectedGroupCombobox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewParameterInSelectedGroupCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewParameterInSelectedGroupCombobox.FormattingEnabled = true;
            this.NewParameterInSelectedGroupCombobox.Location = new System.Drawing.Point(145, 14);
            this.NewParameterInSelectedGroupCombobox.Name = "NewParameterInSelectedGroupCombobox";
            this.NewParameterInSelectedGroupCombobox.Size = new System.Drawing.Size(327, 21);
            this.NewParameterInSelectedGroupCombobox.Sorted = true;
            this.NewParameterInSelectedGroupCombobox.TabIndex = 1;
            this.NewParameterInSelectedGroupCombobox.SelectedIndexChanged += new System.EventHandler(this.NewParameterInSelectedGroupCombobox_SelectedIndexChanged);
            // 
            // NewParameterDestinationCombobox
            // 
            this.NewParameterDestinationCombobox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewParameterDestinationCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewParameterDestinationCombobox.FormattingEnabled = true;
            this.NewParameterDestinationCombobox.Location = new System.Drawing.Point(145, 119);
            this.NewParameterDestinationCombobox.Name = "NewParameterDestinationCombobox";
            this.NewParameterDestinationCombobox.Size = new System.Drawing.Size(327, 21);
            this.NewParameterDestinationCombobox.Sorted = true;
            this.NewParameterDestinationCombobox.TabIndex = 9;
            // 
            // NewParameterDestinationLabel
            // 
            this.NewParameterDestinationLabel.AutoSize = true;
            this.NewParameterDestinationLabel.Location = new System.Drawing.Point(46, 122);
            this.NewParameterDestinationLabel.Name = "NewParameterDestinationLabel";
            this.NewParameterDestinationLabel.Size = new System.Drawing.Size(93, 13);
            this.NewParameterDestinationLabel.TabIndex = 8;
            this.NewParameterDestinationLabel.Text = "Group parameter under:";
            // 
            // NewTypeParameterRadioButton
            // 
            this.NewTypeParameterRadioButton.AutoSize = true;
            this.NewTypeParameterRadioButton.Location = new System.Drawing.Point(217, 70);
            this.NewTypeParameterRadioButton.Name = "NewTypeParameterRadioButton";
            this.NewTypeParameterRadioButton.Size = new System.Drawing.Size(49, 17);
            this.NewTypeParameterRadioButton.TabIndex = 5;
            this.NewTypeParameterRadioButton.Text = "Type";
            this.NewTypeParameterRadioButton.UseVisualStyleBackColor = true;
            // 
            // NewInstanceParameterRadioButton
            // 
            this.NewInstanceParameterRadioButton.AutoSize = true;
            this.NewInstanceParameterRadioButton.Checked = true;
            this.NewInstanceParameterRadioButton.Location = new System.Drawing.Point(145, 70);
            this.NewInstanceParameterRadioButton.Name = "NewInstanceParameterRadioButton";
            this.NewInstanceParameterRadioButton.Size = new System.Drawing.Size(66, 17);
            this.NewInstanceParameterRadioButton.TabIndex = 4;
            this.NewInstanceParameterRadioButton.TabStop = true;
            this.NewInstanceParameterRadioButton.Text = "Instance";
            this.NewInstanceParameterRadioButton.UseVisualStyleBackColor = true;
            // 
            // NewParameterTypeBox
            // 
            this.NewParameterTypeBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewParameterTypeBox.Enabled = false;
            this.NewParameterTypeBox.Location = new System.Drawing.Point(145, 93);
            this.NewParameterTypeBox.Name = "NewParameterTypeBox";
            this.NewParameterTypeBox.Size = new System.Drawing.Size(327, 20);
            this.NewParameterTypeBox.TabIndex = 7;
            // 
            // NewParameterTypeLabel
            // 
            this.NewParameterTypeLabel.AutoSize = true;
            this.NewParameterTypeLabel.Location = new System.Drawing.Point(51, 96);
            this.NewParameterTypeLabel.Name = "NewParameterTypeLabel";
            this.NewParameterTypeLabel.Size = new System.Drawing.Size(88, 13);
            this.NewParameterTypeLabel.TabIndex = 6;
            this.NewParameterTypeLabel.Text = "Parameter type:";
            // 
            // NewParameterFromSelectedGroupListBox
            // 
            this.NewParameterFromSelectedGroupListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NewParameterFromSelectedGroupListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NewParameterFromSelectedGroupListBox.Enabled = false;
            this.NewParameterFromSelectedGroupListBox.FormattingEnabled = true;
            this.NewParameterFromSelectedGroupListBox.Location = new System.Drawing.Point(145, 43);
            this.NewParameterFromSelectedGroupListBox.Name = "NewParameterFromSelectedGroupListBox";
            this.NewParameterFromSelectedGroupListBox.Size = new System.Drawing.Size(327, 21);
            this.NewParameterFromSelectedGroupListBox.Sorted = true;
            this.NewParameterFromSelectedGroupListBox.TabIndex = 3;
            this.NewParameterFromSelectedGroupListBox.SelectedIndexChanged += new System.EventHandler(this.NewParameterFromSelectedGroupListBox_SelectedIndexChanged);
            // 
            // NewParameterFromSelectedGroupLabel
            // 
            this.NewParameterFromSelectedGroupLabel.AutoSize = true;
            this.NewParameterFromSelectedGroupLabel.Location = new System.Drawing.Point(47, 46);
            this.NewParameterFromSelectedGroupLabel.Name = "NewParameterFromSelectedGroupLabel";
            this.NewParameterFromSelectedGroupLabel.Size = new System.Drawing.Size(92, 13);
            this.NewParameterFromSelectedGroupLabel.TabIndex = 2;
            this.NewParameterFromSelectedGroupLabel.Text = "Shared parameter:";
            // 
            // NewParameterInSelectedGroupLabel
            // 
            this.NewParameterInSelectedGroupLabel.AutoSize = true;
            this.NewParameterInSelectedGroupLabel.Location = new System.Drawing.Point(12, 17);
            this.NewParameterInSelectedGroupLabel.Name = "NewParameterInSelectedGroupLabel";
            this.NewParameterInSelectedGroupLabel.Size = new System.Drawing.Size(127, 13);
            this.NewParameterInSelectedGroupLabel.TabIndex = 0;
            this.NewParameterInSelectedGroupLabel.Text = "Shared parameter group:";
            // 
            // CreateNewSharedParameterButton
            // 
            this.CreateNewSharedParameterButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateNewSharedParameterButton.Location = new System.Drawing.Point(316, 152);
            this.CreateNewSharedParameterButton.Name = "CreateNewSharedParameterButton";
            this.CreateNewSharedParameterButton.Size = new System.Drawing.Size(75, 23);
            this.CreateNewSharedParameterButton.TabIndex = 10;
            this.CreateNewSharedParameterButton.Text = "OK";
            this.CreateNewSharedParameterButton.UseVisualStyleBackColor = true;
            this.CreateNewSharedParameterButton.Click += new System.EventHandler(this.CreateNewSharedParameterButton_Click);
            // 
            // NewParameterCancelButton
            // 
            this.NewParameterCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NewParameterCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.NewParameterCancelButton.Location = new System.Drawing.Point(397, 152);
            this.NewParameterCancelButton.Name = "NewParameterCancelButton";
            this.NewParameterCancelButton.Size = new System.Drawing.Size(75, 23);
            this.NewParameterCancelButton.TabIndex = 11;
            this.NewParameterCancelButton.Text = "Cancel";
            this.NewParameterCancelButton.UseVisualStyleBackColor = true;
            this.NewParameterCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // FormCreateSharedParameter
            // 
            this.AcceptButton = this.CreateNewSharedParameterButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.NewParameterCancelButton;
            this.ClientSize = new System.Drawing.Size(484, 187);
            this.Controls.Add(this.NewParameterInSelectedGroupCombobox);
            this.Controls.Add(this.NewParameterCancelButton);
            this.Controls.Add(this.NewParameterDestinationCombobox);
            this.Controls.Add(this.CreateNewSharedParameterButton);
            this.Controls.Add(this.NewParameterDestinationLabel);
            this.Controls.Add(this.NewTypeParameterRadioButton);
            this.Controls.Add(this.NewParameterInSelectedGroupLabel);
            this.Controls.Add(this.NewInstanceParameterRadioButton);
            this.Controls.Add(this.NewParameterFromSelectedGroupLabel);
            this.Controls.Add(this.NewParameterTypeBox);
            this.Controls.Add(this.NewParameterFromSelectedGroupListBox);
            this.Controls.Add(this.NewParameterTypeLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 225);
            this.Name = "FormCreateSharedParameter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Shared Parameter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    } // close internal class FormCreateSharedParameter
} // close namespace TELBEZO.RET.SpreadsheetLink
