/*
 * Edits the custom vector-export settings stored in one DWG or DXF settings row through a Windows
 * Forms dialog inside Revit. Whichever constructor runs keeps its row and fills the export-setup
 * picker from the open document, then InitControlsForCustom copies the row's stored values into
 * the controls. Choosing an export setup asks for confirmation and then reruns
 * InitControlsForCustom with that setup's DWGExportOptions values, replacing what is on screen. OK
 * validates the file version and file paths, writes every control back into the row through
 * Save_DWGExportSettings or Save_DXFExportSettings, and closes with DialogResult.OK; Cancel closes
 * without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Autodesk.Revit.DB;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmExportSettingsDWGDXFCustom : System.Windows.Forms.Form
    {
        #region Internal/Private Fields
        /// <summary>
        /// Row edited when the dialog was opened for DWG; it stays null when the DXF constructor
        /// was used, and On_btnOK_Click relies on that to pick which save method runs.
        /// </summary>
        private TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingRow m_odrExportDWGSetting;
        /// <summary>
        /// Row edited when the dialog was opened for DXF; the DWG constructor never sets it, so it
        /// stays null in that case.
        /// </summary>
        private TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingRow m_odrExportDXFSetting;
        /// <summary>
        /// Gives access to the Revit document, which is used to list export setups at construction
        /// and to read a chosen setup's options in On_ddlExportSetupNames_SelectedIndexChanged.
        /// </summary>
        private RevitDocumentFunctions m_odfRevitDocFunctions;
        #endregion Internal/Private Fields
        
        #region Constructors
        /// <summary>
        /// Opens the dialog for a DWG settings row and throws ArgumentNullException if either
        /// argument is null, before any control is created.
        /// </summary>
        public frmExportSettingsDWGDXFCustom(TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDWGSettingRow pRow, RevitDocumentFunctions pRevitDocFunctions)
        : base()
        {
            if (pRow == null)
            {throw new ArgumentNullException(@"pRow");} //DNT//
            if (pRevitDocFunctions == null)
            {throw new ArgumentNullException(@"pRevitDocFunctions");} //DNT//

            // Cancel is the starting result; only On_btnOK_Click sets DialogResult.OK, and it does
            // so only after the row has been written.
            DialogResult = DialogResult.Cancel;

            // The controls must exist before the lines below fill the export-setup list and set
            // values from the row.
            this.InitializeComponent();

            // Storing only the DWG row leaves m_odrExportDXFSetting null, which makes
            // On_btnOK_Click call Save_DWGExportSettings.
            m_odrExportDWGSetting = pRow;
            m_odfRevitDocFunctions = pRevitDocFunctions;

            // Reads the names of the export setups saved in the document; they are only offered as
            // a starting point and are never written to the row.
            System.Collections.Generic.List<string> liExportSetupNames = ExportDWG.GetDWGExportSettingsNames(pRevitDocFunctions.AccessDocument(), false);
            this.ddlExportSetupNames.Items.Clear();
            // With at least one setup, a blank entry goes first so the picker can rest on an item
            // that means "none chosen". For example, setups "A" and "B" give the items "", "A",
            // "B".
            if (liExportSetupNames.Count > 0)
            {
                // The blank entry at index 0 is also where
                // On_ddlExportSetupNames_SelectedIndexChanged returns the selection after each
                // use, so picking the same setup again still counts as a change.
                this.ddlExportSetupNames.Items.Add(string.Empty);
                foreach (string strExportSetupName in liExportSetupNames)
                {this.ddlExportSetupNames.Items.Add(strExportSetupName);}
                this.lblPrepopulateWithExportSetup.Enabled = true;
                this.ddlExportSetupNames.Enabled = true;
                // Because the SelectedIndexChanged handler is already wired, this selection runs
                // it; the handler ignores the blank text and does nothing further.
                this.ddlExportSetupNames.SelectedIndex = 0;
            }//if (liExportSetupNames.Count > 0)
            else
            {
                // With no setups, a single placeholder line is shown, and both the picker and its
                // label are disabled so the user cannot choose it.
                this.ddlExportSetupNames.Items.Add(@"<No Export Setups available in document>"); //DNT//
                this.ddlExportSetupNames.SelectedIndex = 0;
                this.lblPrepopulateWithExportSetup.Enabled = false;
                this.ddlExportSetupNames.Enabled = false;
            }//else if (liExportSetupNames.Count <= 0)

            // Loads the row's stored values into the controls only after the setup list is filled,
            // so these values are what the user sees first.
            this.InitControlsForCustom(pRow.CustomSettingPropOverrideEnumValue, pRow.CustomSettingLayerMapping,
                                       pRow.CustomSettingLineScalingEnumValue, pRow.CustomSettingTextTreatmentEnumValue,
                                       pRow.CustomSettingAutoCADFileVersionEnumValue, pRow.CustomSettingLinetypesFileName,
                                       pRow.CustomSettingHatchPatternsFileName, pRow.CustomSettingColorModeEnumValue,
                                       pRow.CustomSettingExportOfSolidsEnumValue, pRow.CustomSettingTargetUnitEnumValue,
                                       pRow.CustomSettingSharedCoords, pRow.CustomSettingExportingAreas,
                                       pRow.CustomSettingHideScopeBoxes, pRow.CustomSettingHideReferencePlanes,
                                       pRow.CustomSettingHideUnreferencedViewTags, pRow.CustomSettingPreserveCoincidentLines,
                                       pRow.CustomSettingMarkNonplotLayers, pRow.CustomSettingNonplotSuffix);
        }//frmExportSettingsDWGDXFCustom(pRow, pRevitDocFunctions)

        /// <summary>
        /// Opens the dialog for a DXF settings row. It follows the same steps as the DWG
        /// constructor, except that InitializeComponent runs before the null checks.
        /// </summary>
        public frmExportSettingsDWGDXFCustom(TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDS.ExportDXFSettingRow pRow, RevitDocumentFunctions pRevitDocFunctions)
        : base()
        {
            this.InitializeComponent();

            if (pRow == null)
            {throw new ArgumentNullException(@"pRow");} //DNT//
            if (pRevitDocFunctions == null)
            {throw new ArgumentNullException(@"pRevitDocFunctions");} //DNT//

            // Cancel is the starting result until On_btnOK_Click succeeds.
            DialogResult = DialogResult.Cancel;

            // Leaving m_odrExportDWGSetting null sends the OK button to Save_DXFExportSettings.
            m_odrExportDXFSetting = pRow;
            m_odfRevitDocFunctions = pRevitDocFunctions;

            // The picker is filled from the document's DWG export setups in the DXF case as well,
            // and a chosen setup is applied from a DWGExportOptions object.
            System.Collections.Generic.List<string> liExportSetupNames = ExportDWG.GetDWGExportSettingsNames(pRevitDocFunctions.AccessDocument(), false);
            this.ddlExportSetupNames.Items.Clear();
            if (liExportSetupNames.Count > 0)
            {
                this.ddlExportSetupNames.Items.Add(string.Empty);
                foreach (string strExportSetupName in liExportSetupNames)
                {this.ddlExportSetupNames.Items.Add(strExportSetupName);}
                this.lblPrepopulateWithExportSetup.Enabled = true;
                this.ddlExportSetupNames.Enabled = true;
                this.ddlExportSetupNames.SelectedIndex = 0;
            }//if (liExportSetupNames.Count > 0)
            else
            {
                this.ddlExportSetupNames.Items.Add(@"<No Export Setups available in document>"); //DNT//
                this.ddlExportSetupNames.SelectedIndex = 0;
                this.lblPrepopulateWithExportSetup.Enabled = false;
                this.ddlExportSetupNames.Enabled = false;
            }//else if (liExportSetupNames.Count <= 0)

            // Copies the DXF row's stored values into the controls, in the same parameter order as
            // the DWG constructor.
            this.InitControlsForCustom(pRow.CustomSettingPropOverrideEnumValue, pRow.CustomSettingLayerMapping,
                           pRow.CustomSettingLineScalingEnumValue, pRow.CustomSettingTextTreatmentEnumValue,
                           pRow.CustomSettingAutoCADFileVersionEnumValue, pRow.CustomSettingLinetypesFileName,
                           pRow.CustomSettingHatchPatternsFileName, pRow.CustomSettingColorModeEnumValue,
                           pRow.CustomSettingExportOfSolidsEnumValue, pRow.CustomSettingTargetUnitEnumValue,
                           pRow.CustomSettingSharedCoords, pRow.CustomSettingExportingAreas,
                           pRow.CustomSettingHideScopeBoxes, pRow.CustomSettingHideReferencePlanes,
                           pRow.CustomSettingHideUnreferencedViewTags, pRow.CustomSettingPreserveCoincidentLines,
                           pRow.CustomSettingMarkNonplotLayers, pRow.CustomSettingNonplotSuffix);
        }//frmExportSettingsDWGDXFCustom(pRow, pRevitDocFunctions)
        #endregion Constructors
        
        #region Private/Internal Functions
        #region Initialization Functions
        /// <summary>
        /// Sets every control from raw stored values. The stored integers are cast to the Revit
        /// enums, and drop-down entries are matched by their display strings. Both constructors
        /// call this method, and so does the export-setup handler, which makes it the single place
        /// where stored values turn into control state. A value with no matching entry leaves that
        /// drop-down with no selection. Color mode, solids, units or coordinate values that no case
        /// covers leave the matching radio buttons as they were.
        /// </summary>
        private void InitControlsForCustom(int pPropOverrideEnumValue,
                                           string pLayerMapping, int pLineScaleEnumValue,
                                           int pTextTreatmentEnumValue, int pFileVersionEnumValue,
                                           string pLinetypesFileName, string pHatchPatternsFileName,
                                           int pColorModeEnumValue, int pExportSolidsEnumValue,
                                           int pUnitTypeEnumValue, bool pUseSharedCoords,
                                           bool pExportingAreas, bool pHideScopeBoxes,
                                           bool pHideRefPlanes, bool pHideUnrefViewTags,
                                           bool pPreserveCoincidentLines, bool pMarkNonPlottingLayers,
                                           string pNonPlottingSuffix)
        {
            // Each drop-down is filled with the same pattern: itemCounter tracks the index of the
            // item just added, and selIndex keeps the index of the last item whose text matched,
            // staying -1 if none did.
            int itemCounter, selIndex;

            // Clearing the items first lets this method run again, from the export-setup handler,
            // without duplicating entries.
            this.ddlLayerProperties.Items.Clear();
            itemCounter = -1;
            selIndex = -1;
            // Stays empty if the stored integer does not convert to a PropOverrideMode, so in that
            // case no option matches and nothing is selected.
            string strLayerPropsOverride = string.Empty;

            PropOverrideMode? enumPropsOverride = VectorExportCustomSettingsUtils.GetPropOverrideModeFromEnumValue(pPropOverrideEnumValue);
            if (enumPropsOverride != null)
            { strLayerPropsOverride = VectorExportCustomSettingsUtils.GetPropOverrideModeStringFromEnumValue((PropOverrideMode)enumPropsOverride); }
            // For example, with options "X", "Y", "Z" and a stored mode whose string is "Y",
            // itemCounter takes the values 0, 1, 2 and selIndex ends at 1.
            foreach (string strOption in VectorExportCustomSettingsUtils.CreatePropOverrideModeNamesFromCombinedList())
            {
                itemCounter++;
                this.ddlLayerProperties.Items.Add(strOption);
                if (strOption == strLayerPropsOverride)
                { selIndex = itemCounter; }
            }//foreach (strOption in VectorExportCustomSettingsUtils.DropDownListLayerPropertiesOverrideOptions)
            // Applying the index only when it is 0 or more avoids an ArgumentOutOfRangeException
            // for -1 on a freshly cleared list, and leaves no selection.
            if (selIndex >= 0)
            { this.ddlLayerProperties.SelectedIndex = selIndex; }

            this.ddlLayerMapping.Items.Clear();
            itemCounter = -1;
            selIndex = -1;
            // The drop-down shows display names, but the row stores values, so each display name
            // is turned back into its value before it is compared with pLayerMapping.
            foreach (string strOption in VectorExportCustomSettingsUtils.CreateCustomFileDisplayNameDataSource(false))
            {
                itemCounter++;
                this.ddlLayerMapping.Items.Add(strOption);
                if (pLayerMapping == VectorExportCustomSettingsUtils.GetCustomFileValueFromDisplayName(strOption))
                { selIndex = itemCounter; }
            }//foreach (strOption in VectorExportCustomSettingsUtils.Get_LayerNameMappingsFileList(false))
            if (selIndex >= 0)
            { this.ddlLayerMapping.SelectedIndex = selIndex; }
            
            // A stored mapping that is not one of the listed values is treated as a path to a user
            // file: the path box and browse button are enabled and the path is shown in the box.
            if (!(VectorExportCustomSettingsUtils.CreateCustomFileValueDataSource(true).Contains(pLayerMapping)))
            {
                this.tbLayerMapFile.Enabled = true;
                this.btnBrowseForLayerMappingFile.Enabled = true;
                this.tbLayerMapFile.Text = pLayerMapping;
                // Setting Text on this drop-down-list style combo selects the item whose text is
                // Custom, and that raises On_ddlLayerMapping_SelectedIndexChanged, which keeps the
                // path controls enabled.
                this.ddlLayerMapping.Text = @"Custom"; //DNT//
            }

            this.ddlLineScaling.Items.Clear();
            selIndex = -1;
            itemCounter = -1;
            // The stored integer is cast straight to LineScaling, so the helper's string for that
            // value decides whether any entry matches.
            string strLineScaleSelection = VectorExportCustomSettingsUtils.GetLineScalingStringFromEnumValue((LineScaling)pLineScaleEnumValue);
            foreach (string strOption in VectorExportCustomSettingsUtils.CreateLineScalingNamesFromCombinedList())
            {
                itemCounter++;
                this.ddlLineScaling.Items.Add(strOption);
                if (strOption == strLineScaleSelection)
                { selIndex = itemCounter; }
            }//foreach (strOption in VectorExportCustomSettingsUtils.DropDownListLineScaleOptions)
            if (selIndex >= 0)
            {this.ddlLineScaling.SelectedIndex = selIndex;}

            this.ddlTextTreatment.Items.Clear();
            selIndex = -1;
            itemCounter = -1;
            // Same matching pattern as line scaling, using TextTreatment strings.
            string strTextTreatSelect = VectorExportCustomSettingsUtils.GetTextTreatmentStringFromEnumValue((TextTreatment)pTextTreatmentEnumValue);
            foreach (string strOption in VectorExportCustomSettingsUtils.CreateTextTreatmentNamesFromCombinedList())
            {
                itemCounter++;
                this.ddlTextTreatment.Items.Add(strOption);
                if (strOption == strTextTreatSelect)
                {selIndex = itemCounter;}
            }//foreach (strOption in VectorExportCustomSettingsUtils.DropDownListTextTreatmentOptions)
            if (selIndex >= 0)
            {this.ddlTextTreatment.SelectedIndex = selIndex;}

            this.ddlFileVersion.Items.Clear();
            selIndex = -1;
            itemCounter = -1;
            // The file-version list and the selected string both come from ExportDWG. If they do
            // not match, ddlFileVersion stays blank, and On_btnOK_Click then refuses to save.
            string strACADFileOption = ExportDWG.DWGExportACADVersionToString((ACADVersion)pFileVersionEnumValue);
            foreach (string strOption in ExportDWG.GetDWGExportACADVersions())
            { itemCounter++; this.ddlFileVersion.Items.Add(strOption); if (strOption == strACADFileOption) { selIndex = itemCounter; } }
            if (selIndex >= 0)
            { this.ddlFileVersion.SelectedIndex = selIndex; }

            // The file paths are shown as stored; they are not checked here, only on OK (hatch
            // patterns) or never (linetypes).
            this.tbLineTypesFile.Text = pLinetypesFileName;

            this.tbPatternsFile.Text = pHatchPatternsFileName;

            // Color mode 0 maps to Solid by Category and 1 to Black and White, the same numbers
            // Save_DWGExportSettings and Save_DXFExportSettings write back.
            if (pColorModeEnumValue == 0) { this.rbSolidByCategory.Checked = true; }

            if (pColorModeEnumValue == 1) { this.rbBlackAndWhite.Checked = true; }

            // Export of solids 0 maps to Polymesh and 1 to ACIS Solids, matching the save methods.
            if (pExportSolidsEnumValue == 0) { this.rbExportSolidsAsPolylines.Checked = true; }

            if (pExportSolidsEnumValue == 1) { this.rbACIS_SAT.Checked = true; }


            // Only the five ExportUnit members listed here check a button; any other unit leaves
            // the Units group unchanged.
            switch ((ExportUnit)pUnitTypeEnumValue)
            {
                case ExportUnit.Meter:
                    this.rbSaveAsMeters.Checked = true;
                    break;
                case ExportUnit.Centimeter:
                    this.rbSaveAsCentimeters.Checked = true;
                    break;
                case ExportUnit.Millimeter:
                    this.rbSaveAsMillimeters.Checked = true;
                    break;
                case ExportUnit.Inch:
                    this.rbSaveAsInches.Checked = true;
                    break;
                case ExportUnit.Foot:
                    this.rbSaveAsFeet.Checked = true;
                    break;
            }//switch ((ExportUnit)pUnitTypeEnumValue)

            // A single bool chooses between the two coordinate buttons, so exactly one of them
            // ends up checked.
            if (pUseSharedCoords)
            { this.rbUseSharedCoordinates.Checked = true; }
            else
            { this.rbUseInternalCoordinates.Checked = true; }

            this.cbExportingAreas.Checked = pExportingAreas;

            this.cbHideScopeBoxes.Checked = pHideScopeBoxes;

            this.cbHideRefPlanes.Checked = pHideRefPlanes;

            this.cbHideUnrefViewTags.Checked = pHideUnrefViewTags;

            this.cbPreserveCoincidentLines.Checked = pPreserveCoincidentLines;

            this.cbMarkNonPlottingLayers.Checked = pMarkNonPlottingLayers;

            // A null suffix from the row or the options would simply show as an empty box, because
            // TextBox.Text treats null as empty.
            this.tbNonPlottingSuffix.Text = pNonPlottingSuffix;
        }//InitControlsForCustom(...)
        #endregion Initialization Functions

        #region Control Event Handlers
        /// <summary>
        /// Validates the inputs, then writes the controls into the row and closes. Each failed
        /// check shows a message and returns with the dialog still open and the row untouched.
        /// </summary>
        private void On_btnOK_Click(object sender, System.EventArgs e)
        {
            // A blank version means InitControlsForCustom found no matching entry and the user has
            // not picked one.
            if (string.IsNullOrWhiteSpace(this.ddlFileVersion.Text))
            {
                System.Windows.Forms.MessageBox.Show(this, @"Error: Missing AutoCAD File Version selection.", //DNT//
                                              @"Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;//return;
            }//if (string.IsNullOrWhiteSpace(this.ddlFileVersion.Text))

            // The version text must also convert back to an ACADVersion, because the save methods
            // store its integer value.
            ACADVersion? enumACADVer = ExportDWG.ConvertToACADVersion(this.ddlFileVersion.Text);
            if ((enumACADVer == null))
            {
                string strMessage = string.Format(@"Error: '{0}' is not a valid AutoCAD File Version.", this.ddlFileVersion.Text); //DNT//
                System.Windows.Forms.MessageBox.Show(this, strMessage, //DNT//
                                              @"Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;//return;
            }//if (enumACADVer == null)

            // A blank value for the selected layer-mapping entry means the mapping has to come
            // from the path in tbLayerMapFile.
            string strLayerMapping = VectorExportCustomSettingsUtils.GetCustomFileValueFromDisplayName(this.ddlLayerMapping.Text);
            if (string.IsNullOrWhiteSpace(strLayerMapping))
            {
                // An empty path is a hard error, because the row would otherwise receive no
                // mapping at all.
                if (string.IsNullOrWhiteSpace(this.tbLayerMapFile.Text))
                {
                    System.Windows.Forms.MessageBox.Show(this, @"Error: Layer Mapping file not specified." + Environment.NewLine + Environment.NewLine +
                                                               @"Specify layer mapping file in 'Layer Settings' group.", //DNT//
                                                  @"Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;//return;
                }

                // A path to a file that does not exist is only a warning; choosing OK keeps the
                // path and choosing Cancel returns to the dialog.
                if (!File.Exists(this.tbLayerMapFile.Text))
                {
                    string strMessage = string.Format(@"The file '{0}' does not exist on disk." + Environment.NewLine + Environment.NewLine + "Are you sure you want to keep this setting?", this.tbLayerMapFile.Text); //DNT//
                    if (System.Windows.Forms.MessageBox.Show(this, strMessage,
                                                             @"Warning", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                    { return; }//if (System.Windows.Forms.MessageBox.Show(this, strMessage 
                }

                // The typed path replaces the blank value and is what the save method stores.
                strLayerMapping = this.tbLayerMapFile.Text;
            }
            // The hatch-pattern file is checked only when a path is given; an empty path is
            // accepted as it is.
            if ((!(string.IsNullOrWhiteSpace(this.tbPatternsFile.Text))) && (!(File.Exists(this.tbPatternsFile.Text))))
            {
                string strMessage = string.Format(@"The file {0} does not exist on disk." + Environment.NewLine + Environment.NewLine + "Are you sure you want to keep this setting?", this.tbPatternsFile.Text); //DNT//
                if (System.Windows.Forms.MessageBox.Show(this, strMessage,
                                                         @"Warning", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                { return; }//if (System.Windows.Forms.MessageBox.Show(this, strMessage 
            }//if ((!(string.IsNullOrWhiteSpace(this.tbPatternsFile.Text))) ...

            // Exactly one row field is non-null, set by whichever constructor was used.
            if (this.m_odrExportDWGSetting != null)
            { this.Save_DWGExportSettings(strLayerMapping); }
            else
            { this.Save_DXFExportSettings(strLayerMapping); }

            // OK is set only after the row has been written, so a caller that sees OK can read the
            // updated row.
            DialogResult = DialogResult.OK;
            this.Close();
        }//On_btnOK_Click(...)
        
        /// <summary>
        /// Closes without touching either row, so the caller's data keeps its previous values.
        /// </summary>
        private void On_btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }//On_btnCancel_Click(...)

        /// <summary>
        /// Enables the path box and browse button only while the entry whose text is Custom is
        /// selected. Choosing another entry disables them but leaves the typed path in place.
        /// </summary>
        private void On_ddlLayerMapping_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The check compares the visible text, so the entry's text must stay exactly
                // Custom for this to work.
                if (this.ddlLayerMapping.Text == @"Custom") //DNT//
                {
                    this.tbLayerMapFile.Enabled = true;
                    this.btnBrowseForLayerMappingFile.Enabled = true;
                }
                else
                {
                    this.tbLayerMapFile.Enabled = false;
                    this.btnBrowseForLayerMappingFile.Enabled = false;
                }
            }//try
            catch (System.Exception ex)
            {TELBEZO.RET.PlotterAndExporter.Common.HandleUnanticipatedException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name, this);}
        }//On_ddlLayerMapping_SelectedIndexChanged(...)

        /// <summary>
        /// Lets the user pick a .txt layer-mapping file and puts the chosen path into
        /// tbLayerMapFile. Canceling the picker leaves the box unchanged.
        /// </summary>
        private void On_btnBrowseForLayerMappingFile_Click(object sender, System.EventArgs e)
        {
            try 
            {
                // The dialog object is reused on every click, so its filter and title are set
                // again each time.
                odlgOpenLayerMappingFile.Filter = @"Layer Mapping Files (*.txt)|*.txt"; //DNT//
                odlgOpenLayerMappingFile.Title = @"Select Layer Mapping File"; //DNT//
                odlgOpenLayerMappingFile.Multiselect = false;

                // The default folder is built from the common application-data folder plus a year
                // value; it is used only if that folder exists.
                string strLayerMappingFileFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TELBEZO SOFTWARE\TELBEZO " + TELBEZO.RET.PlotterAndExporter.Common.Get_ApplicationYear());
                if (Directory.Exists(strLayerMappingFileFolder))
                {odlgOpenLayerMappingFile.InitialDirectory = strLayerMappingFileFolder;}

                // An existing path in the box takes precedence: its folder becomes the starting
                // folder if it exists, and the path itself is preselected.
                if (!string.IsNullOrWhiteSpace(this.tbLayerMapFile.Text))
                {
                    // Path.GetDirectoryName can throw on a malformed path; the catch below routes
                    // that to HandleUnanticipatedException instead of crashing the dialog.
                    if (Directory.Exists(Path.GetDirectoryName(this.tbLayerMapFile.Text)))
                    {odlgOpenLayerMappingFile.InitialDirectory = Path.GetDirectoryName(this.tbLayerMapFile.Text);}
                    odlgOpenLayerMappingFile.FileName = this.tbLayerMapFile.Text;
                }//if (!string.IsNullOrWhiteSpace(this.tbLayerMapFile.Text))
                
                // On Cancel the method returns early so the current text is kept.
                if (odlgOpenLayerMappingFile.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                {return;}//if (odlgOpenLayerMappingFile.ShowDialog(this) == DialogResult.Cancel)

                this.tbLayerMapFile.Text = odlgOpenLayerMappingFile.FileName;
            }//try 
            catch (System.Exception ex)
            {TELBEZO.RET.PlotterAndExporter.Common.HandleUnanticipatedException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name, this);}
        }//On_btnBrowseForLayerMappingFile_Click(...)

        /// <summary>
        /// Lets the user pick a .LIN linetypes file, with the same folder-choice order as the
        /// layer-mapping browse: the common documents subfolder first, then the folder of the path
        /// already typed.
        /// </summary>
        private void On_btnBrowseForLineTypesFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                odlgOpenLineTypesFile.Filter = @"Linetypes Files (*.LIN)|*.LIN"; //DNT//
                odlgOpenLineTypesFile.Title = @"Select .LIN Linetypes File"; //DNT//
                odlgOpenLineTypesFile.Multiselect = false;

                // Starts from the common documents folder given by Common, not the
                // application-data folder used for layer mapping.
                string strLinetypesFileFolder = Path.Combine(TELBEZO.RET.PlotterAndExporter.Common.Get_CommonDocumentsFolder(), @"TELBEZO SOFTWARE\TELBEZO");
                if (Directory.Exists(strLinetypesFileFolder))
                {odlgOpenLineTypesFile.InitialDirectory = strLinetypesFileFolder;}

                // A path already in the box overrides the default folder and is preselected.
                if (!string.IsNullOrWhiteSpace(this.tbLineTypesFile.Text))
                {
                    if (Directory.Exists(Path.GetDirectoryName(this.tbLineTypesFile.Text)))
                    {odlgOpenLineTypesFile.InitialDirectory = Path.GetDirectoryName(this.tbLineTypesFile.Text);}
                    odlgOpenLineTypesFile.FileName = this.tbLineTypesFile.Text;
                }//if (!string.IsNullOrWhiteSpace(this.tbLineTypesFile.Text))

                // Canceling keeps the current linetypes path.
                if (odlgOpenLineTypesFile.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                {return;}//if (odlgOpenLineTypesFile.ShowDialog(this) == DialogResult.Cancel)

                this.tbLineTypesFile.Text = odlgOpenLineTypesFile.FileName;
            }//try
            catch (System.Exception ex)
            {TELBEZO.RET.PlotterAndExporter.Common.HandleUnanticipatedException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name, this);}
        }//On_btnBrowseForLineTypesFile_Click(...)

        /// <summary>
        /// Lets the user pick a .PAT hatch-pattern file, with the same folder-choice order as the
        /// linetypes browse.
        /// </summary>
        private void On_btnBrowseForPatternsFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                odlgOpenPatternsFile.Filter = @"Hatch Pattern Files (*.PAT)|*.PAT"; //DNT//
                odlgOpenPatternsFile.Title = @"Select .PAT Hatch Patterns File"; //DNT//
                odlgOpenPatternsFile.Multiselect = false;

                // Shares the default folder used for linetypes files.
                string strHatchPatternsFileFolder = Path.Combine(TELBEZO.RET.PlotterAndExporter.Common.Get_CommonDocumentsFolder(), @"TELBEZO SOFTWARE\TELBEZO");
                if (Directory.Exists(strHatchPatternsFileFolder))
                { this.odlgOpenPatternsFile.InitialDirectory = strHatchPatternsFileFolder; }

                // A path already in the box overrides the default folder and is preselected.
                if (!string.IsNullOrWhiteSpace(this.tbPatternsFile.Text))
                {
                    if (Directory.Exists(Path.GetDirectoryName(this.tbPatternsFile.Text)))
                    {odlgOpenPatternsFile.InitialDirectory = Path.GetDirectoryName(this.tbPatternsFile.Text);}
                    odlgOpenPatternsFile.FileName = this.tbPatternsFile.Text;
                }//if (!string.IsNullOrWhiteSpace(this.tbPatternsFile.Text))

                if (odlgOpenPatternsFile.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                {return;}//if (odlgOpenPatternsFile.ShowDialog(this) == DialogResult.Cancel)

                this.tbPatternsFile.Text = odlgOpenPatternsFile.FileName;
            }//try
            catch (System.Exception ex)
            {TELBEZO.RET.PlotterAndExporter.Common.HandleUnanticipatedException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name, this);}
        }//On_btnBrowseForPatternsFile_Click(...)

        /// <summary>
        /// Writes every control's value into the DXF row, mirroring Save_DWGExportSettings field
        /// for field. A drop-down whose text does not convert, or a radio group with nothing
        /// checked, leaves that field at its previous value.
        /// </summary>
        private void Save_DXFExportSettings(string pStrLayerMapping)
        {
            // PropOverrideMode is written only when the selected text converts; an empty selection
            // keeps the stored integer.
            PropOverrideMode? enumOverride = VectorExportCustomSettingsUtils.GetPropOverrideModeFromName(this.ddlLayerProperties.Text);
            if (enumOverride != null)
            { this.m_odrExportDXFSetting.CustomSettingPropOverrideEnumValue = (int)enumOverride; }
            // The layer mapping comes already resolved from On_btnOK_Click, as either a listed
            // value or the typed file path.
            this.m_odrExportDXFSetting.CustomSettingLayerMapping = pStrLayerMapping;

            LineScaling? enumLineScaling = VectorExportCustomSettingsUtils.GetLineScalingFromName(this.ddlLineScaling.Text);
            if (enumLineScaling != null)
            {this.m_odrExportDXFSetting.CustomSettingLineScalingEnumValue = (int)enumLineScaling;}

            TextTreatment? enumTextTreatment = VectorExportCustomSettingsUtils.GetTextTreatmentFromName(this.ddlTextTreatment.Text);
            if (enumTextTreatment != null)
            {this.m_odrExportDXFSetting.CustomSettingTextTreatmentEnumValue = (int)enumTextTreatment;}

            // On_btnOK_Click has already checked this conversion, so a value is expected here.
            ACADVersion? enumACADVer = ExportDWG.ConvertToACADVersion(this.ddlFileVersion.Text);
            if (enumACADVer != null)
            {this.m_odrExportDXFSetting.CustomSettingAutoCADFileVersionEnumValue = (int)enumACADVer;}

            // File paths are stored exactly as typed, including empty strings.
            this.m_odrExportDXFSetting.CustomSettingLinetypesFileName = this.tbLineTypesFile.Text;

            this.m_odrExportDXFSetting.CustomSettingHatchPatternsFileName = this.tbPatternsFile.Text;

            // These checks write 0 or 1, matching the color-mode numbers InitControlsForCustom
            // reads.
            if (this.rbSolidByCategory.Checked) { this.m_odrExportDXFSetting.CustomSettingColorModeEnumValue = 0; }

            if (this.rbBlackAndWhite.Checked) { this.m_odrExportDXFSetting.CustomSettingColorModeEnumValue = 1; }

            if (this.rbExportSolidsAsPolylines.Checked) { this.m_odrExportDXFSetting.CustomSettingExportOfSolidsEnumValue = 0; }

            if (this.rbACIS_SAT.Checked) { this.m_odrExportDXFSetting.CustomSettingExportOfSolidsEnumValue = 1; }


            // Only the checked unit button writes its ExportUnit value, cast to int for storage.
            if (this.rbSaveAsMeters.Checked) { this.m_odrExportDXFSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Meter; }

            if (this.rbSaveAsCentimeters.Checked) { this.m_odrExportDXFSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Centimeter; }

            if (this.rbSaveAsMillimeters.Checked) { this.m_odrExportDXFSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Millimeter; }

            if (this.rbSaveAsInches.Checked) { this.m_odrExportDXFSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Inch; }

            if (this.rbSaveAsFeet.Checked) { this.m_odrExportDXFSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Foot; }


            // Two separate checks mean that if neither coordinate button is checked, the stored
            // flag stays as it was.
            if (this.rbUseSharedCoordinates.Checked)
            { this.m_odrExportDXFSetting.CustomSettingSharedCoords = true; }

            if (this.rbUseInternalCoordinates.Checked)
            { this.m_odrExportDXFSetting.CustomSettingSharedCoords = false; }

            // Each check box maps directly to a bool column.
            this.m_odrExportDXFSetting.CustomSettingExportingAreas = this.cbExportingAreas.Checked;

            this.m_odrExportDXFSetting.CustomSettingHideScopeBoxes = this.cbHideScopeBoxes.Checked;

            this.m_odrExportDXFSetting.CustomSettingHideReferencePlanes = this.cbHideRefPlanes.Checked;

            this.m_odrExportDXFSetting.CustomSettingHideUnreferencedViewTags = this.cbHideUnrefViewTags.Checked;

            this.m_odrExportDXFSetting.CustomSettingPreserveCoincidentLines = this.cbPreserveCoincidentLines.Checked;

            this.m_odrExportDXFSetting.CustomSettingMarkNonplotLayers = this.cbMarkNonPlottingLayers.Checked;
            // The suffix is stored even when marking non-plot layers is off.
            this.m_odrExportDXFSetting.CustomSettingNonplotSuffix = this.tbNonPlottingSuffix.Text;
        }

        /// <summary>
        /// Writes every control's value into the DWG row, using the same rules and numbers as
        /// Save_DXFExportSettings: unconvertible drop-down text and unchecked radio groups leave
        /// the stored values unchanged.
        /// </summary>
        private void Save_DWGExportSettings(string pStrLayerMapping)
        {
            // PropOverrideMode is written only when the selected text converts.
            PropOverrideMode? enumOverride = VectorExportCustomSettingsUtils.GetPropOverrideModeFromName(this.ddlLayerProperties.Text);
            if (enumOverride != null)
            { this.m_odrExportDWGSetting.CustomSettingPropOverrideEnumValue = (int)enumOverride; }
            // The layer mapping is the value resolved by On_btnOK_Click.
            this.m_odrExportDWGSetting.CustomSettingLayerMapping = pStrLayerMapping;

            LineScaling? enumLineScaling = VectorExportCustomSettingsUtils.GetLineScalingFromName(this.ddlLineScaling.Text);
            if (enumLineScaling != null)
            {this.m_odrExportDWGSetting.CustomSettingLineScalingEnumValue = (int)enumLineScaling;}

            TextTreatment? enumTextTreatment = VectorExportCustomSettingsUtils.GetTextTreatmentFromName(this.ddlTextTreatment.Text);
            if (enumTextTreatment != null)
            {this.m_odrExportDWGSetting.CustomSettingTextTreatmentEnumValue = (int)enumTextTreatment;}

            ACADVersion? enumACADVer = ExportDWG.ConvertToACADVersion(this.ddlFileVersion.Text);
            if (enumACADVer != null)
            {this.m_odrExportDWGSetting.CustomSettingAutoCADFileVersionEnumValue = (int)enumACADVer;}

            this.m_odrExportDWGSetting.CustomSettingLinetypesFileName = this.tbLineTypesFile.Text;

            this.m_odrExportDWGSetting.CustomSettingHatchPatternsFileName = this.tbPatternsFile.Text;

            // The 0 and 1 values here must match InitControlsForCustom so the settings load back
            // the same way.
            if (this.rbSolidByCategory.Checked) { this.m_odrExportDWGSetting.CustomSettingColorModeEnumValue = 0; }

            if (this.rbBlackAndWhite.Checked) { this.m_odrExportDWGSetting.CustomSettingColorModeEnumValue = 1; }

            if (this.rbExportSolidsAsPolylines.Checked) { this.m_odrExportDWGSetting.CustomSettingExportOfSolidsEnumValue = 0; }

            if (this.rbACIS_SAT.Checked) { this.m_odrExportDWGSetting.CustomSettingExportOfSolidsEnumValue = 1; }


            if (this.rbSaveAsMeters.Checked) { this.m_odrExportDWGSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Meter; }

            if (this.rbSaveAsCentimeters.Checked) { this.m_odrExportDWGSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Centimeter; }

            if (this.rbSaveAsMillimeters.Checked) { this.m_odrExportDWGSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Millimeter; }

            if (this.rbSaveAsInches.Checked) { this.m_odrExportDWGSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Inch; }

            if (this.rbSaveAsFeet.Checked) { this.m_odrExportDWGSetting.CustomSettingTargetUnitEnumValue = (int)ExportUnit.Foot; }


            // If neither coordinate button is checked, the stored value is left unchanged.
            if (this.rbUseSharedCoordinates.Checked)
            { this.m_odrExportDWGSetting.CustomSettingSharedCoords = true; }

            if (this.rbUseInternalCoordinates.Checked)
            { this.m_odrExportDWGSetting.CustomSettingSharedCoords = false; }

            this.m_odrExportDWGSetting.CustomSettingExportingAreas = this.cbExportingAreas.Checked;

            this.m_odrExportDWGSetting.CustomSettingHideScopeBoxes = this.cbHideScopeBoxes.Checked;

            this.m_odrExportDWGSetting.CustomSettingHideReferencePlanes = this.cbHideRefPlanes.Checked;

            this.m_odrExportDWGSetting.CustomSettingHideUnreferencedViewTags = this.cbHideUnrefViewTags.Checked;

            this.m_odrExportDWGSetting.CustomSettingPreserveCoincidentLines = this.cbPreserveCoincidentLines.Checked;

            this.m_odrExportDWGSetting.CustomSettingMarkNonplotLayers = this.cbMarkNonPlottingLayers.Checked;
            this.m_odrExportDWGSetting.CustomSettingNonplotSuffix = this.tbNonPlottingSuffix.Text;
        }//Save_DWGExportSettings(...)

        /// <summary>
        /// Applies a document export setup to the controls after the user confirms, then returns
        /// the picker to its blank first entry. Nothing is written to the row until OK is pressed.
        /// </summary>
        private void On_ddlExportSetupNames_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The blank entry, including the reset at the end of this method, is skipped so
                // that resetting never asks for confirmation.
                if (!string.IsNullOrWhiteSpace(this.ddlExportSetupNames.Text))
                {
                    // Looks up the chosen setup's options in the document by name.
                    DWGExportOptions odwgExportOptions = ExportDWG.GetDWGExportSettings(m_odfRevitDocFunctions.AccessDocument(), this.ddlExportSetupNames.Text, null);
                    // A null result skips the prompt, and the picker is simply reset below.
                    if (odwgExportOptions != null)
                    {
                        string strMessage = string.Format(@"Using the layer information and other settings from export setup '{0}' will overwrite all of the current settings in this window.", this.ddlExportSetupNames.Text); //DNT//
                        // Answering No leaves every control unchanged.
                        if (System.Windows.Forms.MessageBox.Show(this, strMessage, @"Confirm Overwrite Current Settings", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                        {
                            // Resetting to index 0 raises this handler again, but the blank text
                            // stops that second call at the first check.
                            this.ddlExportSetupNames.SelectedIndex = 0;
                            return;//return;
                        }

                        // The enum members of DWGExportOptions are cast to int so they go through
                        // the same conversions as values stored in the row. Radio groups whose
                        // value no case covers keep their current state.
                        this.InitControlsForCustom((int)odwgExportOptions.PropOverrides, odwgExportOptions.LayerMapping,
                               (int)odwgExportOptions.LineScaling, (int)odwgExportOptions.TextTreatment,
                               (int)odwgExportOptions.FileVersion, odwgExportOptions.LinetypesFileName,
                               odwgExportOptions.HatchPatternsFileName, (int)odwgExportOptions.Colors,
                               (int)odwgExportOptions.ExportOfSolids, (int)odwgExportOptions.TargetUnit,
                               odwgExportOptions.SharedCoords, odwgExportOptions.ExportingAreas,
                               odwgExportOptions.HideScopeBox, odwgExportOptions.HideReferencePlane,
                               odwgExportOptions.HideUnreferenceViewTags, odwgExportOptions.PreserveCoincidentLines,
                               odwgExportOptions.MarkNonplotLayers, odwgExportOptions.NonplotSuffix);
                    }//if (odwgExportOptions != null)
                }//if (!string.IsNullOrWhiteSpace(this.ddlExportSetupNames.Text))
                // Returning to the blank entry lets the same setup be chosen again later, because
                // that will count as a new selection change.
                this.ddlExportSetupNames.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            { TELBEZO.RET.PlotterAndExporter.Common.HandleUnanticipatedException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name, this); }
        }//On_ddlExportSetupNames_SelectedIndexChanged(...)
        #endregion Control Event Handlers
        #endregion Private/Internal Functions

        #region Protected Functions
        /// <summary>
        /// Disposes the container of non-control components along with the form when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {components.Dispose();}

            base.Dispose(disposing);
        }//Dispose()
        #endregion Protected Functions

        #region Private/Internal Fields
        /// <summary>
        /// Container for components; it stays null here because InitializeComponent never assigns
        /// it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The controls below are created and laid out by InitializeComponent; the methods above
        /// refer to them by these names.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbBlackAndWhite;
        private System.Windows.Forms.RadioButton rbSolidByCategory;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox gbMiscellaneousSettings;
        private System.Windows.Forms.CheckBox cbHideScopeBoxes;
        private System.Windows.Forms.CheckBox cbPreserveCoincidentLines;
        private System.Windows.Forms.CheckBox cbHideRefPlanes;
        private System.Windows.Forms.CheckBox cbHideUnrefViewTags;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnBrowseForPatternsFile;
        private System.Windows.Forms.TextBox tbPatternsFile;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox ddlLayerMapping;
        private System.Windows.Forms.Button btnBrowseForLayerMappingFile;
        private System.Windows.Forms.ComboBox ddlLayerProperties;
        private System.Windows.Forms.TextBox tbLayerMapFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowseForLineTypesFile;
        private System.Windows.Forms.ComboBox ddlLineScaling;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tbLineTypesFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox ddlTextTreatment;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.RadioButton rbACIS_SAT;
        private System.Windows.Forms.RadioButton rbExportSolidsAsPolylines;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbSaveAsMillimeters;
        private System.Windows.Forms.RadioButton rbSaveAsCentimeters;
        private System.Windows.Forms.RadioButton rbSaveAsInches;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rbSaveAsMeters;
        private System.Windows.Forms.RadioButton rbSaveAsFeet;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton rbUseSharedCoordinates;
        private System.Windows.Forms.RadioButton rbUseInternalCoordinates;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox cbMarkNonPlottingLayers;
        private System.Windows.Forms.CheckBox cbExportingAreas;
        private System.Windows.Forms.TextBox tbNonPlottingSuffix;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox ddlFileVersion;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// The three file dialogs are reused across clicks; each browse handler sets its filter,
        /// title and starting folder before showing it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog odlgOpenLayerMappingFile;
        private System.Windows.Forms.OpenFileDialog odlgOpenPatternsFile;
        private System.Windows.Forms.OpenFileDialog odlgOpenLineTypesFile;
        /// <summary>
        /// Picker of document export setups, filled by the constructors and handled by
        /// On_ddlExportSetupNames_SelectedIndexChanged. Its SelectedIndexChanged handler is wired
        /// here, so selections made from code also raise it.
        /// </summary>
        private System.Windows.Forms.ComboBox ddlExportSetupNames;
        private System.Windows.Forms.Label lblPrepopulateWithExportSetup;
        #endregion Private/Internal Fields

        #region Component Designer Functions
        /// <summary>
        /// Creates the controls, places them in their group boxes with fixed positions, anchors and
        /// tab order, and wires the button, browse and selection handlers. It must run before
        /// anything reads or sets a control, and layout is suspended while the form is built.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsDWGDXFCustom));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbBlackAndWhite = new System.Windows.Forms.RadioButton();
            this.rbSolidByCategory = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.gbMiscellaneousSettings = new System.Windows.Forms.GroupBox();
            this.ddlFileVersion = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbNonPlottingSuffix = new System.Windows.Forms.TextBox();
            this.cbMarkNonPlottingLayers = new System.Windows.Forms.CheckBox();
            this.cbExportingAreas = new System.Windows.Forms.CheckBox();
            this.cbHideScopeBoxes = new System.Windows.Forms.CheckBox();
            this.cbPreserveCoincidentLines = new System.Windows.Forms.CheckBox();
            this.cbHideRefPlanes = new System.Windows.Forms.CheckBox();
            this.cbHideUnrefViewTags = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnBrowseForPatternsFile = new System.Windows.Forms.Button();
            this.tbPatternsFile = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ddlLayerMapping = new System.Windows.Forms.ComboBox();
            this.btnBrowseForLayerMappingFile = new System.Windows.Forms.Button();
            this.ddlLayerProperties = new System.Windows.Forms.ComboBox();
            this.tbLayerMapFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowseForLineTypesFile = new System.Windows.Forms.Button();
            this.ddlLineScaling = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbLineTypesFile = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ddlTextTreatment = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.rbACIS_SAT = new System.Windows.Forms.RadioButton();
            this.rbExportSolidsAsPolylines = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbSaveAsMillimeters = new System.Windows.Forms.RadioButton();
            this.rbSaveAsCentimeters = new System.Windows.Forms.RadioButton();
            this.rbSaveAsInches = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.rbSaveAsMeters = new System.Windows.Forms.RadioButton();
            this.rbSaveAsFeet = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.rbUseSharedCoordinates = new System.Windows.Forms.RadioButton();
            this.rbUseInternalCoordinates = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.odlgOpenLayerMappingFile = new System.Windows.Forms.OpenFileDialog();
            this.odlgOpenPatternsFile = new System.Windows.Forms.OpenFileDialog();
            this.odlgOpenLineTypesFile = new System.Windows.Forms.OpenFileDialog();
            this.ddlExportSetupNames = new System.Windows.Forms.ComboBox();
            this.lblPrepopulateWithExportSetup = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.gbMiscellaneousSettings.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbBlackAndWhite);
            this.groupBox3.Controls.Add(this.rbSolidByCategory);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Location = new System.Drawing.Point(12, 323);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(269, 85);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Colors";
            // 
            // rbBlackAndWhite
            // 
            this.rbBlackAndWhite.AutoSize = true;
            this.rbBlackAndWhite.Location = new System.Drawing.Point(21, 59);
            this.rbBlackAndWhite.Name = "rbBlackAndWhite";
            this.rbBlackAndWhite.Size = new System.Drawing.Size(139, 17);
            this.rbBlackAndWhite.TabIndex = 2;
            this.rbBlackAndWhite.TabStop = true;
            this.rbBlackAndWhite.Text = "Black and White";
            this.rbBlackAndWhite.UseVisualStyleBackColor = true;
            // 
            // rbSolidByCategory
            // 
            this.rbSolidByCategory.AutoSize = true;
            this.rbSolidByCategory.Location = new System.Drawing.Point(21, 36);
            this.rbSolidByCategory.Name = "rbSolidByCategory";
            this.rbSolidByCategory.Size = new System.Drawing.Size(135, 17);
            this.rbSolidByCategory.TabIndex = 1;
            this.rbSolidByCategory.TabStop = true;
            this.rbSolidByCategory.Text = "Solid by Category";
            this.rbSolidByCategory.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 19);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(85, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Color Mode:";
            // 
            // gbMiscellaneousSettings
            // 
            this.gbMiscellaneousSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMiscellaneousSettings.Controls.Add(this.ddlFileVersion);
            this.gbMiscellaneousSettings.Controls.Add(this.label22);
            this.gbMiscellaneousSettings.Controls.Add(this.tbNonPlottingSuffix);
            this.gbMiscellaneousSettings.Controls.Add(this.cbMarkNonPlottingLayers);
            this.gbMiscellaneousSettings.Controls.Add(this.cbExportingAreas);
            this.gbMiscellaneousSettings.Controls.Add(this.cbHideScopeBoxes);
            this.gbMiscellaneousSettings.Controls.Add(this.cbPreserveCoincidentLines);
            this.gbMiscellaneousSettings.Controls.Add(this.cbHideRefPlanes);
            this.gbMiscellaneousSettings.Controls.Add(this.cbHideUnrefViewTags);
            this.gbMiscellaneousSettings.Location = new System.Drawing.Point(12, 530);
            this.gbMiscellaneousSettings.Name = "gbMiscellaneousSettings";
            this.gbMiscellaneousSettings.Size = new System.Drawing.Size(576, 142);
            this.gbMiscellaneousSettings.TabIndex = 10;
            this.gbMiscellaneousSettings.TabStop = false;
            this.gbMiscellaneousSettings.Text = "Miscellaneous Settings";
            // 
            // ddlFileVersion
            // 
            this.ddlFileVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlFileVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlFileVersion.FormattingEnabled = true;
            this.ddlFileVersion.Location = new System.Drawing.Point(381, 86);
            this.ddlFileVersion.Name = "ddlFileVersion";
            this.ddlFileVersion.Size = new System.Drawing.Size(189, 21);
            this.ddlFileVersion.TabIndex = 8;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(275, 88);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(100, 13);
            this.label22.TabIndex = 7;
            this.label22.Text = "AutoCAD File Version:";
            // 
            // tbNonPlottingSuffix
            // 
            this.tbNonPlottingSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNonPlottingSuffix.Location = new System.Drawing.Point(275, 42);
            this.tbNonPlottingSuffix.Name = "tbNonPlottingSuffix";
            this.tbNonPlottingSuffix.Size = new System.Drawing.Size(295, 20);
            this.tbNonPlottingSuffix.TabIndex = 6;
            // 
            // cbMarkNonPlottingLayers
            // 
            this.cbMarkNonPlottingLayers.AutoSize = true;
            this.cbMarkNonPlottingLayers.Location = new System.Drawing.Point(275, 19);
            this.cbMarkNonPlottingLayers.Name = "cbMarkNonPlottingLayers";
            this.cbMarkNonPlottingLayers.Size = new System.Drawing.Size(281, 17);
            this.cbMarkNonPlottingLayers.TabIndex = 5;
            this.cbMarkNonPlottingLayers.Text = "Mark Non-Plotting Layer Names";
            this.cbMarkNonPlottingLayers.UseVisualStyleBackColor = true;
            // 
            // cbExportingAreas
            // 
            this.cbExportingAreas.AutoSize = true;
            this.cbExportingAreas.Location = new System.Drawing.Point(10, 19);
            this.cbExportingAreas.Name = "cbExportingAreas";
            this.cbExportingAreas.Size = new System.Drawing.Size(234, 17);
            this.cbExportingAreas.TabIndex = 0;
            this.cbExportingAreas.Text = "Export Schedule Data in Files of Category Area";
            this.cbExportingAreas.UseVisualStyleBackColor = true;
            // 
            // cbHideScopeBoxes
            // 
            this.cbHideScopeBoxes.AutoSize = true;
            this.cbHideScopeBoxes.Location = new System.Drawing.Point(10, 42);
            this.cbHideScopeBoxes.Name = "cbHideScopeBoxes";
            this.cbHideScopeBoxes.Size = new System.Drawing.Size(111, 17);
            this.cbHideScopeBoxes.TabIndex = 1;
            this.cbHideScopeBoxes.Text = "Hide Scope Boxes";
            this.cbHideScopeBoxes.UseVisualStyleBackColor = true;
            // 
            // cbPreserveCoincidentLines
            // 
            this.cbPreserveCoincidentLines.AutoSize = true;
            this.cbPreserveCoincidentLines.Location = new System.Drawing.Point(10, 111);
            this.cbPreserveCoincidentLines.Name = "cbPreserveCoincidentLines";
            this.cbPreserveCoincidentLines.Size = new System.Drawing.Size(240, 17);
            this.cbPreserveCoincidentLines.TabIndex = 4;
            this.cbPreserveCoincidentLines.Text = "Preserves All Duplicate Entities During Translation";
            this.cbPreserveCoincidentLines.UseVisualStyleBackColor = true;
            // 
            // cbHideRefPlanes
            // 
            this.cbHideRefPlanes.AutoSize = true;
            this.cbHideRefPlanes.Location = new System.Drawing.Point(10, 65);
            this.cbHideRefPlanes.Name = "cbHideRefPlanes";
            this.cbHideRefPlanes.Size = new System.Drawing.Size(130, 17);
            this.cbHideRefPlanes.TabIndex = 2;
            this.cbHideRefPlanes.Text = "Hide Reference Planes";
            this.cbHideRefPlanes.UseVisualStyleBackColor = true;
            // 
            // cbHideUnrefViewTags
            // 
            this.cbHideUnrefViewTags.AutoSize = true;
            this.cbHideUnrefViewTags.Location = new System.Drawing.Point(10, 88);
            this.cbHideUnrefViewTags.Name = "cbHideUnrefViewTags";
            this.cbHideUnrefViewTags.Size = new System.Drawing.Size(162, 17);
            this.cbHideUnrefViewTags.TabIndex = 3;
            this.cbHideUnrefViewTags.Text = "Hide Unreferenced View Tags";
            this.cbHideUnrefViewTags.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.btnBrowseForPatternsFile);
            this.groupBox4.Controls.Add(this.tbPatternsFile);
            this.groupBox4.Location = new System.Drawing.Point(12, 215);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(576, 46);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Hatch Patterns";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(133, 22);
            this.label7.TabIndex = 0;
            this.label7.Text = "Hatch Patterns File:";
            // 
            // btnBrowseForPatternsFile
            // 
            this.btnBrowseForPatternsFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseForPatternsFile.Location = new System.Drawing.Point(495, 14);
            this.btnBrowseForPatternsFile.Name = "btnBrowseForPatternsFile";
            this.btnBrowseForPatternsFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseForPatternsFile.TabIndex = 2;
            this.btnBrowseForPatternsFile.Text = "Browse...";
            this.btnBrowseForPatternsFile.UseVisualStyleBackColor = true;
            this.btnBrowseForPatternsFile.Click += new System.EventHandler(this.On_btnBrowseForPatternsFile_Click);
            // 
            // tbPatternsFile
            // 
            this.tbPatternsFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPatternsFile.Location = new System.Drawing.Point(153, 16);
            this.tbPatternsFile.Name = "tbPatternsFile";
            this.tbPatternsFile.Size = new System.Drawing.Size(336, 20);
            this.tbPatternsFile.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.ddlLayerMapping);
            this.groupBox6.Controls.Add(this.btnBrowseForLayerMappingFile);
            this.groupBox6.Controls.Add(this.ddlLayerProperties);
            this.groupBox6.Controls.Add(this.tbLayerMapFile);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.label34);
            this.groupBox6.Location = new System.Drawing.Point(12, 38);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(576, 98);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Layer Settings";
            // 
            // ddlLayerMapping
            // 
            this.ddlLayerMapping.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlLayerMapping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLayerMapping.FormattingEnabled = true;
            this.ddlLayerMapping.Location = new System.Drawing.Point(153, 43);
            this.ddlLayerMapping.Name = "ddlLayerMapping";
            this.ddlLayerMapping.Size = new System.Drawing.Size(417, 21);
            this.ddlLayerMapping.TabIndex = 3;
            this.ddlLayerMapping.SelectedIndexChanged += new System.EventHandler(this.On_ddlLayerMapping_SelectedIndexChanged);
            // 
            // btnBrowseForLayerMappingFile
            // 
            this.btnBrowseForLayerMappingFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseForLayerMappingFile.Enabled = false;
            this.btnBrowseForLayerMappingFile.Location = new System.Drawing.Point(495, 68);
            this.btnBrowseForLayerMappingFile.Name = "btnBrowseForLayerMappingFile";
            this.btnBrowseForLayerMappingFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseForLayerMappingFile.TabIndex = 5;
            this.btnBrowseForLayerMappingFile.Text = "Browse...";
            this.btnBrowseForLayerMappingFile.UseVisualStyleBackColor = true;
            this.btnBrowseForLayerMappingFile.Click += new System.EventHandler(this.On_btnBrowseForLayerMappingFile_Click);
            // 
            // ddlLayerProperties
            // 
            this.ddlLayerProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlLayerProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLayerProperties.FormattingEnabled = true;
            this.ddlLayerProperties.Location = new System.Drawing.Point(153, 16);
            this.ddlLayerProperties.Name = "ddlLayerProperties";
            this.ddlLayerProperties.Size = new System.Drawing.Size(417, 21);
            this.ddlLayerProperties.TabIndex = 1;
            // 
            // tbLayerMapFile
            // 
            this.tbLayerMapFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLayerMapFile.Enabled = false;
            this.tbLayerMapFile.Location = new System.Drawing.Point(153, 70);
            this.tbLayerMapFile.Name = "tbLayerMapFile";
            this.tbLayerMapFile.Size = new System.Drawing.Size(336, 20);
            this.tbLayerMapFile.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(138, 23);
            this.label2.TabIndex = 0;
            this.label2.Text = "Layer Properties:";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(7, 46);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(144, 18);
            this.label34.TabIndex = 2;
            this.label34.Text = "Layer Conversion:";
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox10.Controls.Add(this.label1);
            this.groupBox10.Controls.Add(this.btnBrowseForLineTypesFile);
            this.groupBox10.Controls.Add(this.ddlLineScaling);
            this.groupBox10.Controls.Add(this.label26);
            this.groupBox10.Controls.Add(this.tbLineTypesFile);
            this.groupBox10.Location = new System.Drawing.Point(12, 142);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(576, 67);
            this.groupBox10.TabIndex = 3;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Lines";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Linetypes File:";
            // 
            // btnBrowseForLineTypesFile
            // 
            this.btnBrowseForLineTypesFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseForLineTypesFile.Location = new System.Drawing.Point(495, 38);
            this.btnBrowseForLineTypesFile.Name = "btnBrowseForLineTypesFile";
            this.btnBrowseForLineTypesFile.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseForLineTypesFile.TabIndex = 4;
            this.btnBrowseForLineTypesFile.Text = "Browse...";
            this.btnBrowseForLineTypesFile.UseVisualStyleBackColor = true;
            this.btnBrowseForLineTypesFile.Click += new System.EventHandler(this.On_btnBrowseForLineTypesFile_Click);
            // 
            // ddlLineScaling
            // 
            this.ddlLineScaling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlLineScaling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlLineScaling.FormattingEnabled = true;
            this.ddlLineScaling.Location = new System.Drawing.Point(153, 13);
            this.ddlLineScaling.Name = "ddlLineScaling";
            this.ddlLineScaling.Size = new System.Drawing.Size(417, 21);
            this.ddlLineScaling.TabIndex = 1;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(7, 16);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(93, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Line Scaling:";
            // 
            // tbLineTypesFile
            // 
            this.tbLineTypesFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLineTypesFile.Location = new System.Drawing.Point(153, 40);
            this.tbLineTypesFile.Name = "tbLineTypesFile";
            this.tbLineTypesFile.Size = new System.Drawing.Size(336, 20);
            this.tbLineTypesFile.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ddlTextTreatment);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(12, 267);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 50);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Text";
            // 
            // ddlTextTreatment
            // 
            this.ddlTextTreatment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlTextTreatment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTextTreatment.FormattingEnabled = true;
            this.ddlTextTreatment.Location = new System.Drawing.Point(153, 19);
            this.ddlTextTreatment.Name = "ddlTextTreatment";
            this.ddlTextTreatment.Size = new System.Drawing.Size(417, 21);
            this.ddlTextTreatment.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(142, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Text Treatment:";
            // 
            // groupBox11
            // 
            this.groupBox11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox11.Controls.Add(this.rbACIS_SAT);
            this.groupBox11.Controls.Add(this.rbExportSolidsAsPolylines);
            this.groupBox11.Controls.Add(this.label9);
            this.groupBox11.Location = new System.Drawing.Point(287, 323);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(301, 85);
            this.groupBox11.TabIndex = 7;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Solids";
            // 
            // rbACIS_SAT
            // 
            this.rbACIS_SAT.AutoSize = true;
            this.rbACIS_SAT.Location = new System.Drawing.Point(20, 59);
            this.rbACIS_SAT.Name = "rbACIS_SAT";
            this.rbACIS_SAT.Size = new System.Drawing.Size(78, 17);
            this.rbACIS_SAT.TabIndex = 2;
            this.rbACIS_SAT.TabStop = true;
            this.rbACIS_SAT.Text = "ACIS Solids";
            this.rbACIS_SAT.UseVisualStyleBackColor = true;
            // 
            // rbExportSolidsAsPolylines
            // 
            this.rbExportSolidsAsPolylines.AutoSize = true;
            this.rbExportSolidsAsPolylines.Location = new System.Drawing.Point(20, 36);
            this.rbExportSolidsAsPolylines.Name = "rbExportSolidsAsPolylines";
            this.rbExportSolidsAsPolylines.Size = new System.Drawing.Size(70, 17);
            this.rbExportSolidsAsPolylines.TabIndex = 1;
            this.rbExportSolidsAsPolylines.TabStop = true;
            this.rbExportSolidsAsPolylines.Text = "Polymesh";
            this.rbExportSolidsAsPolylines.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(173, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Export Solids As:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbSaveAsMillimeters);
            this.groupBox2.Controls.Add(this.rbSaveAsCentimeters);
            this.groupBox2.Controls.Add(this.rbSaveAsInches);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.rbSaveAsMeters);
            this.groupBox2.Controls.Add(this.rbSaveAsFeet);
            this.groupBox2.Location = new System.Drawing.Point(12, 414);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 110);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Units";
            // 
            // rbSaveAsMillimeters
            // 
            this.rbSaveAsMillimeters.AutoSize = true;
            this.rbSaveAsMillimeters.Location = new System.Drawing.Point(134, 83);
            this.rbSaveAsMillimeters.Name = "rbSaveAsMillimeters";
            this.rbSaveAsMillimeters.Size = new System.Drawing.Size(68, 17);
            this.rbSaveAsMillimeters.TabIndex = 5;
            this.rbSaveAsMillimeters.TabStop = true;
            this.rbSaveAsMillimeters.Text = "Millimeter";
            this.rbSaveAsMillimeters.UseVisualStyleBackColor = true;
            // 
            // rbSaveAsCentimeters
            // 
            this.rbSaveAsCentimeters.AutoSize = true;
            this.rbSaveAsCentimeters.Location = new System.Drawing.Point(134, 60);
            this.rbSaveAsCentimeters.Name = "rbSaveAsCentimeters";
            this.rbSaveAsCentimeters.Size = new System.Drawing.Size(75, 17);
            this.rbSaveAsCentimeters.TabIndex = 4;
            this.rbSaveAsCentimeters.TabStop = true;
            this.rbSaveAsCentimeters.Text = "Centimeter";
            this.rbSaveAsCentimeters.UseVisualStyleBackColor = true;
            // 
            // rbSaveAsInches
            // 
            this.rbSaveAsInches.AutoSize = true;
            this.rbSaveAsInches.Location = new System.Drawing.Point(21, 60);
            this.rbSaveAsInches.Name = "rbSaveAsInches";
            this.rbSaveAsInches.Size = new System.Drawing.Size(46, 17);
            this.rbSaveAsInches.TabIndex = 2;
            this.rbSaveAsInches.TabStop = true;
            this.rbSaveAsInches.Text = "Inch";
            this.rbSaveAsInches.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(90, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Output Units:";
            // 
            // rbSaveAsMeters
            // 
            this.rbSaveAsMeters.AutoSize = true;
            this.rbSaveAsMeters.Location = new System.Drawing.Point(134, 37);
            this.rbSaveAsMeters.Name = "rbSaveAsMeters";
            this.rbSaveAsMeters.Size = new System.Drawing.Size(52, 17);
            this.rbSaveAsMeters.TabIndex = 3;
            this.rbSaveAsMeters.TabStop = true;
            this.rbSaveAsMeters.Text = "Meter";
            this.rbSaveAsMeters.UseVisualStyleBackColor = true;
            // 
            // rbSaveAsFeet
            // 
            this.rbSaveAsFeet.AutoSize = true;
            this.rbSaveAsFeet.Location = new System.Drawing.Point(21, 37);
            this.rbSaveAsFeet.Name = "rbSaveAsFeet";
            this.rbSaveAsFeet.Size = new System.Drawing.Size(46, 17);
            this.rbSaveAsFeet.TabIndex = 1;
            this.rbSaveAsFeet.TabStop = true;
            this.rbSaveAsFeet.Text = "Foot";
            this.rbSaveAsFeet.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.rbUseSharedCoordinates);
            this.groupBox5.Controls.Add(this.rbUseInternalCoordinates);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Location = new System.Drawing.Point(287, 414);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(301, 110);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Coordinates";
            // 
            // rbUseSharedCoordinates
            // 
            this.rbUseSharedCoordinates.AutoSize = true;
            this.rbUseSharedCoordinates.Location = new System.Drawing.Point(20, 60);
            this.rbUseSharedCoordinates.Name = "rbUseSharedCoordinates";
            this.rbUseSharedCoordinates.Size = new System.Drawing.Size(59, 17);
            this.rbUseSharedCoordinates.TabIndex = 2;
            this.rbUseSharedCoordinates.TabStop = true;
            this.rbUseSharedCoordinates.Text = "Shared Coordinates";
            this.rbUseSharedCoordinates.UseVisualStyleBackColor = true;
            // 
            // rbUseInternalCoordinates
            // 
            this.rbUseInternalCoordinates.AutoSize = true;
            this.rbUseInternalCoordinates.Location = new System.Drawing.Point(20, 37);
            this.rbUseInternalCoordinates.Name = "rbUseInternalCoordinates";
            this.rbUseInternalCoordinates.Size = new System.Drawing.Size(95, 17);
            this.rbUseInternalCoordinates.TabIndex = 1;
            this.rbUseInternalCoordinates.TabStop = true;
            this.rbUseInternalCoordinates.Text = "Internal Coordinates";
            this.rbUseInternalCoordinates.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(123, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Export Coordinates Using:";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(514, 678);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.On_btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(433, 678);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.On_btnOK_Click);
            // 
            // odlgOpenLayerMappingFile
            // 
            this.odlgOpenLayerMappingFile.FileName = "txtABC";
            // 
            // odlgOpenPatternsFile
            // 
            this.odlgOpenPatternsFile.FileName = "txtABC";
            // 
            // odlgOpenLineTypesFile
            // 
            this.odlgOpenLineTypesFile.FileName = "txtABC";
            // 
            // ddlExportSetupNames
            // 
            this.ddlExportSetupNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddlExportSetupNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlExportSetupNames.Enabled = false;
            this.ddlExportSetupNames.FormattingEnabled = true;
            this.ddlExportSetupNames.Location = new System.Drawing.Point(201, 10);
            this.ddlExportSetupNames.Name = "ddlExportSetupNames";
            this.ddlExportSetupNames.Size = new System.Drawing.Size(243, 21);
            this.ddlExportSetupNames.TabIndex = 1;
            this.ddlExportSetupNames.SelectedIndexChanged += new System.EventHandler(this.On_ddlExportSetupNames_SelectedIndexChanged);
            // 
            // lblPrepopulateWithExportSetup
            // 
            this.lblPrepopulateWithExportSetup.AutoSize = true;
            this.lblPrepopulateWithExportSetup.Enabled = false;
            this.lblPrepopulateWithExportSetup.Location = new System.Drawing.Point(138, 13);
            this.lblPrepopulateWithExportSetup.Name = "lblPrepopulateWithExportSetup";
            this.lblPrepopulateWithExportSetup.Size = new System.Drawing.Size(57, 13);
            this.lblPrepopulateWithExportSetup.TabIndex = 0;
            this.lblPrepopulateWithExportSetup.Text = "Export Set:";
            // 
            // frmExportSettingsDWGDXFCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 709);
            this.Controls.Add(this.ddlExportSetupNames);
            this.Controls.Add(this.lblPrepopulateWithExportSetup);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbMiscellaneousSettings);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(616, 748);
            this.Name = "frmExportSettingsDWGDXFCustom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select File Name and Folder";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbMiscellaneousSettings.ResumeLayout(false);
            this.gbMiscellaneousSettings.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }//InitializeComponent()
        #endregion Component Designer Functions
    }//frmExportSettingsDWGDXFCustom
}//TELBEZO.RET.PlotterAndExporter
