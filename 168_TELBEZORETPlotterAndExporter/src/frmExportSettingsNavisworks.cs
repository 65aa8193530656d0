#region File Details
///////////////////////////////////////////////////////////////////////////////
// frmExportSettingsNavisworks.cs
///////////////////////////////////////////////////////////////////////////////
#endregion

#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using TELBEZO.RET.PlotterAndExporter.UserControls;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;

#endregion

namespace TELBEZO.RET.PlotterAndExporter
{
    #region «Class» frmExportSettingsNavisworks

    ///------------------------------------------------------------------------------
    /// <summary>
    /// Implements the Export Settings for Navisworks.
    /// </summary>
    ///------------------------------------------------------------------------------
    internal partial class frmExportSettingsNavisworks : Form
    {
        #region Constructors

        #region Public Constructors

        ///------------------------------------------------------------------------------
        /// <overloads>Initializes a new instance of the frmExportSettingsNavisworks class.</overloads>
        /// <summary>
        /// Initializes a new instance of the frmExportSettingsNavisworks class.
        /// </summary>
        /// <param name="plotAndExportConfigRow">Plot and Export Config object</param>
        /// <param name="revitDocumentFunctions">Revit Document Functions object</param>
        /// <param name="sLastUsedFileNameDateFormat">Last used file name date time format</param>
        /// <param name="sDefaultLocation">Default path</param>
        /// <param name="exportNavisworksSettingID">The GUID of the 
        /// ExportNavisworksSetting (row) that is edited by this form.
        /// </param>
        ///------------------------------------------------------------------------------
        public frmExportSettingsNavisworks(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow,
            RevitDocumentFunctions revitDocumentFunctions,
            string sLastUsedFileNameDateFormat, string sDefaultLocation,
            Guid exportNavisworksSettingID)
        {
            #region Initialize Form

            InitializeComponent();

            // set return value:                
            DialogResult = DialogResult.Cancel;

            #endregion

            #region Check Arguments

            if (plotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }

            if (revitDocumentFunctions == null)
            {
                throw new ArgumentNullException("revitDocumentFunctions");
            }

            #endregion

            #region Initialize Locals

            // The GUID is kept rather than the row so each load, save and validation pass can look
            // the row up again in whichever config row it is given, live or copied.
            m_ExportNavisworksSettingID = exportNavisworksSettingID;
            m_PlotAndExportConfigRow = plotAndExportConfigRow;
            m_RevitDocumentFunctions = revitDocumentFunctions;
            // Stored first and replaced below when blank, so every later file-name example and
            // default uses a non-blank date format.
            m_sLastUsedFileNameDateFormat = sLastUsedFileNameDateFormat;
            m_sDefaultLocation = sDefaultLocation;

            #endregion

            #region Validate Locals

            if (string.IsNullOrWhiteSpace(sLastUsedFileNameDateFormat))
            {
                m_sLastUsedFileNameDateFormat = DateFormats.GetDefaultDateFormat();
            }

            #endregion

            #region Configure Form

            // Removes the second tab of the embedded file-name control before any of its settings
            // are pushed in; this needs at least two tab pages, or RemoveAt throws
            // ArgumentOutOfRangeException.
            m_DocumentOptionFileNameConfig.tbctlMain.TabPages.RemoveAt(1);            

            // Both combo boxes are filled with readable names, and SetControlsWithModelSettings
            // later finds the stored choice by comparing these strings exactly, so the helper's
            // list and single-name lookup must produce the same text.
            m_cmbNavissworksSelectionSet.Items.Clear();

            foreach (string s in ExportNavisworks.GetNavisworksParametersReadableNameList())
            {
                m_cmbNavissworksSelectionSet.Items.Add(s);
            }

            m_cmbNavissworksCoordinatesSystem.Items.Clear();

            foreach (string s in ExportNavisworks.GetNavisworksCoordinatesReadableNameList())
            {
                m_cmbNavissworksCoordinatesSystem.Items.Add(s);
            }
            #endregion
            
            #region REVIT is remaining unimplemented at version 20

            // These controls are hidden, but the faceting text box is still filled here and later
            // overwritten from the row, so it always holds formatted text.
            m_chkConvertLights.Visible = false;
            m_pnlExportNavisworksFacetingFactor.Visible = false;
            m_tbxExportNavisworksFacetingFactor.Visible = false;
            m_tbxExportNavisworksFacetingFactor.Text = ExportSettingsText.DefaultExportNavisworksFacetingFactor;
            

            #endregion            
        }

        #endregion

        #endregion

        #region Methods

        #region Private Methods

