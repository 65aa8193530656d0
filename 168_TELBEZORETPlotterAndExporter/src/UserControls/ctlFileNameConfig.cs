/*
 * Lets the user set up how exported sheet, view and folder names are built, by hosting three
 * ctlParameterizedNaming editors and switching between two display modes. When only project
 * information parameters are searched, a lone folder-name editor is shown over a bordered panel.
 * Otherwise a two-tab strip chooses between the sheet-name editor and the view-name editor.
 * Initialize must run first: it refreshes the selected parameters' values from the source lists,
 * fills the three editors and merges their event logs. The getter methods then read the edited
 * settings back from the matching editor, and SetupControl re-lays out the children whenever the
 * mode or size changes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.DebugTools;
using TELBEZO.Util.LoggingTools;
using TELBEZO.RET.PlotterAndExporterData;

namespace TELBEZO.RET.PlotterAndExporter.UserControls
{
    internal partial class ctlFileNameConfig : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Folder-name editor, built in code rather than in InitializeComponent and sized by
        /// SetupControl; it is visible only in project-information-only mode.
        /// </summary>
        private ctlParameterizedNaming ctlParameterizedNamingWithAutoSuffix;
        /// <summary>
        /// Mode flag read by SetCtlParameterizedNamingVisibility: true shows the folder editor and
        /// panel, false shows the sheet/view tab strip and its editors.
        /// </summary>
        private bool _searchForOnlyProjectInformationParameters;

        private System.ComponentModel.IContainer components;
        private TabPage tabPageSheetNameConfig;
        private TabPage tabPageViewNameConfig;
        private ctlParameterizedNaming ctlParameterizedNamingSheetConfig;
        private ctlParameterizedNaming ctlParameterizedNamingViewConfig;
        private Panel m_pnlProjectInformationConfig;
        /// <summary>
        /// Only its tab strip shows (the designer height is 18); the two editors sit beneath it as
        /// siblings of the tab control, not inside its pages.
        /// </summary>
        public TabControl m_tabControlSheetAndViewNamingConfigContainer;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ctlFileNameConfig()
        {
            // Must run before the lines below, which read the tab control's bounds and set colours
            // on the designer-created editors.
            InitializeComponent();

            //Initialize our flag
            _searchForOnlyProjectInformationParameters = true;


            // The panel is rebuilt here and placed relative to the tab control, just below the tab
            // strip, and anchored on all four edges so it stretches when this control resizes.
            m_pnlProjectInformationConfig = new System.Windows.Forms.Panel();
            m_pnlProjectInformationConfig.Parent = this;
            m_pnlProjectInformationConfig.Visible = false;
            m_pnlProjectInformationConfig.BackColor = SystemColors.Window;
            m_pnlProjectInformationConfig.Left = 1;
            m_pnlProjectInformationConfig.Top = m_tabControlSheetAndViewNamingConfigContainer.Top + 20;
            m_pnlProjectInformationConfig.Width = m_tabControlSheetAndViewNamingConfigContainer.Width - 3;
            m_pnlProjectInformationConfig.Height = m_tabControlSheetAndViewNamingConfigContainer.Height - 20;
            m_pnlProjectInformationConfig.BorderStyle = BorderStyle.FixedSingle;
            m_pnlProjectInformationConfig.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);



            // Not added by the designer, so it is parented to this control by hand; it starts
            // hidden until Initialize or SetSearchOnlyForProjectInformationParams chooses the
            // mode.
            ctlParameterizedNamingWithAutoSuffix = new ctlParameterizedNaming();
            ctlParameterizedNamingWithAutoSuffix.Visible = false;
            ctlParameterizedNamingWithAutoSuffix.Parent = this;   
            ctlParameterizedNamingWithAutoSuffix.BackColor = SystemColors.Window;

            ctlParameterizedNamingSheetConfig.BackColor = SystemColors.Window;
            ctlParameterizedNamingViewConfig.BackColor = SystemColors.Window;

            // Runs the first layout pass before the control is shown; the folder editor already
            // exists here, so SetupControl sizes it as well.
            OnResize(null, null);


            //Finally, set this instance to front
            ctlParameterizedNamingWithAutoSuffix.BringToFront();
        }


        /// <summary>
        /// Must be called before any getter, because each getter reads from an editor that this
        /// method fills. The combined event log of all three editors is returned through
        /// eventLogging.
        /// </summary>
        internal void Initialize(List<FileNamingParameter> sheetNamingSourceParameters, List<FileNamingParameter> viewNamingSourceParameters, List<FileNamingParameter> projectInformationParameters, List<FileNamingParameter> selectedSheetNameParameters, List<FileNamingParameter> selectedViewNameParameters, List<FileNamingParameter> selectedFolderNameParameters, bool searchOnlyProjectInformationParameters, string sheetNameSeparator, string sheetNameCustomText1, string sheetNameCustomText2, bool sheetNameAppendDateAndTimeStamp, string viewNameSeparator, string viewNameCustomText1, string viewNameCustomText2, bool viewNameAppendDateAndTimeStamp, string folderNameSeparator, string folderNameCustomText1, string folderNameCustomText2, bool folderNameAppendDateAndTimeStamp, string additionalSuffix, string dateFormat, string replaceInvalidNameCharsWith, string sheetNameLoggingSourceDescription, string viewNameLoggingSourceDescription, string folderNameLoggingSourceDescription, out EventLoggingDS eventLogging)
        {
            // A missing sheet or view source list forces project-information-only mode, whatever
            // searchOnlyProjectInformationParameters says.
            if (sheetNamingSourceParameters == null || viewNamingSourceParameters == null)
            {
                _searchForOnlyProjectInformationParameters = true;
            }
            else
            {
                _searchForOnlyProjectInformationParameters = searchOnlyProjectInformationParameters;
            }
            // A missing source list is then taken as an empty one.
            sheetNamingSourceParameters = sheetNamingSourceParameters ?? new List<FileNamingParameter>();
            // The source lists are never null past this point, so the loops and conversions below
            // can iterate them.
            viewNamingSourceParameters = viewNamingSourceParameters ?? new List<FileNamingParameter>();

            //Update all the selected parameter values 
            foreach (FileNamingParameter selectedParameter in selectedSheetNameParameters)
            {
                // Copies each selected sheet component's value from the first source parameter
                // whose name matches it exactly (ordinal, case-sensitive). For example, a selected
                // "Sheet Number" picks up "A101" from a source "Sheet Number", but not from "sheet
                // number". The break keeps the first match only, so a duplicate name later in the
                // source list is ignored.
                foreach (FileNamingParameter sourceParameter in sheetNamingSourceParameters)
                {
                    // Selected components marked as project information parameters are skipped, so
                    // their values are left as they came in.
                    if (!selectedParameter.IsProjectInformationParameter)
                    {
                        if (sourceParameter.Name.Equals(selectedParameter.Name, StringComparison.Ordinal))
                        {
                            selectedParameter.Value = sourceParameter.Value;
                            break;
                        }
                    }
                }
            }
            
            //Do same for view name parameters
            foreach (FileNamingParameter selectedParameter in selectedViewNameParameters)
            {
                // Same refresh for view components, against the view source list and with the same
                // skip for project information parameters.
                foreach (FileNamingParameter sourceParameter in viewNamingSourceParameters)
                {
                    if (!(selectedParameter.IsProjectInformationParameter))
                    {
                        if (sourceParameter.Name.Equals(selectedParameter.Name, StringComparison.Ordinal))
                        {
                            selectedParameter.Value = sourceParameter.Value;
                            break;
                        }
                    }
                }
            }

            //Next do it for project info
            foreach (FileNamingParameter selectedParameter in selectedFolderNameParameters)
            {
                // Folder components are matched only against projectInformationParameters, and
                // every one of them is checked, whatever its project-information flag says.
                foreach (FileNamingParameter sourceParameter in projectInformationParameters)
                {
                    if (sourceParameter.Name.Equals(selectedParameter.Name, StringComparison.Ordinal))
                    {
                        selectedParameter.Value = sourceParameter.Value;
                        break;
                    }
                }
            }



            EventLoggingDS sheetNameLogging;
            EventLoggingDS viewNameLogging;
            EventLoggingDS folderNameLogging;

            ParameterizedNamingData sheetNamingData = new ParameterizedNamingData();
            // The sheet editor gets two pools to pick from: the sheet source parameters first and
            // the project information parameters second.
            sheetNamingData.FirstSourceParametersList = FileNamingParameterUtils.ConvertToNamingParameterDS(sheetNamingSourceParameters, false, null, null);
            sheetNamingData.SecondSourceParametersList = FileNamingParameterUtils.ConvertToNamingParameterDS(projectInformationParameters, false, null, null);
            // Only the selected-components list is converted with the custom texts. The source
            // lists pass null for both.
            sheetNamingData.SelectedParameters = FileNamingParameterUtils.ConvertToNamingParameterDS(selectedSheetNameParameters, false, sheetNameCustomText1, sheetNameCustomText2);
            sheetNamingData.CustomText1 = sheetNameCustomText1;
            sheetNamingData.CustomText2 = sheetNameCustomText2;
            sheetNamingData.NameComponentSeparator = sheetNameSeparator;
            sheetNamingData.AdditionalSuffix = additionalSuffix;
            sheetNamingData.AppendDateAndTimeStamp = sheetNameAppendDateAndTimeStamp;
            sheetNamingData.DateFormat = dateFormat;
            // The characters that System.IO rejects in file names are handed to the editor
            // together with the replacement string; the folder config below uses the same set.
            sheetNamingData.InvalidNameCharacters = Path.GetInvalidFileNameChars();
            sheetNamingData.ReplaceInvalidNameCharsWith = replaceInvalidNameCharsWith;
            sheetNamingData.EventLoggingSourceDescription = sheetNameLoggingSourceDescription;
            sheetNamingData.SourceParameters1Description = "Project information parameters ";
            sheetNamingData.SourceParameters2Description = "Project information parameters";
            sheetNamingData.SelectedParametersDescription = "Configured sheet name components";
            // The same pair of flags is set for all three configurations.
            sheetNamingData.UseParamNameInBracketsIfNoValueFound = true;
            sheetNamingData.DiscardParametersNotFoundInSourceList = false;

            ParameterizedNamingData viewNamingData = new ParameterizedNamingData();
            // The view editor's pools are the view source parameters first and the project
            // information parameters second, mirroring the sheet setup.
            viewNamingData.FirstSourceParametersList = FileNamingParameterUtils.ConvertToNamingParameterDS(viewNamingSourceParameters, false, null, null);
            viewNamingData.SecondSourceParametersList = FileNamingParameterUtils.ConvertToNamingParameterDS(projectInformationParameters, false, null, null);
            viewNamingData.SelectedParameters = FileNamingParameterUtils.ConvertToNamingParameterDS(selectedViewNameParameters, false, viewNameCustomText1, viewNameCustomText2);
            viewNamingData.CustomText1 = viewNameCustomText1;
            viewNamingData.CustomText2 = viewNameCustomText2;
            viewNamingData.NameComponentSeparator = viewNameSeparator;
            viewNamingData.AdditionalSuffix = additionalSuffix;
            viewNamingData.AppendDateAndTimeStamp = viewNameAppendDateAndTimeStamp;
            viewNamingData.DateFormat = dateFormat;
            viewNamingData.InvalidNameCharacters = Path.GetInvalidFileNameChars();
            viewNamingData.ReplaceInvalidNameCharsWith = replaceInvalidNameCharsWith;
            viewNamingData.EventLoggingSourceDescription = viewNameLoggingSourceDescription;
            viewNamingData.SourceParameters1Description = "Sheet parameters";
            viewNamingData.SourceParameters2Description = "Project information parameters";
            viewNamingData.SelectedParametersDescription = "Configured sheet name components";
            viewNamingData.UseParamNameInBracketsIfNoValueFound = true;
            viewNamingData.DiscardParametersNotFoundInSourceList = false;

            ParameterizedNamingData folderNamingData = new ParameterizedNamingData();
            // The folder config converts its lists with true where the sheet and view configs pass
            // false, and it has only one source pool, so its second pool is null.
            folderNamingData.FirstSourceParametersList = FileNamingParameterUtils.ConvertToNamingParameterDS(projectInformationParameters, true, null, null);
            folderNamingData.SecondSourceParametersList = null;
            folderNamingData.SelectedParameters = FileNamingParameterUtils.ConvertToNamingParameterDS(selectedFolderNameParameters, true, folderNameCustomText1, folderNameCustomText2);
            folderNamingData.CustomText1 = folderNameCustomText1;
            folderNamingData.CustomText2 = folderNameCustomText2;
            folderNamingData.NameComponentSeparator = folderNameSeparator;
            folderNamingData.AdditionalSuffix = additionalSuffix;
            folderNamingData.AppendDateAndTimeStamp = folderNameAppendDateAndTimeStamp;
            folderNamingData.DateFormat = dateFormat;
            folderNamingData.InvalidNameCharacters = Path.GetInvalidFileNameChars();
            folderNamingData.ReplaceInvalidNameCharsWith = replaceInvalidNameCharsWith;
            folderNamingData.EventLoggingSourceDescription = folderNameLoggingSourceDescription;
            folderNamingData.SourceParameters1Description = "Project information parameters";
            folderNamingData.SourceParameters2Description = "";
            folderNamingData.SelectedParametersDescription = "Configured sheet name components";
            folderNamingData.UseParamNameInBracketsIfNoValueFound = true;
            folderNamingData.DiscardParametersNotFoundInSourceList = false;

            // Each editor returns its own EventLoggingDS. All three must be filled before the
            // merge below.
            ctlParameterizedNamingSheetConfig.Initialize(Common.GetProductInfo(), sheetNamingData, out sheetNameLogging);
            ctlParameterizedNamingViewConfig.Initialize(Common.GetProductInfo(), viewNamingData, out viewNameLogging);
            ctlParameterizedNamingWithAutoSuffix.Initialize(Common.GetProductInfo(), folderNamingData, out folderNameLogging);
            
            // The view and folder events are merged into the sheet editor's log, and that one
            // object is what the caller receives.
            sheetNameLogging.Event.Merge(viewNameLogging.Event);
            sheetNameLogging.Event.Merge(folderNameLogging.Event);
            eventLogging = sheetNameLogging;
            
            // Applies the mode chosen at the top of this method, which also re-lays out the
            // children.
            SetCtlParameterizedNamingVisibility();
        }


        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetSearchOnlyForProjectInformationParams(bool searchOnlyProjectInformationParameters)
        {
            // Switches modes after Initialize. The editors keep their contents; only their
            // visibility and layout change.
            _searchForOnlyProjectInformationParameters = searchOnlyProjectInformationParameters;
            SetCtlParameterizedNamingVisibility();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal List<FileNamingParameter> GetFolderNameComponents()
        {
            // Takes a fresh snapshot of the folder editor's state, so edits made since Initialize
            // are included.
            ParameterizedNamingData folderNamingData = ctlParameterizedNamingWithAutoSuffix.GetUpdatedParameterizedNamingData();
            List<FileNamingParameter> folderNameComponents = FileNamingParameterUtils.ConvertFromNamingParameterDS(folderNamingData.SelectedParameters);

            foreach (FileNamingParameter folderNameComponent in folderNameComponents)
            {
                // Every returned component is flagged as a project information parameter, matching
                // the single project-information pool the folder editor was built from.
                folderNameComponent.IsProjectInformationParameter = true;
            }

            return folderNameComponents;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomFolderNameSeparator()
        {
            // Each of these single-value getters asks the editor for a new snapshot. Reading
            // several settings therefore calls GetUpdatedParameterizedNamingData once per setting.
            return ctlParameterizedNamingWithAutoSuffix.GetUpdatedParameterizedNamingData().NameComponentSeparator;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomFolderNameTextSeparator1()
        {
            return ctlParameterizedNamingWithAutoSuffix.GetUpdatedParameterizedNamingData().CustomText1;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomFolderNameTextSeparator2()
        {
            return ctlParameterizedNamingWithAutoSuffix.GetUpdatedParameterizedNamingData().CustomText2;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool DoesFolderNameContainDateAndTimeStamp()
        {
            return ctlParameterizedNamingWithAutoSuffix.GetUpdatedParameterizedNamingData().AppendDateAndTimeStamp;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal List<FileNamingParameter> GetSheetNameComponents()
        {
            // Returns the sheet components as currently edited, converted back from the editor's
            // data set. The project-information flag is left as the conversion sets it.
            ParameterizedNamingData sheetNamingData = ctlParameterizedNamingSheetConfig.GetUpdatedParameterizedNamingData();
            return FileNamingParameterUtils.ConvertFromNamingParameterDS(sheetNamingData.SelectedParameters);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomSheetNameSeparator()
        {
            return ctlParameterizedNamingSheetConfig.GetUpdatedParameterizedNamingData().NameComponentSeparator;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomSheetNameTextSeparator1()
        {
            return ctlParameterizedNamingSheetConfig.GetUpdatedParameterizedNamingData().CustomText1;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomSheetNameTextSeparator2()
        {
            return ctlParameterizedNamingSheetConfig.GetUpdatedParameterizedNamingData().CustomText2;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool DoesSheetNameContainDateAndTimeStamp()
        {
            return ctlParameterizedNamingSheetConfig.GetUpdatedParameterizedNamingData().AppendDateAndTimeStamp;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal List<FileNamingParameter> GetViewNameComponents()
        {
            // Returns the view components as currently edited. Like the sheet getter, it does not
            // touch the project-information flag.
            ParameterizedNamingData viewNamingData = ctlParameterizedNamingViewConfig.GetUpdatedParameterizedNamingData();
            return FileNamingParameterUtils.ConvertFromNamingParameterDS(viewNamingData.SelectedParameters);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomViewNameSeparator()
        {
            return ctlParameterizedNamingViewConfig.GetUpdatedParameterizedNamingData().NameComponentSeparator;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomViewNameTextSeparator1()
        {
            return ctlParameterizedNamingViewConfig.GetUpdatedParameterizedNamingData().CustomText1;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetCustomViewNameTextSeparator2()
        {
            return ctlParameterizedNamingViewConfig.GetUpdatedParameterizedNamingData().CustomText2;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool DoesViewNameContainDateAndTimeStamp()
        {
            return ctlParameterizedNamingViewConfig.GetUpdatedParameterizedNamingData().AppendDateAndTimeStamp;
        }






        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetCtlParameterizedNamingVisibility()
        {
            // In project-information-only mode the tab strip and both of its editors are hidden,
            // leaving the panel and the folder editor.
            if (_searchForOnlyProjectInformationParameters)
            {
                m_pnlProjectInformationConfig.Visible = true;
                ctlParameterizedNamingWithAutoSuffix.Visible = true;
                m_tabControlSheetAndViewNamingConfigContainer.Visible = false;
                ctlParameterizedNamingSheetConfig.Visible = false;                
                ctlParameterizedNamingViewConfig.Visible = false;
            }
            else
            {
                m_tabControlSheetAndViewNamingConfigContainer.Visible = true;

                ctlParameterizedNamingWithAutoSuffix.Visible = false;
                m_pnlProjectInformationConfig.Visible = false;
                
                // Only the editor for the selected tab is switched on: index 0 shows the sheet
                // editor and index 1 the view editor. Any other index turns neither on.
                switch (m_tabControlSheetAndViewNamingConfigContainer.SelectedIndex)
                {
                    case 0://Sheet
                        ctlParameterizedNamingSheetConfig.Visible = true;
                        break;
                    case 1:
                        ctlParameterizedNamingViewConfig.Visible = true;
                        break;
                    default:
                        break;
                }
            }


            // Re-lays out the children after the visibility change, so whichever editor is now
            // showing has its current size.
            SetupControl();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void m_tabControlSheetAndViewNamingConfigContainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both editors share one location, so one is hidden and the other brought to the
                // front. Any index other than 0 shows the view editor.
                if (m_tabControlSheetAndViewNamingConfigContainer.SelectedIndex == 0)
                {
                    ctlParameterizedNamingSheetConfig.Visible = true;
                    ctlParameterizedNamingSheetConfig.BringToFront();
                    ctlParameterizedNamingViewConfig.Visible = false;
                }
                else
                {
                    ctlParameterizedNamingViewConfig.Visible = true;
                    ctlParameterizedNamingViewConfig.BringToFront();
                    ctlParameterizedNamingSheetConfig.Visible = false;
                }
            }
            catch
            {
				//nothing to do
            }
        }



        #region Tab Button Positioning Events

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetupControl()
        {
            try
            {
                // These indentations are the gaps, in pixels, kept between the editors and the
                // right and bottom edges of this control.
                int LeftIndentation = 4;

                int BottomIndentation = 4;

                
                //Tab Control
                m_tabControlSheetAndViewNamingConfigContainer.Location = new Point(0, 0);
                // The tab strip spans the full width of this control.
                m_tabControlSheetAndViewNamingConfigContainer.Width = this.Width;
                // The sheet editor sits directly below the tab strip and fills the rest of the
                // control, less the indentations. For example, at 620x396 with a strip 18 high, it
                // lands at (0,18) and is sized 616x374.
                ctlParameterizedNamingSheetConfig.Location = new Point(0, m_tabControlSheetAndViewNamingConfigContainer.Height);
                ctlParameterizedNamingSheetConfig.Width = this.Width - ctlParameterizedNamingSheetConfig.Left - LeftIndentation;
                ctlParameterizedNamingSheetConfig.Height = this.Height - ctlParameterizedNamingSheetConfig.Top - BottomIndentation;
                // The view editor copies the sheet editor's bounds, so the two overlap exactly and
                // visibility decides which one shows.
                ctlParameterizedNamingViewConfig.Location = ctlParameterizedNamingSheetConfig.Location;
                ctlParameterizedNamingViewConfig.Size = ctlParameterizedNamingSheetConfig.Size;

                //the default one
                if (ctlParameterizedNamingWithAutoSuffix != null)
                {
                    //Width and Height of ctl
                    ctlParameterizedNamingWithAutoSuffix.Width = this.ClientRectangle.Width - 15;
                    ctlParameterizedNamingWithAutoSuffix.Height = this.ClientRectangle.Height - 6 - 48;
                    // The folder editor's height is set so that its bottom edge lines up with the
                    // sheet editor's bottom edge.
                    ctlParameterizedNamingWithAutoSuffix.Height = ctlParameterizedNamingSheetConfig.Top + ctlParameterizedNamingSheetConfig.Height - ctlParameterizedNamingWithAutoSuffix.Top;

                    //Set panel between configuration
                    m_pnlProjectInformationConfig.Height = ctlParameterizedNamingWithAutoSuffix.Height + 5;
                }

            }
            catch
            {
				//nothing to do
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnResize(object sender, EventArgs e)
        {
            // Wired to this control's Resize event in InitializeComponent and also called once
            // from the constructor; sender and e are not used.
            SetupControl();
        }
        #endregion

        #region Component Designer Generated Code
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call. Child controls,
            // including the folder editor that was parented in code, are disposed by the base
            // Control.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: two empty tab pages, a tab control used only as a tab strip, and two
        /// naming editors placed as siblings below it. The constructor and SetupControl later
        /// override most of these sizes and positions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.m_tabControlSheetAndViewNamingConfigContainer = new System.Windows.Forms.TabControl();
            this.tabPageSheetNameConfig = new System.Windows.Forms.TabPage();
            this.tabPageViewNameConfig = new System.Windows.Forms.TabPage();
            this.m_pnlProjectInformationConfig = new System.Windows.Forms.Panel();
            this.ctlParameterizedNamingSheetConfig = new TELBEZO.Revit.UserControls.ctlParameterizedNaming();
            this.ctlParameterizedNamingViewConfig = new TELBEZO.Revit.UserControls.ctlParameterizedNaming();
            this.m_tabControlSheetAndViewNamingConfigContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControlSheetAndViewNamingConfigContainer
            // 
            this.m_tabControlSheetAndViewNamingConfigContainer.Controls.Add(this.tabPageSheetNameConfig);
            this.m_tabControlSheetAndViewNamingConfigContainer.Controls.Add(this.tabPageViewNameConfig);
            this.m_tabControlSheetAndViewNamingConfigContainer.Location = new System.Drawing.Point(0, 0);
            this.m_tabControlSheetAndViewNamingConfigContainer.Name = "m_tabControlSheetAndViewNamingConfigContainer";
            this.m_tabControlSheetAndViewNamingConfigContainer.SelectedIndex = 0;
            this.m_tabControlSheetAndViewNamingConfigContainer.Size = new System.Drawing.Size(617, 18);
            this.m_tabControlSheetAndViewNamingConfigContainer.TabIndex = 0;
            this.m_tabControlSheetAndViewNamingConfigContainer.SelectedIndexChanged += new System.EventHandler(this.m_tabControlSheetAndViewNamingConfigContainer_SelectedIndexChanged);
            // 
            // tabPageSheetNameConfig
            // 
            this.tabPageSheetNameConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageSheetNameConfig.Name = "tabPageSheetNameConfig";
            this.tabPageSheetNameConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSheetNameConfig.Size = new System.Drawing.Size(609, 0);
            this.tabPageSheetNameConfig.TabIndex = 0;
            this.tabPageSheetNameConfig.Text = "Sheet";
            this.tabPageSheetNameConfig.UseVisualStyleBackColor = true;
            // 
            // tabPageViewNameConfig
            // 
            this.tabPageViewNameConfig.Location = new System.Drawing.Point(4, 22);
            this.tabPageViewNameConfig.Name = "tabPageViewNameConfig";
            this.tabPageViewNameConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageViewNameConfig.Size = new System.Drawing.Size(609, 3);
            this.tabPageViewNameConfig.TabIndex = 1;
            this.tabPageViewNameConfig.Text = "View";
            this.tabPageViewNameConfig.UseVisualStyleBackColor = true;
            // 
            // m_pnlProjectInformationConfig
            // 
            this.m_pnlProjectInformationConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlProjectInformationConfig.Location = new System.Drawing.Point(514, 296);
            this.m_pnlProjectInformationConfig.Name = "m_pnlProjectInformationConfig";
            this.m_pnlProjectInformationConfig.Size = new System.Drawing.Size(77, 46);
            this.m_pnlProjectInformationConfig.TabIndex = 1;
            this.m_pnlProjectInformationConfig.Visible = false;
            // 
            // ctlParameterizedNamingSheetConfig
            // 
            this.ctlParameterizedNamingSheetConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlParameterizedNamingSheetConfig.Location = new System.Drawing.Point(0, 23);
            this.ctlParameterizedNamingSheetConfig.MinimumSize = new System.Drawing.Size(459, 322);
            this.ctlParameterizedNamingSheetConfig.Name = "ctlParameterizedNamingSheetConfig";
            this.ctlParameterizedNamingSheetConfig.Size = new System.Drawing.Size(615, 369);
            this.ctlParameterizedNamingSheetConfig.TabIndex = 0;
            // 
            // ctlParameterizedNamingViewConfig
            // 
            this.ctlParameterizedNamingViewConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctlParameterizedNamingViewConfig.Location = new System.Drawing.Point(0, 23);
            this.ctlParameterizedNamingViewConfig.MinimumSize = new System.Drawing.Size(459, 322);
            this.ctlParameterizedNamingViewConfig.Name = "ctlParameterizedNamingViewConfig";
            this.ctlParameterizedNamingViewConfig.Size = new System.Drawing.Size(606, 362);
            this.ctlParameterizedNamingViewConfig.TabIndex = 1;
            // 
            // ctlFileNameConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlProjectInformationConfig);
            this.Controls.Add(this.ctlParameterizedNamingSheetConfig);
            this.Controls.Add(this.ctlParameterizedNamingViewConfig);
            this.Controls.Add(this.m_tabControlSheetAndViewNamingConfigContainer);
            this.Name = "ctlFileNameConfig";
            this.Size = new System.Drawing.Size(620, 396);
            this.Resize += new System.EventHandler(this.OnResize);
            this.m_tabControlSheetAndViewNamingConfigContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion
    }
}
