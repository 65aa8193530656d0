/*
 * Edits one custom DGN export settings row through a dialog. The constructor fills the export
 * layer mapping list from the Revit document and then calls DisplayData to load the row's stored
 * values into the controls. Choosing an export layer mapping can reload the controls from that
 * mapping's DGNExportOptions, but this does not touch the row. btnOK_Click validates the controls,
 * warns about missing files, and only then copies every value back into the row and sets
 * DialogResult to OK. Any other way of closing leaves the row as it was and the result as Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporter
{
	/// <summary>
	/// Form to edit the custom DGN export settings.
	/// </summary>
	internal partial class frmExportSettingsDGNCustom : System.Windows.Forms.Form
	{
        /// <summary>
        /// Export DGN settings
        /// </summary>
        PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow exportDGNSetting;

        /// <summary>
        /// The RevitDocumentFunctions instance.
        /// </summary>
        RevitDocumentFunctions revitDocumentFunctions;

        /// <summary>
        /// Prevents reentrancy while the seed file name is being fixed
        /// </summary>
        bool isFixingSeedFileName = false;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblExportTo;
		/// <summary>
		/// DisplayData fills this list with descriptive file version texts, and btnOK_Click maps
		/// the chosen text back to a DGNFileFormat, so the texts must stay unique.
		/// </summary>
		private System.Windows.Forms.ComboBox cboExportToFileFormat;
		private System.Windows.Forms.CheckBox chkHideScopeBoxes;
		private System.Windows.Forms.CheckBox chkHideReferencePlanes;
		private System.Windows.Forms.CheckBox chkHideUnreferencedViewTags;
		private System.Windows.Forms.CheckBox chkPreserveCoincidentLines;
		private System.Windows.Forms.Label lblSeedFile;
		/// <summary>
		/// Both TextChanged and LostFocus are wired to txtSeedFile_TextChanged, so the extension
		/// check runs again when the user leaves the box.
		/// </summary>
		private System.Windows.Forms.TextBox txtSeedFile;
		private System.Windows.Forms.Button btnBrowseSeedFile;
		private System.Windows.Forms.RadioButton rdoMasterUnits;
		private System.Windows.Forms.RadioButton rdoSubUnits;
		private System.Windows.Forms.GroupBox grpSeedFile;
		private System.Windows.Forms.OpenFileDialog dlgOpenSeedFile;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.Label lblHatchPatternsFile;
		/// <summary>
		/// Holds a layer mapping file path. It is enabled only while cboLayerMapping shows the
		/// entry that cboLayerMapping_SelectedIndexChanged tests for, and btnOK_Click reads it only
		/// when the combo's display name maps to an empty value.
		/// </summary>
		private System.Windows.Forms.TextBox txtLayerMappingFile;
		private System.Windows.Forms.Button btnBrowseLayerMappingFile;
		private System.Windows.Forms.Label lblPropOverrides;
		private System.Windows.Forms.Label lblLayerMapping;
		private System.Windows.Forms.GroupBox grpLayers;
		private System.Windows.Forms.ComboBox cboPropOverrides;
		private System.Windows.Forms.ComboBox cboLayerMapping;
		private System.Windows.Forms.GroupBox grpHatchPatterns;
		private System.Windows.Forms.GroupBox grpOtherSettings;
		private System.Windows.Forms.GroupBox grpColorMode;
		private System.Windows.Forms.RadioButton rdoColor;
		private System.Windows.Forms.RadioButton rdoMonochrome;
		private System.Windows.Forms.Label lblColorMode;
		private System.Windows.Forms.Button btnBrowseHatchPatternsFile;
		private System.Windows.Forms.TextBox txtHatchPatternsFile;
		private System.Windows.Forms.OpenFileDialog dlgOpenLayerMappingFile;
		private System.Windows.Forms.OpenFileDialog dlgOpenHatchPatternsFile;
		/// <summary>
		/// Works as a command list rather than a stored setting: index 0 is a blank resting entry,
		/// and picking a name loads that mapping's options and then returns the selection to index
		/// 0.
		/// </summary>
		private System.Windows.Forms.ComboBox cboExportLayerMapping;
		private System.Windows.Forms.Label lblExportLayerMapping;
		#endregion

		#region Constructors
		/// <summary>
		/// Create the form
		/// </summary>
		/// <param name="settingRow">Custom settings data</param>
        /// <param name="documentFunctions">The RevitDocumentFunctions instance</param>
		public frmExportSettingsDGNCustom(PlotterAndExporterData.PlotterAndExporterDS.ExportDGNSettingRow settingRow, RevitDocumentFunctions documentFunctions)
		{
			// Only the row is checked; documentFunctions is used directly a few lines below and
			// again in cboExportLayerMapping_SelectedIndexChanged.
			if (settingRow == null)
			{
				throw new ArgumentNullException(StringTable.Get(19150));
			}

            // Stored so cboExportLayerMapping_SelectedIndexChanged can look up the document's
            // export options after construction.
            revitDocumentFunctions = documentFunctions;
			// Must run before any control is touched, because it creates the controls and wires
			// their event handlers.
			InitializeComponent();
			// Defaults the result to Cancel so that closing the window any other way reports no
			// change; only btnOK_Click sets OK.
			DialogResult = DialogResult.Cancel;
			exportDGNSetting = settingRow;

            List<string> VectorExportLayerMappingNameCollection = ExportDGN.SetDGNLayerMappingNameCollection(documentFunctions.AccessDocument(),
                false);
            cboExportLayerMapping.Items.Clear();
            if (VectorExportLayerMappingNameCollection.Count > 0)
            {
                // The blank first entry is the resting selection. The change handler skips lookup
                // for blank text, so selecting it does nothing beyond keeping index 0.
                cboExportLayerMapping.Items.Add(string.Empty);
                foreach (string VectorExportLayerMappingName in VectorExportLayerMappingNameCollection)
                {
                    cboExportLayerMapping.Items.Add(VectorExportLayerMappingName);
                }
                lblExportLayerMapping.Enabled = true;
                cboExportLayerMapping.Enabled = true;
                // Changing the selection from -1 to 0 raises SelectedIndexChanged, which runs with
                // blank text and therefore skips the lookup.
                cboExportLayerMapping.SelectedIndex = 0;
            }
            else
            {
                // With no mappings, this message becomes the only item. Selecting it still raises
                // SelectedIndexChanged, and the handler passes this text to
                // ExportDGN.GetDGNExportOptions as if it were a mapping name.
                cboExportLayerMapping.Items.Add("There are no Export Layer Mappings defined in the Document");
                cboExportLayerMapping.SelectedIndex = 0;
                lblExportLayerMapping.Enabled = false;
                cboExportLayerMapping.Enabled = false;
            }

            // The constructor fills the controls from the row; the same method is reused later
            // with values taken from a DGNExportOptions.
            DisplayData(exportDGNSetting.CustomSettingPropOverrideEnumValue, 
                exportDGNSetting.CustomSettingLayerMapping, 
                exportDGNSetting.CustomSettingHatchPatternsFileName, 
                exportDGNSetting.CustomSettingColorModeEnumValue,
                exportDGNSetting.CustomSettingSeedFileName,
                exportDGNSetting.CustomSettingHideScopeBoxes, 
                exportDGNSetting.CustomSettingHideReferencePlanes,
                exportDGNSetting.CustomSettingHideUnreferencedViewTags,
                exportDGNSetting.CustomSettingPreserveCoincidentLines,
                exportDGNSetting.CustomSettingUseMasterUnits,
                exportDGNSetting.CustomSettingExportToFileFormatEnumValue);
        }
        #endregion

        #region Local functions
        /// <summary>
        /// Loads every control from raw values so that it can serve both the stored row and a
        /// DGNExportOptions object. Each combo is cleared and refilled, and its selection is found
        /// by comparing text. When nothing matches, the combo stays at index -1, and btnOK_Click
        /// then sees empty or unmatched text for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void DisplayData(int propOverrideEnumValue, string layerMapping, string hatchPatternsFileName, int colorModeEnumValue, string seedFileName, bool hideScopeBoxes, bool hideReferencePlanes, bool hideUnreferencedViewTags, bool preserveCoincidentLines, bool useMasterUnits, int exportToFileFormatEnumValue)
        {
            cboPropOverrides.Items.Clear();
            int itemIndex = -1;
            int selectedIndex = -1;
            string propOverrideName = string.Empty;
            // Returns null for an enum value it does not recognise. The name then stays empty and
            // no item is selected, unless the list itself contains an empty item.
            PropOverrideMode? PropOverrideModeValue = VectorExportCustomSettingsUtils.
                GetPropOverrideModeFromEnumValue(propOverrideEnumValue);
            if (PropOverrideModeValue.HasValue == true)
            {
                propOverrideName = VectorExportCustomSettingsUtils.GetPropOverrideModeStringFromEnumValue(
                    PropOverrideModeValue.Value);
            }

            //Property override combo box items
            foreach (string propOverrideItem in VectorExportCustomSettingsUtils.CreatePropOverrideModeNamesFromCombinedList())
            {
                // Because the counter starts at -1, it is incremented before use and equals the
                // current item's index. For example, a match on the second item gives
                // selectedIndex 1. If two items match, the last one wins.
                itemIndex++;
                cboPropOverrides.Items.Add(propOverrideItem);
                if (propOverrideItem == propOverrideName)
                {
                    selectedIndex = itemIndex;
                }
            }
            if (selectedIndex >= 0)
            {
                cboPropOverrides.SelectedIndex = selectedIndex;
            }

            cboLayerMapping.Items.Clear();
            itemIndex = -1;
            selectedIndex = -1;
            foreach (string layerMappingItem in VectorExportCustomSettingsUtils.CreateCustomFileDisplayNameDataSource(true))
            {
                itemIndex++;
                cboLayerMapping.Items.Add(layerMappingItem);
                // Items are display names, so each is converted to its stored value before
                // comparing it with layerMapping.
                if (layerMapping == VectorExportCustomSettingsUtils.GetCustomFileValueFromDisplayName(layerMappingItem))
                {
                    selectedIndex = itemIndex;
                }
            }
            if (selectedIndex >= 0)
            {
                cboLayerMapping.SelectedIndex = selectedIndex;
            }

            // A value outside the known list is treated as a file path. The path goes into the
            // text box, and the combo is pointed at the custom-file entry.
            if (!VectorExportCustomSettingsUtils.CreateCustomFileValueDataSource(true).Contains(layerMapping))
            {
                txtLayerMappingFile.Enabled = true;
                btnBrowseLayerMappingFile.Enabled = true;
                txtLayerMappingFile.Text = layerMapping;
                // In a DropDownList combo, setting Text selects the matching item. That change
                // raises cboLayerMapping_SelectedIndexChanged, which enables the same two
                // controls.
                cboLayerMapping.Text = StringTable.Get(32494);
            }

            txtHatchPatternsFile.Text = hatchPatternsFileName;

            //Color mode
            if (colorModeEnumValue == 0)
            {
                // A value of 0 selects monochrome and 1 selects colour. Any other value leaves
                // both radio buttons as they were. btnOK_Click writes back IndexColors for
                // monochrome and TrueColor otherwise.
                rdoMonochrome.Checked = true;
            }
            if (colorModeEnumValue == 1)
            {
                rdoColor.Checked = true;
            }

            txtSeedFile.Text = seedFileName;
            chkHideScopeBoxes.Checked = hideScopeBoxes;
            chkHideReferencePlanes.Checked = hideReferencePlanes;
            chkHideUnreferencedViewTags.Checked = hideUnreferencedViewTags;
            chkPreserveCoincidentLines.Checked = preserveCoincidentLines;
            // One of the two unit radio buttons is always checked after this step, so btnOK_Click
            // always has a definite units value to store.
            if (useMasterUnits == true)
            {
                rdoMasterUnits.Checked = true;
            }
            else
            {
                rdoSubUnits.Checked = true;
            }
            cboExportToFileFormat.Items.Clear();
            // The stored integer is cast to DGNFileFormat and turned into its descriptive text,
            // which is then matched against the list below.
            string FileFormatName = ExportDGN.GetFileVersionDescriptiveText((DGNFileFormat)exportToFileFormatEnumValue);
            selectedIndex = -1;
            itemIndex = -1;
            foreach (string fileFormatItem in ExportDGN.GetFileVersionDescriptiveTextCollection())
            {
                itemIndex++;
                cboExportToFileFormat.Items.Add(fileFormatItem);
                if (fileFormatItem == FileFormatName)
                {
                    selectedIndex = itemIndex;
                }
            }
            if (selectedIndex >= 0)
            {
                cboExportToFileFormat.SelectedIndex = selectedIndex;
            }
        }
        #endregion
        #region Event functions
        /// <summary>
		/// OK to update custom settings
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void btnOK_Click(object sender, System.EventArgs e)
		{
			// Checks run in order: file format, seed file, layer mapping, hatch patterns. Each
			// check may return early, and the first write to the row happens only after all of
			// them pass. An early return therefore leaves the row unchanged and the dialog open.
			try
			{

				//Export to
				if (string.IsNullOrWhiteSpace(cboExportToFileFormat.Text) == true)
				{
					System.Windows.Forms.MessageBox.Show(this,
						"You must select a Export to File Format",
						"Missing File Format",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
				// Returns null when the text matches none of the known descriptions.
				DGNFileFormat? FileFormat = ExportDGN.GetDGNFileFormatByDescription(cboExportToFileFormat.Text);
				if (FileFormat.HasValue == false)
				{
					string ErrMsg = string.Format("Invalid File Format [{0}]",
						cboExportToFileFormat.Text);
					System.Windows.Forms.MessageBox.Show(this,
						ErrMsg,
						"Invalid Export to File Format",
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}

				// An empty seed file is accepted. For a missing file, choosing OK continues, and
				// the text is still saved as typed at the end.
				if (string.IsNullOrWhiteSpace(txtSeedFile.Text) == false)
                {
                    if (File.Exists(txtSeedFile.Text) == false)
                    {
                        string Msg = string.Format("Seed File [{0}] does not exist.\r\n\r\nClick OK to continue with no seed file or click Cancel to edit the seed file.",
                        txtSeedFile.Text);

                        var dr = System.Windows.Forms.MessageBox.Show(this, Msg, "Invalid Seed File",
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                        if (dr == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }

                // An empty value means the selected entry is not one of the predefined layer
                // mappings, so a file path is required instead.
                string VectorExportLayerMappingName = VectorExportCustomSettingsUtils.GetCustomFileValueFromDisplayName(cboLayerMapping.Text);
                //Do not use Layer Mapping name
				if (string.IsNullOrWhiteSpace(VectorExportLayerMappingName) == true)
				{
					//Layer Mapping name must be specified
					if (string.IsNullOrWhiteSpace(txtLayerMappingFile.Text) == true)
					{
						System.Windows.Forms.MessageBox.Show(this,
						    "You must specify a Layer Mapping name because you have not selected an existing Layer Mapping or Auto Export Layer Mapping",
						    "Missing Layer Mapping Name",
						    System.Windows.Forms.MessageBoxButtons.OK,
						    System.Windows.Forms.MessageBoxIcon.Error);
						return;
					}
					else
					{
						//Check if file exists

						if (File.Exists(txtLayerMappingFile.Text) == false)
						{
                            // Choosing OK here keeps going, and the missing path is stored as the
                            // layer mapping.
                            string Msg = string.Format("Layer Mapping name [{0}] does not exist.\r\n\r\nClick OK to continue with automatically created layer mapping or click Cancel to edit the layer mapping.",
                                txtLayerMappingFile.Text);
                            var dr = System.Windows.Forms.MessageBox.Show(this, Msg, "Missing Layer Mapping file",
						    System.Windows.Forms.MessageBoxButtons.OKCancel,
						    System.Windows.Forms.MessageBoxIcon.Warning);
							if (dr == System.Windows.Forms.DialogResult.Cancel)
							{
								return;
							}
						}
					}
					// The file path replaces the empty mapping value, so the row ends up holding
					// either a predefined value or a path.
					VectorExportLayerMappingName = txtLayerMappingFile.Text;
				}

                // Follows the same pattern as the seed file: empty is allowed, and a missing file
                // only prompts the user.
                if (string.IsNullOrWhiteSpace(txtHatchPatternsFile.Text) == false)
                {
                    //Check if file exists

                    if (File.Exists(txtHatchPatternsFile.Text) == false)
                    {
                        string Msg = string.Format("Hatch Patterns file [{0}] does not exist.\r\n\r\n"
                            + "This file defines hatch patterns and will be used on exporting to DGN custom files.\r\n\r\n"
                            + "Click OK to continue without problems if this hatch pattern file is not being used in the Revit drawing."
                            + "Otherwise, click Cancel and change the specified path in this dialog",
                            txtHatchPatternsFile.Text);

                        var dr = System.Windows.Forms.MessageBox.Show(this, Msg, "Missing Hatch Patterns file",
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                        if (dr == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                exportDGNSetting.CustomSettingHatchPatternsFileName = txtHatchPatternsFile.Text;


                if (rdoMonochrome.Checked == true)
				{
					exportDGNSetting.CustomSettingColorModeEnumValue = (int)ExportColorMode.IndexColors;
				}
				else
				{
					exportDGNSetting.CustomSettingColorModeEnumValue = (int)ExportColorMode.TrueColor;
				}
                // If the text maps to no mode, the row keeps its previous property override value.
                PropOverrideMode? PropOverrGKMode = VectorExportCustomSettingsUtils.GetPropOverrideModeFromName(cboPropOverrides.Text);
                if (PropOverrGKMode.HasValue == true)
                {
                    exportDGNSetting.CustomSettingPropOverrideEnumValue = (int)PropOverrGKMode.Value;
                }
                exportDGNSetting.CustomSettingLayerMapping = VectorExportLayerMappingName;

                //Other settings
                exportDGNSetting.CustomSettingHideScopeBoxes = chkHideScopeBoxes.Checked;
				exportDGNSetting.CustomSettingHideReferencePlanes = chkHideReferencePlanes.Checked;
				exportDGNSetting.CustomSettingHideUnreferencedViewTags = chkHideUnreferencedViewTags.Checked;
				exportDGNSetting.CustomSettingPreserveCoincidentLines = chkPreserveCoincidentLines.Checked;
				if (rdoMasterUnits.Checked == true)
				{
					exportDGNSetting.CustomSettingUseMasterUnits = true;
				}
				else
				{
					exportDGNSetting.CustomSettingUseMasterUnits = false;
				}

				//Export File Format value
				exportDGNSetting.CustomSettingExportToFileFormatEnumValue = (int)FileFormat.Value;

				//Seed file
				exportDGNSetting.CustomSettingSeedFileName = txtSeedFile.Text;

				//Dialog Results
				DialogResult = DialogResult.OK;

				//Close
				Close();
			}
			catch (System.Exception EX)
			{
				// Catching everything here keeps the dialog open after an unexpected error;
				// DialogResult stays Cancel unless the failure came after it was set.
				Common.HandleUnanticipatedException(EX, "Error saving custom settings", this);
			}
		}
		/// <summary>
		/// Cancel operation
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Setting Cancel explicitly covers the case where an earlier step had already
				// changed DialogResult.
				DialogResult = DialogResult.Cancel;
				Close();
			}
			catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error closing form", this);
			}
		}
		/// <summary>
		/// To ensure that a seed file always has a extension .dgn on the file name
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void txtSeedFile_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Assigning Text below raises TextChanged again synchronously; the flag makes that
				// nested call return at once.
				if (isFixingSeedFileName == true)
				{
					//To prevent reentrancy
					return;
				}
                // Skipped for empty text, so clearing the box leaves it empty instead of just the
                // extension. The comparison ignores case, so a suffix already present in any case
                // is not added again.
                // While the user is typing in the box it is left alone; the check runs again once
                // the box loses focus.
                if (txtSeedFile.Focused == false && txtSeedFile.Text.Length > 0 && txtSeedFile.Text.EndsWith(StringTable.Get(65132), StringComparison.InvariantCultureIgnoreCase) == false)
				{
					// The flag is raised only around the append and cleared straight afterwards,
					// so later edits are checked as usual.
					isFixingSeedFileName = true;
                    txtSeedFile.Text += StringTable.Get(65132);
					isFixingSeedFileName = false;
				}
			}
			catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error fixing seed file name", this);
			}
		}
		/// <summary>
		/// Click Browse for finding the ODA seed file name
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void btnBrowseSeedFile_Click(object sender, System.EventArgs e)
		{
			try
			{

				// The filter and title come from StringTable; the starting folder is the working
				// path of the open Revit documents.
				dlgOpenSeedFile.InitialDirectory = Common.GetOpenRevitDocsWorkingPath();
                dlgOpenSeedFile.Filter = StringTable.Get(65202);
                dlgOpenSeedFile.Multiselect = false;
                dlgOpenSeedFile.Title = StringTable.Get(65252);
				if (dlgOpenSeedFile.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				// Assigning the path raises TextChanged. Focus is normally on the browse button at
				// that point, so the extension check can run immediately.
				txtSeedFile.Text = dlgOpenSeedFile.FileName;
			}
			catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error using Open File Dialog", this);
			}
		}
		/// <summary>
		/// Select a file for use for the auto export layer mapping
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void cboLayerMapping_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{

				// Only the custom-file entry enables the path box and browse button. Disabling
				// them does not clear the path, but btnOK_Click ignores it unless the chosen entry
				// maps to an empty value.
				if (cboLayerMapping.Text == StringTable.Get(32494))
				{
					//Check to see if auto export layer mapping
					txtLayerMappingFile.Enabled = true;
					btnBrowseLayerMappingFile.Enabled = true;
				}
				else
				{
					txtLayerMappingFile.Enabled = false;
					btnBrowseLayerMappingFile.Enabled = false;
				}
			}
			catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error setting Layer Mapping Dialog", this);
			}
		}
		/// <summary>
		/// Select the Layer Mapping file to use
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void btnBrowseLayerMappingFile_Click(object sender, System.EventArgs e)
		{
			try
			{

				// The filter and title come from StringTable.
				dlgOpenLayerMappingFile.Filter = StringTable.Get(49886);
                dlgOpenLayerMappingFile.Title = StringTable.Get(65442);
                dlgOpenLayerMappingFile.Multiselect = false;

				//Default to ProgramData folder
				string DefaultMyDocumentsFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    StringTable.Get(65508) + Common.GetVersionFolderName());
				// Picks the starting folder in order of preference. It first uses the default
				// folder under common application data when that folder exists, and then overrides
				// it with the folder of any path already entered.
				if (Directory.Exists(DefaultMyDocumentsFolder) == true)
				{
					dlgOpenLayerMappingFile.InitialDirectory = DefaultMyDocumentsFolder;
				}
				//User has previously entered a Layer Mapping file name, so use that

				if (string.IsNullOrWhiteSpace(txtLayerMappingFile.Text) == false)
				{
					//If the directory actually exists
					if (Directory.Exists(System.IO.Path.GetDirectoryName(txtLayerMappingFile.Text)) == true)
					{
						// For a bare file name, GetDirectoryName returns an empty string.
						// Directory.Exists then returns false, so the default folder is kept.
						dlgOpenLayerMappingFile.InitialDirectory = System.IO.Path.GetDirectoryName(txtLayerMappingFile.Text);
					}
					// Pre-fills the dialog with the current path so that reopening it shows the
					// previous choice.
					dlgOpenLayerMappingFile.FileName = txtLayerMappingFile.Text;
				}

				if (dlgOpenLayerMappingFile.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				txtLayerMappingFile.Text = dlgOpenLayerMappingFile.FileName;
			}
			catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error using Open File Dialog", this);
			}
		}
		/// <summary>
		/// Select the hatch patterns output file name to use
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void btnBrowseHatchPatternsFile_Click(object sender, System.EventArgs e)
		{
			try
			{

				// Follows the same folder preference as the layer mapping browse, but the default
				// folder is under Common.GetApplicationDataFolder.
				dlgOpenHatchPatternsFile.Filter = StringTable.Get(65618);
                dlgOpenHatchPatternsFile.Title = StringTable.Get(65690);
                dlgOpenHatchPatternsFile.Multiselect = false;

                //Default to the application data folder
                string DefaultProgramDataFolder = System.IO.Path.Combine(Common.GetApplicationDataFolder(),
                    StringTable.Get(11328));
                if (Directory.Exists(DefaultProgramDataFolder) == true)
                {
                    dlgOpenHatchPatternsFile.InitialDirectory = DefaultProgramDataFolder;
                }
                //User has previously entered a Hatch Patterns file name, so use that

                if (string.IsNullOrWhiteSpace(txtHatchPatternsFile.Text) == false)
                {
                    //If the directory actually exists
                    if (Directory.Exists(System.IO.Path.GetDirectoryName(txtHatchPatternsFile.Text)) == true)
                    {
                        dlgOpenHatchPatternsFile.InitialDirectory = System.IO.Path.GetDirectoryName(txtHatchPatternsFile.Text);
                    }
                    dlgOpenHatchPatternsFile.FileName = txtHatchPatternsFile.Text;
                }

                if (dlgOpenHatchPatternsFile.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				txtHatchPatternsFile.Text = dlgOpenHatchPatternsFile.FileName;
			}
			catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error using Open File Dialog", this);
			}
		}
        /// <summary>
        /// Apply the DGN export settings of the selected Export Layer Mapping
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void cboExportLayerMapping_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Blank text, at index 0 or at start-up, skips the lookup. A real name loads that
			// mapping's options after the user confirms.
			try
			{
                if (string.IsNullOrWhiteSpace(cboExportLayerMapping.Text) == false)
                {
                    // Returns null when no options are found for the name, and then nothing is
                    // displayed.
                    Autodesk.Revit.DB.DGNExportOptions DGNExportOptionsValue = ExportDGN.GetDGNExportOptions(
                        revitDocumentFunctions.AccessDocument(), cboExportLayerMapping.Text, null);
                    if (DGNExportOptionsValue != null)
                    {
                        string QueryStr = string.Format("Display the DGN Vector Export Settings for the selected Export Layer Mapping named [{0}]",
                        cboExportLayerMapping.Text);
                        if (System.Windows.Forms.MessageBox.Show(this, QueryStr, "Display DGN Export Settings",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                        {
                            // Returning to the blank entry lets the user pick the same mapping
                            // again later. Re-entry runs with blank text and does nothing.
                            cboExportLayerMapping.SelectedIndex = 0;
                            return;
                        }
                        // Overwrites the controls but not the row; the row changes only when OK is
                        // clicked. Reloading cboLayerMapping here can also enable or disable the
                        // layer mapping path controls.
                        DisplayData((int)DGNExportOptionsValue.PropOverrides,
                            DGNExportOptionsValue.LayerMapping, DGNExportOptionsValue.HatchPatternsFileName,
                            (int)DGNExportOptionsValue.Colors,
                            DGNExportOptionsValue.SeedName, DGNExportOptionsValue.HideScopeBox,
                            DGNExportOptionsValue.HideReferencePlane, DGNExportOptionsValue.HideUnreferenceViewTags,
                            DGNExportOptionsValue.PreserveCoincidentLines, DGNExportOptionsValue.MasterUnits,
                            (int)DGNExportOptionsValue.FileVersion);
                    }
                }
                // Resets the list to the blank entry in every case. The SelectedIndexChanged this
                // raises sees blank text, and setting index 0 again raises no further event.
                cboExportLayerMapping.SelectedIndex = 0;
            }
            catch (System.Exception EX)
			{
				Common.HandleUnanticipatedException(EX, "Error applying Export Layer Mapping", this);
			}
		}
        #endregion

        #region Common functions
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Disposing components releases any designer-owned components; child controls are
			// disposed by the base Form.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		

        /// <summary>
        /// Creates, lays out and names every control, and wires each event handler. Control names
        /// and texts come from StringTable, and the icon is loaded from the form's resources.
        /// Layout is suspended on the form and its group boxes while the controls are added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmExportSettingsDGNCustom));
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            lblExportTo = new System.Windows.Forms.Label();
            cboExportToFileFormat = new System.Windows.Forms.ComboBox();
            chkHideScopeBoxes = new System.Windows.Forms.CheckBox();
            chkHideReferencePlanes = new System.Windows.Forms.CheckBox();
            chkHideUnreferencedViewTags = new System.Windows.Forms.CheckBox();
            chkPreserveCoincidentLines = new System.Windows.Forms.CheckBox();
            lblSeedFile = new System.Windows.Forms.Label();
            txtSeedFile = new System.Windows.Forms.TextBox();
            btnBrowseSeedFile = new System.Windows.Forms.Button();
            rdoMasterUnits = new System.Windows.Forms.RadioButton();
            rdoSubUnits = new System.Windows.Forms.RadioButton();
            grpSeedFile = new System.Windows.Forms.GroupBox();
            lblUnits = new System.Windows.Forms.Label();
            dlgOpenSeedFile = new System.Windows.Forms.OpenFileDialog();
            lblHatchPatternsFile = new System.Windows.Forms.Label();
            txtLayerMappingFile = new System.Windows.Forms.TextBox();
            btnBrowseLayerMappingFile = new System.Windows.Forms.Button();
            lblPropOverrides = new System.Windows.Forms.Label();
            lblLayerMapping = new System.Windows.Forms.Label();
            grpLayers = new System.Windows.Forms.GroupBox();
            cboLayerMapping = new System.Windows.Forms.ComboBox();
            cboPropOverrides = new System.Windows.Forms.ComboBox();
            grpHatchPatterns = new System.Windows.Forms.GroupBox();
            btnBrowseHatchPatternsFile = new System.Windows.Forms.Button();
            txtHatchPatternsFile = new System.Windows.Forms.TextBox();
            grpOtherSettings = new System.Windows.Forms.GroupBox();
            grpColorMode = new System.Windows.Forms.GroupBox();
            rdoColor = new System.Windows.Forms.RadioButton();
            rdoMonochrome = new System.Windows.Forms.RadioButton();
            lblColorMode = new System.Windows.Forms.Label();
            dlgOpenLayerMappingFile = new System.Windows.Forms.OpenFileDialog();
            dlgOpenHatchPatternsFile = new System.Windows.Forms.OpenFileDialog();
            cboExportLayerMapping = new System.Windows.Forms.ComboBox();
            lblExportLayerMapping = new System.Windows.Forms.Label();
            grpSeedFile.SuspendLayout();
            grpLayers.SuspendLayout();
            grpHatchPatterns.SuspendLayout();
            grpOtherSettings.SuspendLayout();
            grpColorMode.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(380, 567);
            btnOK.Name = StringTable.Get(66008);
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 7;
            btnOK.Text = StringTable.Get(66026);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(461, 567);
            btnCancel.Name = StringTable.Get(55832);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = StringTable.Get(42938);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // lblExportTo
            // 
            lblExportTo.Location = new System.Drawing.Point(7, 114);
            lblExportTo.Name = StringTable.Get(66034);
            lblExportTo.Size = new System.Drawing.Size(131, 18);
            lblExportTo.TabIndex = 4;
            lblExportTo.Text = StringTable.Get(66080);
            // 
            // cboExportToFileFormat
            // 
            cboExportToFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboExportToFileFormat.FormattingEnabled = true;
            cboExportToFileFormat.Location = new System.Drawing.Point(156, 111);
            cboExportToFileFormat.Name = StringTable.Get(66128);
            cboExportToFileFormat.Size = new System.Drawing.Size(170, 21);
            cboExportToFileFormat.TabIndex = 5;
            // 
            // chkHideScopeBoxes
            // 
            chkHideScopeBoxes.AutoSize = true;
            chkHideScopeBoxes.Location = new System.Drawing.Point(10, 19);
            chkHideScopeBoxes.Name = StringTable.Get(66174);
            chkHideScopeBoxes.Size = new System.Drawing.Size(111, 17);
            chkHideScopeBoxes.TabIndex = 0;
            chkHideScopeBoxes.Text = StringTable.Get(66212);
            chkHideScopeBoxes.UseVisualStyleBackColor = true;
            // 
            // chkHideReferencePlanes
            // 
            chkHideReferencePlanes.AutoSize = true;
            chkHideReferencePlanes.Location = new System.Drawing.Point(10, 42);
            chkHideReferencePlanes.Name = StringTable.Get(66248);
            chkHideReferencePlanes.Size = new System.Drawing.Size(130, 17);
            chkHideReferencePlanes.TabIndex = 1;
            chkHideReferencePlanes.Text = StringTable.Get(66296);
            chkHideReferencePlanes.UseVisualStyleBackColor = true;
            // 
            // chkHideUnreferencedViewTags
            // 
            chkHideUnreferencedViewTags.AutoSize = true;
            chkHideUnreferencedViewTags.Location = new System.Drawing.Point(10, 65);
            chkHideUnreferencedViewTags.Name = StringTable.Get(66342);
            chkHideUnreferencedViewTags.Size = new System.Drawing.Size(162, 17);
            chkHideUnreferencedViewTags.TabIndex = 2;
            chkHideUnreferencedViewTags.Text = StringTable.Get(66400);
            chkHideUnreferencedViewTags.UseVisualStyleBackColor = true;
            // 
            // chkPreserveCoincidentLines
            // 
            chkPreserveCoincidentLines.AutoSize = true;
            chkPreserveCoincidentLines.Location = new System.Drawing.Point(10, 88);
            chkPreserveCoincidentLines.Name = StringTable.Get(66458);
            chkPreserveCoincidentLines.Size = new System.Drawing.Size(240, 17);
            chkPreserveCoincidentLines.TabIndex = 3;
            chkPreserveCoincidentLines.Text = StringTable.Get(66514);
            chkPreserveCoincidentLines.UseVisualStyleBackColor = true;
            // 
            // lblSeedFile
            // 
            lblSeedFile.AutoSize = true;
            lblSeedFile.Location = new System.Drawing.Point(7, 19);
            lblSeedFile.Name = StringTable.Get(66612);
            lblSeedFile.Size = new System.Drawing.Size(133, 13);
            lblSeedFile.TabIndex = 0;
            lblSeedFile.Text = StringTable.Get(66652);
            // 
            // txtSeedFile
            // 
            txtSeedFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtSeedFile.Location = new System.Drawing.Point(153, 16);
            txtSeedFile.Name = StringTable.Get(66714);
            txtSeedFile.Size = new System.Drawing.Size(284, 20);
            txtSeedFile.TabIndex = 1;
            txtSeedFile.TextChanged += new System.EventHandler(txtSeedFile_TextChanged);
            txtSeedFile.LostFocus += new System.EventHandler(txtSeedFile_TextChanged);
            // 
            // btnBrowseSeedFile
            // 
            btnBrowseSeedFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnBrowseSeedFile.Location = new System.Drawing.Point(443, 14);
            btnBrowseSeedFile.Name = StringTable.Get(66754);
            btnBrowseSeedFile.Size = new System.Drawing.Size(75, 23);
            btnBrowseSeedFile.TabIndex = 2;
            btnBrowseSeedFile.Text = StringTable.Get(66792);
            btnBrowseSeedFile.UseVisualStyleBackColor = true;
            btnBrowseSeedFile.Click += new System.EventHandler(btnBrowseSeedFile_Click);
            // 
            // rdoMasterUnits
            // 
            rdoMasterUnits.AutoSize = true;
            rdoMasterUnits.Location = new System.Drawing.Point(21, 62);
            rdoMasterUnits.Name = StringTable.Get(66814);
            rdoMasterUnits.Size = new System.Drawing.Size(82, 17);
            rdoMasterUnits.TabIndex = 6;
            rdoMasterUnits.TabStop = true;
            rdoMasterUnits.Text = StringTable.Get(66846);
            rdoMasterUnits.UseVisualStyleBackColor = true;
            // 
            // rdoSubUnits
            // 
            rdoSubUnits.AutoSize = true;
            rdoSubUnits.Location = new System.Drawing.Point(21, 85);
            rdoSubUnits.Name = StringTable.Get(66874);
            rdoSubUnits.Size = new System.Drawing.Size(69, 17);
            rdoSubUnits.TabIndex = 7;
            rdoSubUnits.TabStop = true;
            rdoSubUnits.Text = StringTable.Get(66900);
            rdoSubUnits.UseVisualStyleBackColor = true;
            // 
            // grpSeedFile
            // 
            grpSeedFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpSeedFile.Controls.Add(lblUnits);
            grpSeedFile.Controls.Add(rdoMasterUnits);
            grpSeedFile.Controls.Add(rdoSubUnits);
            grpSeedFile.Controls.Add(lblSeedFile);
            grpSeedFile.Controls.Add(txtSeedFile);
            grpSeedFile.Controls.Add(btnBrowseSeedFile);
            grpSeedFile.Location = new System.Drawing.Point(12, 295);
            grpSeedFile.Name = StringTable.Get(66922);
            grpSeedFile.Size = new System.Drawing.Size(524, 111);
            grpSeedFile.TabIndex = 5;
            grpSeedFile.TabStop = false;
            grpSeedFile.Text = StringTable.Get(66948);
            // 
            // lblUnits
            // 
            lblUnits.Location = new System.Drawing.Point(7, 44);
            lblUnits.Name = StringTable.Get(66970);
            lblUnits.Size = new System.Drawing.Size(133, 15);
            lblUnits.TabIndex = 5;
            lblUnits.Text = StringTable.Get(67004);
            // 
            // dlgOpenSeedFile
            // 
            dlgOpenSeedFile.FileName = StringTable.Get(49766);
            // 
            // lblHatchPatternsFile
            // 
            lblHatchPatternsFile.Location = new System.Drawing.Point(7, 19);
            lblHatchPatternsFile.Name = StringTable.Get(67036);
            lblHatchPatternsFile.Size = new System.Drawing.Size(133, 22);
            lblHatchPatternsFile.TabIndex = 0;
            lblHatchPatternsFile.Text = StringTable.Get(67088);
            // 
            // txtLayerMappingFile
            // 
            txtLayerMappingFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtLayerMappingFile.Enabled = false;
            txtLayerMappingFile.Location = new System.Drawing.Point(153, 70);
            txtLayerMappingFile.Name = StringTable.Get(67142);
            txtLayerMappingFile.Size = new System.Drawing.Size(284, 20);
            txtLayerMappingFile.TabIndex = 4;
            // 
            // btnBrowseLayerMappingFile
            // 
            btnBrowseLayerMappingFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnBrowseLayerMappingFile.Enabled = false;
            btnBrowseLayerMappingFile.Location = new System.Drawing.Point(443, 68);
            btnBrowseLayerMappingFile.Name = StringTable.Get(67180);
            btnBrowseLayerMappingFile.Size = new System.Drawing.Size(75, 23);
            btnBrowseLayerMappingFile.TabIndex = 5;
            btnBrowseLayerMappingFile.Text = StringTable.Get(66792);
            btnBrowseLayerMappingFile.UseVisualStyleBackColor = true;
            btnBrowseLayerMappingFile.Click += new System.EventHandler(btnBrowseLayerMappingFile_Click);
            // 
            // lblPropOverrides
            // 
            lblPropOverrides.Location = new System.Drawing.Point(7, 19);
            lblPropOverrides.Name = StringTable.Get(67222);
            lblPropOverrides.Size = new System.Drawing.Size(138, 23);
            lblPropOverrides.TabIndex = 0;
            lblPropOverrides.Text = StringTable.Get(67268);
            // 
            // lblLayerMapping
            // 
            lblLayerMapping.Location = new System.Drawing.Point(7, 46);
            lblLayerMapping.Name = StringTable.Get(67314);
            lblLayerMapping.Size = new System.Drawing.Size(144, 18);
            lblLayerMapping.TabIndex = 2;
            lblLayerMapping.Text = StringTable.Get(67370);
            // 
            // grpLayers
            // 
            grpLayers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpLayers.Controls.Add(cboLayerMapping);
            grpLayers.Controls.Add(btnBrowseLayerMappingFile);
            grpLayers.Controls.Add(cboPropOverrides);
            grpLayers.Controls.Add(txtLayerMappingFile);
            grpLayers.Controls.Add(lblPropOverrides);
            grpLayers.Controls.Add(lblLayerMapping);
            grpLayers.Location = new System.Drawing.Point(12, 39);
            grpLayers.Name = StringTable.Get(67428);
            grpLayers.Size = new System.Drawing.Size(524, 98);
            grpLayers.TabIndex = 2;
            grpLayers.TabStop = false;
            grpLayers.Text = StringTable.Get(67450);
            // 
            // cboLayerMapping
            // 
            cboLayerMapping.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboLayerMapping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboLayerMapping.FormattingEnabled = true;
            cboLayerMapping.Location = new System.Drawing.Point(153, 43);
            cboLayerMapping.Name = StringTable.Get(67466);
            cboLayerMapping.Size = new System.Drawing.Size(365, 21);
            cboLayerMapping.TabIndex = 3;
            cboLayerMapping.SelectedIndexChanged += new System.EventHandler(cboLayerMapping_SelectedIndexChanged);
            // 
            // cboPropOverrides
            // 
            cboPropOverrides.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboPropOverrides.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPropOverrides.FormattingEnabled = true;
            cboPropOverrides.Location = new System.Drawing.Point(153, 16);
            cboPropOverrides.Name = StringTable.Get(67522);
            cboPropOverrides.Size = new System.Drawing.Size(365, 21);
            cboPropOverrides.TabIndex = 1;
            // 
            // grpHatchPatterns
            // 
            grpHatchPatterns.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpHatchPatterns.Controls.Add(lblHatchPatternsFile);
            grpHatchPatterns.Controls.Add(btnBrowseHatchPatternsFile);
            grpHatchPatterns.Controls.Add(txtHatchPatternsFile);
            grpHatchPatterns.Location = new System.Drawing.Point(12, 148);
            grpHatchPatterns.Name = StringTable.Get(67568);
            grpHatchPatterns.Size = new System.Drawing.Size(524, 46);
            grpHatchPatterns.TabIndex = 3;
            grpHatchPatterns.TabStop = false;
            grpHatchPatterns.Text = StringTable.Get(67594);
            // 
            // btnBrowseHatchPatternsFile
            // 
            btnBrowseHatchPatternsFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnBrowseHatchPatternsFile.Location = new System.Drawing.Point(443, 14);
            btnBrowseHatchPatternsFile.Name = StringTable.Get(67614);
            btnBrowseHatchPatternsFile.Size = new System.Drawing.Size(75, 23);
            btnBrowseHatchPatternsFile.TabIndex = 2;
            btnBrowseHatchPatternsFile.Text = StringTable.Get(66792);
            btnBrowseHatchPatternsFile.UseVisualStyleBackColor = true;
            btnBrowseHatchPatternsFile.Click += new System.EventHandler(btnBrowseHatchPatternsFile_Click);
            // 
            // txtHatchPatternsFile
            // 
            txtHatchPatternsFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtHatchPatternsFile.Location = new System.Drawing.Point(153, 16);
            txtHatchPatternsFile.Name = StringTable.Get(67670);
            txtHatchPatternsFile.Size = new System.Drawing.Size(284, 20);
            txtHatchPatternsFile.TabIndex = 1;
            // 
            // grpOtherSettings
            // 
            grpOtherSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpOtherSettings.Controls.Add(chkHideScopeBoxes);
            grpOtherSettings.Controls.Add(lblExportTo);
            grpOtherSettings.Controls.Add(cboExportToFileFormat);
            grpOtherSettings.Controls.Add(chkPreserveCoincidentLines);
            grpOtherSettings.Controls.Add(chkHideReferencePlanes);
            grpOtherSettings.Controls.Add(chkHideUnreferencedViewTags);
            grpOtherSettings.Location = new System.Drawing.Point(12, 417);
            grpOtherSettings.Name = StringTable.Get(67722);
            grpOtherSettings.Size = new System.Drawing.Size(524, 142);
            grpOtherSettings.TabIndex = 6;
            grpOtherSettings.TabStop = false;
            grpOtherSettings.Text = StringTable.Get(67746);
            // 
            // grpColorMode
            // 
            grpColorMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpColorMode.Controls.Add(rdoColor);
            grpColorMode.Controls.Add(rdoMonochrome);
            grpColorMode.Controls.Add(lblColorMode);
            grpColorMode.Location = new System.Drawing.Point(12, 205);
            grpColorMode.Name = StringTable.Get(67764);
            grpColorMode.Size = new System.Drawing.Size(524, 79);
            grpColorMode.TabIndex = 4;
            grpColorMode.TabStop = false;
            grpColorMode.Text = StringTable.Get(67786);
            // 
            // rdoColor
            // 
            rdoColor.AutoSize = true;
            rdoColor.Location = new System.Drawing.Point(21, 56);
            rdoColor.Name = StringTable.Get(67802);
            rdoColor.Size = new System.Drawing.Size(139, 17);
            rdoColor.TabIndex = 2;
            rdoColor.TabStop = true;
            rdoColor.Text = StringTable.Get(67830);
            rdoColor.UseVisualStyleBackColor = true;
            // 
            // rdoMonochrome
            // 
            rdoMonochrome.AutoSize = true;
            rdoMonochrome.Location = new System.Drawing.Point(21, 33);
            rdoMonochrome.Name = StringTable.Get(67880);
            rdoMonochrome.Size = new System.Drawing.Size(135, 17);
            rdoMonochrome.TabIndex = 1;
            rdoMonochrome.TabStop = true;
            rdoMonochrome.Text = StringTable.Get(67910);
            rdoMonochrome.UseVisualStyleBackColor = true;
            // 
            // lblColorMode
            // 
            lblColorMode.AutoSize = true;
            lblColorMode.Location = new System.Drawing.Point(7, 16);
            lblColorMode.Name = StringTable.Get(67962);
            lblColorMode.Size = new System.Drawing.Size(85, 13);
            lblColorMode.TabIndex = 0;
            lblColorMode.Text = StringTable.Get(68000);
            // 
            // dlgOpenLayerMappingFile
            // 
            dlgOpenLayerMappingFile.FileName = StringTable.Get(49766);
            // 
            // dlgOpenHatchPatternsFile
            // 
            dlgOpenHatchPatternsFile.FileName = StringTable.Get(49766);
            // 
            // cboExportLayerMapping
            // 
            cboExportLayerMapping.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboExportLayerMapping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboExportLayerMapping.Enabled = false;
            cboExportLayerMapping.FormattingEnabled = true;
            cboExportLayerMapping.Location = new System.Drawing.Point(190, 12);
            cboExportLayerMapping.Name = StringTable.Get(68038);
            cboExportLayerMapping.Size = new System.Drawing.Size(243, 21);
            cboExportLayerMapping.TabIndex = 1;
            cboExportLayerMapping.SelectedIndexChanged += new System.EventHandler(cboExportLayerMapping_SelectedIndexChanged);
            // 
            // lblExportLayerMapping
            // 
            lblExportLayerMapping.AutoSize = true;
            lblExportLayerMapping.Enabled = false;
            lblExportLayerMapping.Location = new System.Drawing.Point(127, 15);
            lblExportLayerMapping.Name = StringTable.Get(68064);
            lblExportLayerMapping.Size = new System.Drawing.Size(57, 13);
            lblExportLayerMapping.TabIndex = 0;
            lblExportLayerMapping.Text = StringTable.Get(68090);
            // 
            // frmExportSettingsDGNCustom
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(548, 598);
            Controls.Add(cboExportLayerMapping);
            Controls.Add(lblExportLayerMapping);
            Controls.Add(grpColorMode);
            Controls.Add(grpOtherSettings);
            Controls.Add(grpHatchPatterns);
            Controls.Add(grpLayers);
            Controls.Add(grpSeedFile);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Get(46114))));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(564, 637);
            Name = StringTable.Get(68114);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringTable.Get(68170);
            grpSeedFile.ResumeLayout(false);
            grpSeedFile.PerformLayout();
            grpLayers.ResumeLayout(false);
            grpLayers.PerformLayout();
            grpHatchPatterns.ResumeLayout(false);
            grpHatchPatterns.PerformLayout();
            grpOtherSettings.ResumeLayout(false);
            grpOtherSettings.PerformLayout();
            grpColorMode.ResumeLayout(false);
            grpColorMode.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

		}
		#endregion
	}
}