        ///------------------------------------------------------------------------------        
        /// <summary>
        /// Sets the controls with related model settings.
        /// </summary>
        /// <param name="plotAndExportConfigRow">Plot and Export Config object</param>
        ///------------------------------------------------------------------------------
        private void SetControlsWithModelSettings(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow)
        {
            #region Check Arguments

            if (plotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }

            #endregion

            #region Declarations

            // Fetches the one Navisworks setting row with this form's GUID from the given config
            // row; every read below comes from this row.
            PlotterAndExporterDS.ExportNavisworksSettingRow drExportNavisworksSetting =
               plotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(m_ExportNavisworksSettingID);

            string sExportFormatDisplayName =
                ExportFormatUtils.GetDisplayName(ExportFormat.Navisworks) + ExportSettingsText.ExportFormatSettings;

            int iIndex;
            int iFoundIndex;

            #endregion

            #region Set controls with Navisworks Parameters

            // Both counters start at -1 and iIndex is raised before each comparison, so it equals
            // the current item's position; for example, a match on the third item gives iIndex 0,
            // 1, 2 and iFoundIndex 2.
            iIndex = -1;
            iFoundIndex = -1;

            // The stored integer is turned into a nullable enum value; when the helper returns
            // null the search is skipped and the first item is selected below.
            NavisworksParameters? myNavisworksParameters = ExportNavisworks.GetNavisworksParametersEnumValue(drExportNavisworksSetting.ParametersEnumValue);

            if (myNavisworksParameters != null)
            {              
                string sItemText = ExportNavisworks.GetNavisworksParametersReadableName(myNavisworksParameters.Value);

                foreach (string s in this.m_cmbNavissworksSelectionSet.Items)
                {
                    iIndex++;

                    if (s == sItemText)
                    {
                        iFoundIndex = iIndex;
                        break;
                    }
                    
                }
            }

            if (iFoundIndex != -1)
            {                
                m_cmbNavissworksSelectionSet.SelectedIndex = iFoundIndex;
            }
            else
            {                
                // Fallback when the stored value is unknown or not in the list; setting index 0
                // throws if the combo box is empty.
                m_cmbNavissworksSelectionSet.SelectedIndex = 0;
            }            

            #endregion

            #region Set controls with Navisworks Coordinates

            // Same search as above, reset for the coordinates combo box.
            iIndex = -1;
            iFoundIndex = -1;

            NavisworksCoordinates? myNavisworksCoordinates = ExportNavisworks.GetNavisworksCoordinatesEnumValue(drExportNavisworksSetting.CoordinatesEnumValue);

            if (myNavisworksCoordinates != null)
            {
                string sItemText = ExportNavisworks.GetNavisworksCoordinatesReadableName(myNavisworksCoordinates.Value);

                foreach (string s in this.m_cmbNavissworksCoordinatesSystem.Items)
                {
                    iIndex++;

                    if (s == sItemText)
                    {
                        iFoundIndex = iIndex;
                        break;
                    }

                }
            }

            if (iFoundIndex != -1)
            {                
                m_cmbNavissworksCoordinatesSystem.SelectedIndex = iFoundIndex;
            }
            else
            {                
                // Same fallback to the first entry as for the parameters combo box.
                m_cmbNavissworksCoordinatesSystem.SelectedIndex = 0;
            }

            #endregion    

            #region Set controls with other Navisworks settings

            m_tbxDocumentLocation.Text = drExportNavisworksSetting.ExportToFolder;
            m_chkCreateDateStampedSubfolder.Checked = drExportNavisworksSetting.CreateDateStampedSubfolder;
            m_chkCreateTimeStampedSubfolder.Checked = drExportNavisworksSetting.CreateTimeStampedSubfolder;
            m_chkExportParts.Checked = drExportNavisworksSetting.ExportParts;
            m_chkExportElementIDs.Checked = drExportNavisworksSetting.ExportElementIDs;
            m_chkExportElementProperties.Checked = drExportNavisworksSetting.ConvertElementProperties;
            m_chkExportLinks.Checked = drExportNavisworksSetting.ExportLinks;
            m_chkExportRoomsAttributes.Checked = drExportNavisworksSetting.ExportRoomAsAttribute;
            m_chkExportURLs.Checked = drExportNavisworksSetting.ExportURLs;

            // A null ConvertLights column is written back into the row as true. This changes the
            // row it was given, the live one when called from Shown, before the user saves or
            // cancels.
            if (drExportNavisworksSetting.IsConvertLightsNull())
            {
                drExportNavisworksSetting.ConvertLights = true;
            }

            m_chkConvertLights.Checked = drExportNavisworksSetting.ConvertLights;
            m_chkDivideFileIntoLevels.Checked = drExportNavisworksSetting.DivideFileIntoLevels;
            m_chkExportRoomGeometry.Checked = drExportNavisworksSetting.ExportRoomGeometry;
            m_chkFindMissingMaterials.Checked = drExportNavisworksSetting.FindMissingMaterials;
            // The faceting factor is shown with the shared format string from ExportSettingsText.
            m_tbxExportNavisworksFacetingFactor.Text = drExportNavisworksSetting.FacetingFactor.ToString(ExportSettingsText.m_sExportNavisworksFacetingFactorFormatString);

            //controls for making sure a view is available before we export...
            bool bIsFauxViewNeeded = false;

            // No view rows means only combined output exists, so the combine option is chosen and
            // a faux view row is requested from the file-name control. Setting Checked raises that
            // radio's CheckedChanged handler, which restores the control's defaults. Because
            // SetControls runs after this, the saved naming values replace those defaults.
            if (drExportNavisworksSetting.GetExportNavisworksViewRows().Length == 0)
            {
                bIsFauxViewNeeded = true;
                m_rbtnCombineIntoOneFile.Checked = true;
            }
            else
            {
                m_rbtnMakeSeparateFileForEachView.Checked = true;
            }

            //top-level output file settings

            string sFileExtension =
                ExportFormatUtils.GetFileExtension(ExportFormat.Navisworks);

            // Receives the log that SetControls returns through its out parameter.
            EventLoggingDS dsLog = null;

            // Default top-level naming parameters are built from the date format chosen in the
            // constructor.
            List<FileNamingParameter> alFileNameParams =
                m_RevitDocumentFunctions.GetDefaultFileNamingParameters(m_sLastUsedFileNameDateFormat);

            //view file settings

            List<FileNamingParameter> alViewFileNameParams =
                drExportNavisworksSetting.GetExportNavisworksViewFileNamingParameters(true);

            // The saved view naming parameters get file-name examples generated with the same date
            // format before they reach the control.
            m_RevitDocumentFunctions.GenerateFileNameExamples(alViewFileNameParams,
                    m_sLastUsedFileNameDateFormat);

            //combined file settings

            List<FileNamingParameter> alCombinedFileNameParams =
                new List<FileNamingParameter>();

            // The saved combined parameters go in as the "for memory" list, while the list passed
            // just before it starts empty.
            List<FileNamingParameter> alCombinedFileNameParamsForMemory =
                drExportNavisworksSetting.GetExportNavisworksCombinedFileNamingParameters(true);

            // Examples are generated for the saved combined list the same way as for the view
            // list.
            m_RevitDocumentFunctions.GenerateFileNameExamples(alCombinedFileNameParamsForMemory,
                    m_sLastUsedFileNameDateFormat);

            //placeholder for when we do sheets

            m_DocumentOptionFileNameConfig.SetControls(
            m_RevitDocumentFunctions.GetViewFileNamingParameters(),
            m_RevitDocumentFunctions.GetCombinedFileNamingParameters(),
            alFileNameParams,
            alViewFileNameParams,
            alCombinedFileNameParams, alCombinedFileNameParamsForMemory,
            bIsFauxViewNeeded, //should faux view row be added so that combined file is based on faux view?
            drExportNavisworksSetting.ViewFileNameSeparator,
            drExportNavisworksSetting.ViewFileNameCustomText1,
            drExportNavisworksSetting.ViewFileNameCustomText2,
            drExportNavisworksSetting.ViewFileNameAppendDateTime,
            ExportSettingsText.DefaultSheetFileNameSeparator,
            string.Empty,
            string.Empty, false,
            drExportNavisworksSetting.CombinedFileNameSeparator,
            drExportNavisworksSetting.CombinedFileNameCustomText1,
            drExportNavisworksSetting.CombinedFileNameCustomText2,
            drExportNavisworksSetting.CombinedFileNameAppendDateTime,
            sFileExtension,
            m_sLastUsedFileNameDateFormat,
            m_sDefaultLocation,
            sExportFormatDisplayName + ExportSettingsText.BatchMappingCharts,
            sExportFormatDisplayName + ExportSettingsText.LayerPresentationChartsNative,
            sExportFormatDisplayName + ExportSettingsText.PropertyMappingChartsNative,
            out dsLog);
            #endregion
        }

        ///------------------------------------------------------------------------------        
        /// <summary>
        /// Saves the values from the controls into the data set.
        /// </summary>
        /// <param name="plotAndExportConfigRow">Plot and Export Config object</param>
        ///------------------------------------------------------------------------------
        private void SaveValuesFromControlsIntoModel(PlotterAndExporterDS.PlotAndExportConfigRow plotAndExportConfigRow)
        {
            #region Check Arguments

            // Writes into whichever config row it is given. CanClearViewFormSave and the copy
            // button pass a copied data set, and Save passes the live one.
            if (plotAndExportConfigRow == null)
            {
                throw new ArgumentNullException("plotAndExportConfigRow");
            }

            #endregion

            #region Declarations

            // The setting row is looked up by the form's GUID inside the given config row, so
            // writes go to that row's data set only.
            PlotterAndExporterDS.ExportNavisworksSettingRow drExportNavisworksSetting =
               plotAndExportConfigRow.GetSingleExportNavisworksSettingRowWithID(m_ExportNavisworksSettingID);

            // The combo box text is parsed back to an enum; when parsing yields null the row keeps
            // its previous ParametersEnumValue.
            NavisworksParameters? navisworksParameters =
                ExportNavisworks.GetNavisworksParametersEnumValue(m_cmbNavissworksSelectionSet.Text);

            if (navisworksParameters != null)
            {
                drExportNavisworksSetting.ParametersEnumValue = (int)navisworksParameters.Value;
            }

            // The same rule holds for coordinates: an unparsed text leaves CoordinatesEnumValue
            // unchanged.
            NavisworksCoordinates? navisworksCoordinates =
             ExportNavisworks.GetNavisworksCoordinatesEnumValue(m_cmbNavissworksCoordinatesSystem.Text);

            if (navisworksCoordinates != null)
            {
                drExportNavisworksSetting.CoordinatesEnumValue = (int)navisworksCoordinates.Value;
            }

            // Each check box maps to one column, the reverse of the load in
            // SetControlsWithModelSettings. The faceting factor is not written back here.
            drExportNavisworksSetting.ExportParts = m_chkExportParts.Checked;
            drExportNavisworksSetting.ExportElementIDs = m_chkExportElementIDs.Checked;
            drExportNavisworksSetting.ConvertElementProperties = m_chkExportElementProperties.Checked;
            drExportNavisworksSetting.ExportLinks = m_chkExportLinks.Checked;
            drExportNavisworksSetting.ExportRoomAsAttribute = m_chkExportRoomsAttributes.Checked;
            drExportNavisworksSetting.ExportURLs = m_chkExportURLs.Checked;
            drExportNavisworksSetting.ConvertLights = m_chkConvertLights.Checked;
            drExportNavisworksSetting.DivideFileIntoLevels = m_chkDivideFileIntoLevels.Checked;
            drExportNavisworksSetting.ExportRoomGeometry = m_chkExportRoomGeometry.Checked;
            drExportNavisworksSetting.FindMissingMaterials = m_chkFindMissingMaterials.Checked;
            
            // The folder text is stored as typed; checking it is left to
            // ExportNavisworks.ValidateExportSettings during CanClearViewFormSave.
            drExportNavisworksSetting.ExportToFolder = m_tbxDocumentLocation.Text;
            drExportNavisworksSetting.CreateDateStampedSubfolder = m_chkCreateDateStampedSubfolder.Checked;
            drExportNavisworksSetting.CreateTimeStampedSubfolder = m_chkCreateTimeStampedSubfolder.Checked;

            //output file settings - controls for settings when there is an exploded view

            //when there is a view to export as NWD, what are the file settings?

            drExportNavisworksSetting.ViewFileNameSeparator =
                m_DocumentOptionFileNameConfig.GetViewFileNameSeparator();

            // The view and combined separator, custom texts and append-date flag are all read back
            // from the embedded file-name control.
            drExportNavisworksSetting.ViewFileNameCustomText1 =
                m_DocumentOptionFileNameConfig.GetViewFileNameCustomText1();

            drExportNavisworksSetting.ViewFileNameCustomText2 =
                m_DocumentOptionFileNameConfig.GetViewFileNameCustomText2();

            drExportNavisworksSetting.ViewFileNameAppendDateTime =
                m_DocumentOptionFileNameConfig.GetViewFileNameAppendDateTime();

            //controls when creating a combined NWD

            drExportNavisworksSetting.CombinedFileNameSeparator =
                m_DocumentOptionFileNameConfig.GetCombinedFileNameSeparator();

            drExportNavisworksSetting.CombinedFileNameCustomText1 =
                m_DocumentOptionFileNameConfig.GetCombinedFileNameCustomText1();

            drExportNavisworksSetting.CombinedFileNameCustomText2 =
                m_DocumentOptionFileNameConfig.GetCombinedFileNameCustomText2();

            drExportNavisworksSetting.CombinedFileNameAppendDateTime =
                m_DocumentOptionFileNameConfig.GetCombinedFileNameAppendDateTime();

            //now save all file naming data

            drExportNavisworksSetting.RebuildExportNavisworksViewFileNameParameters
                (m_DocumentOptionFileNameConfig.GetViewFileNamingParameters(), true);

            // After the scalar columns, the view and combined naming parameter lists held by the
            // row are rebuilt from the control's current lists.
            drExportNavisworksSetting.RebuildExportNavisworksCombinedFileNameParameters
                (m_DocumentOptionFileNameConfig.GetCombinedFileNamingParameters(), true);            

            #endregion
        }

        ///------------------------------------------------------------------------------        
        /// <summary>
        /// Validates the settings in the controls and indicates whether the form 
        /// can be saved.
        /// </summary>
        /// <param name="bOk">Result</param>
        ///------------------------------------------------------------------------------
        private void CanClearViewFormSave(out bool bOk)
        {
            //init:

            bOk = false;

            #region Check Arguments

            // Copies the whole data set and finds the same config row by ID in the copy. The
            // control values are then saved and validated there, so a failed or cancelled check
            // leaves the live row untouched.
            PlotterAndExporterDS.PlotAndExportConfigRow drLocal = 
                (PlotterAndExporterDS.PlotAndExportConfigRow)
                    ((PlotterAndExporterDS)m_PlotAndExportConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(m_PlotAndExportConfigRow.ID);
            
            // Validation must see the values now on screen, so they are written into the copy
            // first.
            this.SaveValuesFromControlsIntoModel(drLocal);

            #endregion

            #region Declarations

            string sErrorMessageDetails = null;

            // Validates the copied setting row in editor-save mode against the current time and
            // the open document's path.
            EventLoggingDS dsLog =
                ExportNavisworks.ValidateExportSettings(
                    drLocal.GetSingleExportNavisworksSettingRowWithID(m_ExportNavisworksSettingID),
                    SettingsValidationMode.SavingExportFormatSettingsFromEditor,
                    m_RevitDocumentFunctions, DateTime.Now,
                    m_RevitDocumentFunctions.AccessDocument().PathName, false,
                    out sErrorMessageDetails);

            #endregion

            #region displaying errors and warnings

            // Any error blocks saving: the error list is shown and the method returns with bOk
            // still false.
            if (dsLog.GetEventCount(SeverityLevel.Error) > 0)
            {
                frmErrorsOrWarnings frmErr = new frmErrorsOrWarnings(
                    new ErrorsOrWarningsViewerSettings(dsLog,
                    TELBEZO.RET.PlotterAndExporter.ExportSettingsText.SettingsSaveError,
                    TELBEZO.RET.PlotterAndExporter.ExportSettingsText.ClickHereToViewErrors,
                    false, true, false, true, false, null));

                frmErr.ShowDialog(this);

                return;
            }
            else if (dsLog.GetEventCount(SeverityLevel.Warning) > 0)
            {
                // Warnings alone do not block saving. The user sees them and can cancel, which
                // returns false; any other dialog result falls through to bOk = true.
                frmErrorsOrWarnings frmWrn = new frmErrorsOrWarnings(
                    new ErrorsOrWarningsViewerSettings(dsLog,
                    TELBEZO.RET.PlotterAndExporter.ExportSettingsText.SettingsSaveWarning,
                    TELBEZO.RET.PlotterAndExporter.ExportSettingsText.ClickHereToViewWarnings,
                    false, true, false, true, false, null));

               if (frmWrn.ShowDialog(this) == DialogResult.Cancel)
               {
                   return;
               }
            }

            #endregion

            //result:

            bOk = true;
        }

        #endregion

        #region Event Handlers

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Shown event of the frmExportSettingsNavisworks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------
        private void frmExportSettingsNavisworks_Shown(object sender, EventArgs e)
        {
            try
            {
                // Controls are filled on Shown, after construction. Any exception is reported
                // through Common instead of escaping the form.
                this.SetControlsWithModelSettings(m_PlotAndExportConfigRow);
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex,
                    ExportSettingsText.FormLoadException, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the m_btnRestoreDefaults control: copies
        /// these export settings to other export formats.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------
        private void m_btnCopyExportSettingsToAnotherExportFormat_Click(object sender, EventArgs e)
        {
            try
            {
                // The targets offered are every export format except Navisworks itself.
                List<ExportFormat> alExportFormatsToSaveTo = 
                    ExportFormatUtils.GetAllExcept(ExportFormat.Navisworks);

                string sExportFormatDisplayName =
                    ExportSettingsText.NavisworksExportFormatSettings;

                frmSelectExportFormats frm = new frmSelectExportFormats(alExportFormatsToSaveTo,
                    sExportFormatDisplayName);

                // Closing the selector with Cancel copies nothing.
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                // Current control values are saved into a copied data set, not the live row. Each
                // selected format's settings in the live config row are then filled from the copy,
                // while the live Navisworks row stays unchanged until OK.
                PlotterAndExporterDS.PlotAndExportConfigRow 
                    drLocal = (PlotterAndExporterDS.PlotAndExportConfigRow)
                        ((PlotterAndExporterDS)
                            m_PlotAndExportConfigRow.Table.DataSet.Copy()).PlotAndExportConfig.FindByID(
                                m_PlotAndExportConfigRow.ID);

                this.SaveValuesFromControlsIntoModel(drLocal);

                // CopyAllSettings runs once per selected format, always with Navisworks as the
                // source format.
                foreach (ExportFormat exportFormat in frm.GetSelectedExportFormats())
                {
                    ExportSettingsUtils.CopyAllSettings(drLocal,
                        m_PlotAndExportConfigRow, ExportFormat.Navisworks, exportFormat);
                }

                MessageBox.Show(this, ExportSettingsText.ExportFormatNavsiworksSettingsCopied,
                    ExportSettingsText.CopyExportFormatNavisworksSettingsResultsHeading, MessageBoxButtons.OK);
            }
            catch (Exception exUnknown)
            {
                Common.HandleUnanticipatedException(exUnknown,
                    ExportSettingsText.CopyExportFormatNavisworksSettingsResultsHeading, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the m_btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------
        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult was already Cancel from the constructor; it is set again so closing
                // by this button reports Cancel to the caller.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception exUnknown)
            {
                Common.HandleUnanticipatedException(exUnknown,
                    ExportSettingsText.SaveNavsiworksSettingsHeading, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the m_btnSaveAndClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------
        private void m_btnSaveAndClose_Click(object sender, EventArgs e)
        {
            try
            {
                bool bSaveIsAllowed = false;

                // Validation runs on a copy first, so the live row is written only once it passes.
                CanClearViewFormSave(out bSaveIsAllowed);

                if (!bSaveIsAllowed)
                {
                    return;
                }

                // Only now are the control values written into the live config row that the caller
                // passed in, and the form returns OK.
                this.SaveValuesFromControlsIntoModel(m_PlotAndExportConfigRow);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exUnknown)
            {
                Common.HandleUnanticipatedException(exUnknown,
                    ExportSettingsText.SaveNavsiworksSettingsHeading, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the CheckedChanged event of the m_rbtnCombineIntoOneFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------        
        private void m_rbtnCombineIntoOne_CheckedChanged(object sender, EventArgs e)
        {
            try
            {               
               // CheckedChanged fires on both checking and unchecking, so switching options runs
               // this handler and the other radio's handler. Each one restores the file-name
               // control's defaults with its own flag.
               m_DocumentOptionFileNameConfig.RestoreDefaultSettings(true);
            }
            catch (Exception exUnknown)
            {
                Common.HandleUnanticipatedException(exUnknown,
                    ExportSettingsText.RestorePreferencesSettingsHeading, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the CheckedChanged event of the m_rbtnMakeSeparateFileForEachView 
        /// control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------        
        private void m_rbtnMakeNWDForEachView_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Restores the file-name control's defaults with false, the opposite flag to the
                // combine option's handler.
                m_DocumentOptionFileNameConfig.RestoreDefaultSettings(false);
            }
            catch (Exception exUnknown)
            {
                Common.HandleUnanticipatedException(exUnknown,
                    ExportSettingsText.RestorePreferencesSettingsHeading, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Click event of the m_btnSelectDocumentLocation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the 
        /// event data.</param>
        ///------------------------------------------------------------------------------
        private void m_btnSelectDocumentLocation_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder dialog is shared through Common, so its description is set again on
                // each use.
                Common.fbdFolderBrowserDialog.Description = ExportSettingsText.FolderBrowserDialogSelectTargetFolder;

                // The current text is used as the starting folder only when it names an existing
                // directory; otherwise the dialog keeps whatever path it last held.
                if (!string.IsNullOrWhiteSpace(m_tbxDocumentLocation.Text) && Directory.Exists(m_tbxDocumentLocation.Text))
                {
                    Common.fbdFolderBrowserDialog.SelectedPath = m_tbxDocumentLocation.Text;
                }

                if (Common.fbdFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The text box changes only when the user confirms; the row is updated later
                    // by SaveValuesFromControlsIntoModel.
                    m_tbxDocumentLocation.Text = Common.fbdFolderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception exUnknown)
            {
                Common.HandleUnanticipatedException(exUnknown,
                    ExportSettingsText.SelectExportFormatOptionsFolderHeading, this);
            }
        }

        ///------------------------------------------------------------------------------
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">Set to true to release both managed 
        /// and unmanaged resources; false to release only unmanaged 
        /// resources.</param>
        ///------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Designer components such as the tooltip are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportSettingsNavisworks));
            this.m_lblDocumentLocation = new System.Windows.Forms.Label();
            this.m_tbxDocumentLocation = new System.Windows.Forms.TextBox();
            this.m_btnSaveAndClose = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnSelectDocumentLocation = new System.Windows.Forms.Button();
            this.m_pnlFileNameSettings = new System.Windows.Forms.GroupBox();
            this.m_rbtnMakeSeparateFileForEachView = new System.Windows.Forms.RadioButton();
            this.m_rbtnCombineIntoOneFile = new System.Windows.Forms.RadioButton();
            this.m_btnRestoreDefaults = new System.Windows.Forms.Button();
            this.m_ctlSettingToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.m_chkExportElementProperties = new System.Windows.Forms.CheckBox();
            this.m_pnlExportNavisworksParameters = new System.Windows.Forms.Label();
            this.m_cmbNavissworksCoordinatesSystem = new System.Windows.Forms.ComboBox();
            this.m_chkDivideFileIntoLevels = new System.Windows.Forms.CheckBox();
            this.m_chkExportElementIDs = new System.Windows.Forms.CheckBox();
            this.m_chkExportLinks = new System.Windows.Forms.CheckBox();
            this.m_chkExportParts = new System.Windows.Forms.CheckBox();
            this.m_chkExportRoomsAttributes = new System.Windows.Forms.CheckBox();
            this.m_chkExportRoomGeometry = new System.Windows.Forms.CheckBox();
            this.m_chkExportURLs = new System.Windows.Forms.CheckBox();
            this.m_chkFindMissingMaterials = new System.Windows.Forms.CheckBox();
            this.m_lblNavissworksSelectionSet = new System.Windows.Forms.Label();
            this.m_cmbNavissworksSelectionSet = new System.Windows.Forms.ComboBox();
            this.m_pnlNavisworksCoordinatesSystem = new System.Windows.Forms.Label();
            this.m_chkCreateTimeStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.m_chkCreateDateStampedSubfolder = new System.Windows.Forms.CheckBox();
            this.m_pnlExportNavisworksFacetingFactor = new System.Windows.Forms.Label();
            this.m_tbxExportNavisworksFacetingFactor = new System.Windows.Forms.TextBox();
            this.m_chkConvertLights = new System.Windows.Forms.CheckBox();
            this.m_DocumentOptionFileNameConfig = new TELBEZO.RET.PlotterAndExporter.UserControls.ctlFileNameConfig();
            this.m_pnlFileNameSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblDocumentLocation
            // 
            this.m_lblDocumentLocation.Location = new System.Drawing.Point(8, 11);
            this.m_lblDocumentLocation.Name = "m_lblDocumentLocation";
            this.m_lblDocumentLocation.Size = new System.Drawing.Size(92, 18);
            this.m_lblDocumentLocation.TabIndex = 0;
            this.m_lblDocumentLocation.Text = "Export to folder:";
            // 
            // m_tbxDocumentLocation
            // 
            this.m_tbxDocumentLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbxDocumentLocation.Location = new System.Drawing.Point(107, 8);
            this.m_tbxDocumentLocation.Name = "m_tbxDocumentLocation";
            this.m_tbxDocumentLocation.Size = new System.Drawing.Size(501, 20);
            this.m_tbxDocumentLocation.TabIndex = 1;
            // 
            // m_btnSaveAndClose
            // 
            this.m_btnSaveAndClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSaveAndClose.Location = new System.Drawing.Point(533, 725);
            this.m_btnSaveAndClose.Name = "m_btnSaveAndClose";
            this.m_btnSaveAndClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnSaveAndClose.TabIndex = 21;
            this.m_btnSaveAndClose.Text = "OK";
            this.m_btnSaveAndClose.UseVisualStyleBackColor = true;
            this.m_btnSaveAndClose.Click += new System.EventHandler(this.m_btnSaveAndClose_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.Location = new System.Drawing.Point(614, 725);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 22;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnSelectDocumentLocation
            // 
            this.m_btnSelectDocumentLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSelectDocumentLocation.Location = new System.Drawing.Point(614, 6);
            this.m_btnSelectDocumentLocation.Name = "m_btnSelectDocumentLocation";
            this.m_btnSelectDocumentLocation.Size = new System.Drawing.Size(75, 23);
            this.m_btnSelectDocumentLocation.TabIndex = 2;
            this.m_btnSelectDocumentLocation.Text = "Browse";
            this.m_ctlSettingToolTip.SetToolTip(this.m_btnSelectDocumentLocation, "Browse a valid file path where the export file will be exported.");
            this.m_btnSelectDocumentLocation.UseVisualStyleBackColor = true;
            this.m_btnSelectDocumentLocation.Click += new System.EventHandler(this.m_btnSelectDocumentLocation_Click);
            // 
            // m_pnlFileNameSettings
            // 
            this.m_pnlFileNameSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlFileNameSettings.Controls.Add(this.m_rbtnMakeSeparateFileForEachView);
            this.m_pnlFileNameSettings.Controls.Add(this.m_rbtnCombineIntoOneFile);
            this.m_pnlFileNameSettings.Controls.Add(this.m_btnRestoreDefaults);
            this.m_pnlFileNameSettings.Controls.Add(this.m_DocumentOptionFileNameConfig);
            this.m_pnlFileNameSettings.Location = new System.Drawing.Point(10, 212);
            this.m_pnlFileNameSettings.Name = "m_pnlFileNameSettings";
            this.m_pnlFileNameSettings.Size = new System.Drawing.Size(679, 507);
            this.m_pnlFileNameSettings.TabIndex = 20;
            this.m_pnlFileNameSettings.TabStop = false;
            this.m_pnlFileNameSettings.Text = "File Name Settings";
            // 
            // m_rbtnMakeSeparateFileForEachView
            // 
            this.m_rbtnMakeSeparateFileForEachView.AutoSize = true;
            this.m_rbtnMakeSeparateFileForEachView.Location = new System.Drawing.Point(6, 38);
            this.m_rbtnMakeSeparateFileForEachView.Name = "m_rbtnMakeSeparateFileForEachView";
            this.m_rbtnMakeSeparateFileForEachView.Size = new System.Drawing.Size(288, 17);
            this.m_rbtnMakeSeparateFileForEachView.TabIndex = 1;
            this.m_rbtnMakeSeparateFileForEachView.Text = "Make separate NWD for each view, empty NWD for combined";
            this.m_rbtnMakeSeparateFileForEachView.UseVisualStyleBackColor = true;
            this.m_rbtnMakeSeparateFileForEachView.CheckedChanged += new System.EventHandler(this.m_rbtnMakeNWDForEachView_CheckedChanged);
            // 
            // m_rbtnCombineIntoOneFile
            // 
            this.m_rbtnCombineIntoOneFile.AutoSize = true;
            this.m_rbtnCombineIntoOneFile.Location = new System.Drawing.Point(6, 19);
            this.m_rbtnCombineIntoOneFile.Name = "m_rbtnCombineIntoOneFile";
            this.m_rbtnCombineIntoOneFile.Size = new System.Drawing.Size(310, 17);
            this.m_rbtnCombineIntoOneFile.TabIndex = 0;
            this.m_rbtnCombineIntoOneFile.Text = "Make separate NWD only for combined output on model tab";
            this.m_rbtnCombineIntoOneFile.UseVisualStyleBackColor = true;
            this.m_rbtnCombineIntoOneFile.CheckedChanged += new System.EventHandler(this.m_rbtnCombineIntoOne_CheckedChanged);
            // 
            // m_btnRestoreDefaults
            // 
            this.m_btnRestoreDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnRestoreDefaults.Location = new System.Drawing.Point(4, 478);
            this.m_btnRestoreDefaults.Name = "m_btnRestoreDefaults";
            this.m_btnRestoreDefaults.Size = new System.Drawing.Size(285, 23);
            this.m_btnRestoreDefaults.TabIndex = 3;
            this.m_btnRestoreDefaults.Text = "Restore Default";
            this.m_ctlSettingToolTip.SetToolTip(this.m_btnRestoreDefaults, "Restores the default preferences");
            this.m_btnRestoreDefaults.UseVisualStyleBackColor = true;
            this.m_btnRestoreDefaults.Click += new System.EventHandler(this.m_btnCopyExportSettingsToAnotherExportFormat_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(108, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(504, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "* Caution: Non-document location currently selected; not recommended. Please sele" +
    "ct a folder location not in this document location if possible.";
            // 
            // m_chkExportElementProperties
            // 
            this.m_chkExportElementProperties.AutoSize = true;
            this.m_chkExportElementProperties.Location = new System.Drawing.Point(10, 107);
            this.m_chkExportElementProperties.Name = "m_chkExportElementProperties";
            this.m_chkExportElementProperties.Size = new System.Drawing.Size(152, 17);
            this.m_chkExportElementProperties.TabIndex = 11;
            this.m_chkExportElementProperties.Text = "Export Locked";
            this.m_chkExportElementProperties.UseVisualStyleBackColor = true;
            // 
            // m_pnlExportNavisworksParameters
            // 
            this.m_pnlExportNavisworksParameters.Location = new System.Drawing.Point(417, 107);
            this.m_pnlExportNavisworksParameters.Name = "m_pnlExportNavisworksParameters";
            this.m_pnlExportNavisworksParameters.Size = new System.Drawing.Size(151, 19);
            this.m_pnlExportNavisworksParameters.TabIndex = 13;
            this.m_pnlExportNavisworksParameters.Text = "Parameters Export Scope:";
            // 
            // m_cmbNavissworksCoordinatesSystem
            // 
            this.m_cmbNavissworksCoordinatesSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbNavissworksCoordinatesSystem.FormattingEnabled = true;
            this.m_cmbNavissworksCoordinatesSystem.Location = new System.Drawing.Point(581, 105);
            this.m_cmbNavissworksCoordinatesSystem.Name = "m_cmbNavissworksCoordinatesSystem";
            this.m_cmbNavissworksCoordinatesSystem.Size = new System.Drawing.Size(108, 21);
            this.m_cmbNavissworksCoordinatesSystem.TabIndex = 14;
            // 
            // m_chkDivideFileIntoLevels
            // 
            this.m_chkDivideFileIntoLevels.AutoSize = true;
            this.m_chkDivideFileIntoLevels.Location = new System.Drawing.Point(214, 133);
            this.m_chkDivideFileIntoLevels.Name = "m_chkDivideFileIntoLevels";
            this.m_chkDivideFileIntoLevels.Size = new System.Drawing.Size(122, 17);
            this.m_chkDivideFileIntoLevels.TabIndex = 16;
            this.m_chkDivideFileIntoLevels.Text = "Divide File Into Levels";
            this.m_chkDivideFileIntoLevels.UseVisualStyleBackColor = true;
            // 
            // m_chkExportElementIDs
            // 
            this.m_chkExportElementIDs.AutoSize = true;
            this.m_chkExportElementIDs.Location = new System.Drawing.Point(214, 81);
            this.m_chkExportElementIDs.Name = "m_chkExportElementIDs";
            this.m_chkExportElementIDs.Size = new System.Drawing.Size(122, 17);
            this.m_chkExportElementIDs.TabIndex = 8;
            this.m_chkExportElementIDs.Text = "Export Element IDs";
            this.m_chkExportElementIDs.UseVisualStyleBackColor = true;
            // 
            // m_chkExportLinks
            // 
            this.m_chkExportLinks.AutoSize = true;
            this.m_chkExportLinks.Location = new System.Drawing.Point(214, 107);
            this.m_chkExportLinks.Name = "m_chkExportLinks";
            this.m_chkExportLinks.Size = new System.Drawing.Size(115, 17);
            this.m_chkExportLinks.TabIndex = 12;
            this.m_chkExportLinks.Text = "Export Hyperlinks to Nodes";
            this.m_chkExportLinks.UseVisualStyleBackColor = true;
            // 
            // m_chkExportParts
            // 
            this.m_chkExportParts.AutoSize = true;
            this.m_chkExportParts.Location = new System.Drawing.Point(10, 81);
            this.m_chkExportParts.Name = "m_chkExportParts";
            this.m_chkExportParts.Size = new System.Drawing.Size(150, 17);
            this.m_chkExportParts.TabIndex = 7;
            this.m_chkExportParts.Text = "Export Part Nodes";
            this.m_chkExportParts.UseVisualStyleBackColor = true;
            // 
            // m_chkExportRoomsAttributes
            // 
            this.m_chkExportRoomsAttributes.AutoSize = true;
            this.m_chkExportRoomsAttributes.Location = new System.Drawing.Point(420, 133);
            this.m_chkExportRoomsAttributes.Name = "m_chkExportRoomsAttributes";
            this.m_chkExportRoomsAttributes.Size = new System.Drawing.Size(144, 17);
            this.m_chkExportRoomsAttributes.TabIndex = 19;
            this.m_chkExportRoomsAttributes.Text = "Export Spaces/Zones as Attributes";
            this.m_chkExportRoomsAttributes.UseVisualStyleBackColor = true;
            // 
            // m_chkExportRoomGeometry
            // 
            this.m_chkExportRoomGeometry.AutoSize = true;
            this.m_chkExportRoomGeometry.Location = new System.Drawing.Point(10, 159);
            this.m_chkExportRoomGeometry.Name = "m_chkExportRoomGeometry";
            this.m_chkExportRoomGeometry.Size = new System.Drawing.Size(128, 17);
            this.m_chkExportRoomGeometry.TabIndex = 17;
            this.m_chkExportRoomGeometry.Text = "Export Space Volumes";
            this.m_chkExportRoomGeometry.UseVisualStyleBackColor = true;
            // 
            // m_chkExportURLs
            // 
            this.m_chkExportURLs.AutoSize = true;
            this.m_chkExportURLs.Location = new System.Drawing.Point(10, 133);
            this.m_chkExportURLs.Name = "m_chkExportURLs";
            this.m_chkExportURLs.Size = new System.Drawing.Size(93, 17);
            this.m_chkExportURLs.TabIndex = 15;
            this.m_chkExportURLs.Text = "Export Navisworks Exchange";
            this.m_chkExportURLs.UseVisualStyleBackColor = true;
            // 
            // m_chkFindMissingMaterials
            // 
            this.m_chkFindMissingMaterials.AutoSize = true;
            this.m_chkFindMissingMaterials.Location = new System.Drawing.Point(214, 159);
            this.m_chkFindMissingMaterials.Name = "m_chkFindMissingMaterials";
            this.m_chkFindMissingMaterials.Size = new System.Drawing.Size(163, 17);
            this.m_chkFindMissingMaterials.TabIndex = 18;
            this.m_chkFindMissingMaterials.Text = "Find Missing Navisworks Data";
            this.m_chkFindMissingMaterials.UseVisualStyleBackColor = true;
            // 
            // m_lblNavissworksSelectionSet
            // 
            this.m_lblNavissworksSelectionSet.Location = new System.Drawing.Point(417, 82);
            this.m_lblNavissworksSelectionSet.Name = "m_lblNavissworksSelectionSet";
            this.m_lblNavissworksSelectionSet.Size = new System.Drawing.Size(159, 19);
            this.m_lblNavissworksSelectionSet.TabIndex = 9;
            this.m_lblNavissworksSelectionSet.Text = "Default Navisworks Properties:";
            // 
            // m_cmbNavissworksSelectionSet
            // 
            this.m_cmbNavissworksSelectionSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbNavissworksSelectionSet.FormattingEnabled = true;
            this.m_cmbNavissworksSelectionSet.Location = new System.Drawing.Point(581, 79);
            this.m_cmbNavissworksSelectionSet.Name = "m_cmbNavissworksSelectionSet";
            this.m_cmbNavissworksSelectionSet.Size = new System.Drawing.Size(108, 21);
            this.m_cmbNavissworksSelectionSet.TabIndex = 10;
            // 
            // m_pnlNavisworksCoordinatesSystem
            // 
            this.m_pnlNavisworksCoordinatesSystem.Location = new System.Drawing.Point(108, 52);
            this.m_pnlNavisworksCoordinatesSystem.Name = "m_pnlNavisworksCoordinatesSystem";
            this.m_pnlNavisworksCoordinatesSystem.Size = new System.Drawing.Size(146, 17);
            this.m_pnlNavisworksCoordinatesSystem.TabIndex = 4;
            this.m_pnlNavisworksCoordinatesSystem.Text = "Coordinate System:";
            // 
            // m_chkCreateTimeStampedSubfolder
            // 
            this.m_chkCreateTimeStampedSubfolder.AutoSize = true;
            this.m_chkCreateTimeStampedSubfolder.Location = new System.Drawing.Point(327, 51);
            this.m_chkCreateTimeStampedSubfolder.Name = "m_chkCreateTimeStampedSubfolder";
            this.m_chkCreateTimeStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.m_chkCreateTimeStampedSubfolder.TabIndex = 6;
            this.m_chkCreateTimeStampedSubfolder.Text = "Time";
            this.m_chkCreateTimeStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // m_chkCreateDateStampedSubfolder
            // 
            this.m_chkCreateDateStampedSubfolder.AutoSize = true;
            this.m_chkCreateDateStampedSubfolder.Location = new System.Drawing.Point(263, 51);
            this.m_chkCreateDateStampedSubfolder.Name = "m_chkCreateDateStampedSubfolder";
            this.m_chkCreateDateStampedSubfolder.Size = new System.Drawing.Size(49, 17);
            this.m_chkCreateDateStampedSubfolder.TabIndex = 5;
            this.m_chkCreateDateStampedSubfolder.Text = "Date";
            this.m_chkCreateDateStampedSubfolder.UseVisualStyleBackColor = true;
            // 
            // m_pnlExportNavisworksFacetingFactor
            // 
            this.m_pnlExportNavisworksFacetingFactor.AutoSize = true;
            this.m_pnlExportNavisworksFacetingFactor.Location = new System.Drawing.Point(417, 160);
            this.m_pnlExportNavisworksFacetingFactor.Name = "m_pnlExportNavisworksFacetingFactor";
            this.m_pnlExportNavisworksFacetingFactor.Size = new System.Drawing.Size(81, 13);
            this.m_pnlExportNavisworksFacetingFactor.TabIndex = 23;
            this.m_pnlExportNavisworksFacetingFactor.Text = "Faceting Factor:";
            // 
            // m_tbxExportNavisworksFacetingFactor
            // 
            this.m_tbxExportNavisworksFacetingFactor.Location = new System.Drawing.Point(581, 157);
            this.m_tbxExportNavisworksFacetingFactor.Name = "m_tbxExportNavisworksFacetingFactor";
            this.m_tbxExportNavisworksFacetingFactor.Size = new System.Drawing.Size(108, 20);
            this.m_tbxExportNavisworksFacetingFactor.TabIndex = 24;
            this.m_tbxExportNavisworksFacetingFactor.Text = "Faceting Factor: ";
            // 
            // m_chkConvertLights
            // 
            this.m_chkConvertLights.AutoSize = true;
            this.m_chkConvertLights.Location = new System.Drawing.Point(10, 185);
            this.m_chkConvertLights.Name = "m_chkConvertLights";
            this.m_chkConvertLights.Size = new System.Drawing.Size(90, 17);
            this.m_chkConvertLights.TabIndex = 25;
            this.m_chkConvertLights.Text = "Convert Lights";
            this.m_chkConvertLights.UseVisualStyleBackColor = true;
            // 
            // m_DocumentOptionFileNameConfig
            // 
            this.m_DocumentOptionFileNameConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DocumentOptionFileNameConfig.Location = new System.Drawing.Point(4, 66);
            this.m_DocumentOptionFileNameConfig.MinimumSize = new System.Drawing.Size(620, 396);
            this.m_DocumentOptionFileNameConfig.Name = "m_DocumentOptionFileNameConfig";
            this.m_DocumentOptionFileNameConfig.Size = new System.Drawing.Size(671, 408);
            this.m_DocumentOptionFileNameConfig.TabIndex = 2;            
            // 
            // frmExportSettingsNavisworks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 756);
            this.Controls.Add(this.m_chkConvertLights);
            this.Controls.Add(this.m_tbxExportNavisworksFacetingFactor);
            this.Controls.Add(this.m_pnlExportNavisworksFacetingFactor);
            this.Controls.Add(this.m_pnlNavisworksCoordinatesSystem);
            this.Controls.Add(this.m_chkCreateTimeStampedSubfolder);
            this.Controls.Add(this.m_chkCreateDateStampedSubfolder);
            this.Controls.Add(this.m_cmbNavissworksSelectionSet);
            this.Controls.Add(this.m_lblNavissworksSelectionSet);
            this.Controls.Add(this.m_cmbNavissworksCoordinatesSystem);
            this.Controls.Add(this.m_pnlExportNavisworksParameters);
            this.Controls.Add(this.m_chkFindMissingMaterials);
            this.Controls.Add(this.m_chkExportRoomsAttributes);
            this.Controls.Add(this.m_chkExportRoomGeometry);
            this.Controls.Add(this.m_chkExportParts);
            this.Controls.Add(this.m_chkExportLinks);
            this.Controls.Add(this.m_chkExportURLs);
            this.Controls.Add(this.m_chkExportElementIDs);
            this.Controls.Add(this.m_chkDivideFileIntoLevels);
            this.Controls.Add(this.m_chkExportElementProperties);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnSaveAndClose);
            this.Controls.Add(this.m_btnSelectDocumentLocation);
            this.Controls.Add(this.m_tbxDocumentLocation);
            this.Controls.Add(this.m_lblDocumentLocation);
            this.Controls.Add(this.m_pnlFileNameSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("telbezoIcon.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(710, 795);
            this.Name = "frmExportSettingsNavisworks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Navisworks (I)";
            this.Shown += new System.EventHandler(this.frmExportSettingsNavisworks_Shown);
            this.m_pnlFileNameSettings.ResumeLayout(false);
            this.m_pnlFileNameSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    
        #endregion

        #region Variables

        /// <summary>
        /// The live config row passed by the caller. It is changed only on OK, by CopyAllSettings
        /// from the copy button, and by the ConvertLights default on load.
        /// </summary>
        private PlotterAndExporterDS.PlotAndExportConfigRow m_PlotAndExportConfigRow;
        /// <summary>
        /// Provides default naming parameters, file-name examples, the available view and combined
        /// parameters, and the open document used in validation.
        /// </summary>
        private RevitDocumentFunctions m_RevitDocumentFunctions;
        /// <summary>
        /// Never blank after the constructor, which falls back to the default date format.
        /// </summary>
        private string m_sLastUsedFileNameDateFormat;
        /// <summary>
        /// Passed to the file-name control as its default location.
        /// </summary>
        private string m_sDefaultLocation;
        /// <summary>
        /// Identifies the one Navisworks setting row this form edits within any copy of the config
        /// data set.
        /// </summary>
        private Guid m_ExportNavisworksSettingID;

        /// <summary>
        /// Holds designer components such as the tooltip so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;               

        #region Winforms variables 

        private Label m_lblDocumentLocation;
        /// <summary>
        /// Holds the export folder; it is filled from and saved to the row's ExportToFolder column.
        /// </summary>
        private TextBox m_tbxDocumentLocation;        
        private Button m_btnSaveAndClose;
        private Button m_btnCancel;
        private Button m_btnSelectDocumentLocation;
        private GroupBox m_pnlFileNameSettings;
        private Button m_btnRestoreDefaults;
        /// <summary>
        /// The embedded file-name editor. Its view and combined naming values are set in
        /// SetControlsWithModelSettings and read back in SaveValuesFromControlsIntoModel.
        /// </summary>
        private ctlFileNameConfig m_DocumentOptionFileNameConfig;
        /// <summary>
        /// Chosen on load when the setting has view rows; checking it restores the file-name
        /// control's defaults with false.
        /// </summary>
        private RadioButton m_rbtnMakeSeparateFileForEachView;
        /// <summary>
        /// Chosen on load when there are no view rows; checking it restores the defaults with true.
        /// </summary>
        private RadioButton m_rbtnCombineIntoOneFile;
        private ToolTip m_ctlSettingToolTip;
        private Label label1;
        private CheckBox m_chkExportElementProperties;
        private Label m_pnlExportNavisworksParameters;
        /// <summary>
        /// The coordinates drop-down list; its selected text is parsed back into
        /// CoordinatesEnumValue.
        /// </summary>
        private ComboBox m_cmbNavissworksCoordinatesSystem;
        private CheckBox m_chkDivideFileIntoLevels;
        private CheckBox m_chkExportElementIDs;
        private CheckBox m_chkExportLinks;
        private CheckBox m_chkExportParts;
        private CheckBox m_chkExportRoomsAttributes;
        private CheckBox m_chkExportRoomGeometry;
        private CheckBox m_chkExportURLs;
        private CheckBox m_chkFindMissingMaterials;
        private Label m_lblNavissworksSelectionSet;
        /// <summary>
        /// The parameters drop-down list; its selected text is parsed back into
        /// ParametersEnumValue.
        /// </summary>
        private ComboBox m_cmbNavissworksSelectionSet;
        private Label m_pnlNavisworksCoordinatesSystem;
        private CheckBox m_chkCreateTimeStampedSubfolder;
        private CheckBox m_chkCreateDateStampedSubfolder;
        private Label m_pnlExportNavisworksFacetingFactor;
        /// <summary>
        /// Hidden by the constructor; filled from FacetingFactor on load but not read back on save.
        /// </summary>
        private TextBox m_tbxExportNavisworksFacetingFactor;
        /// <summary>
        /// Hidden by the constructor, yet its state is still loaded and saved to the ConvertLights
        /// column.
        /// </summary>
        private CheckBox m_chkConvertLights;

        #endregion

        #endregion
    }

    #endregion
}
