/*
 * Creates or edits one wildcard search, which picks views or sheets by a search expression plus
 * optional view type, view discipline, revision-sequence filters and parameter filters. Either
 * constructor stores a WildcardSearch in m_theWildcardSearch, but no control is filled until the
 * Shown event runs LoadTheForm, which loads the combo boxes, text boxes and parameter-filtering
 * panel from that object. The panel shows one settings set at a time, so the form keeps separate
 * sheet and view sets. When the radio buttons change, the form saves the panel's contents into the
 * set being left and loads the other set. After an OK close the caller reads the result through
 * GetTheWildcardSearch or the individual getters, all of which read the controls directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.Revit.UserControls;
using TELBEZO.Util.CommonDialogs;

using TELBEZO.Revit.DashboardData;
using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.FileReader;
using TELBEZO.Revit.ScheduledProcessorData;
using TELBEZO.Revit.FileOpener;

namespace TELBEZO.RET.PlotterAndExporter
{
	/// <summary>
	/// Form used to add and edit wildcard view and/or sheet search objects.
	/// </summary>
	internal class frmAddEditWildcardViewSearch : System.Windows.Forms.Form
	{
		#region "Members and constructors"
		/// <summary>
		/// Export format that decides which view types the combo offers, which name goes in the
		/// title, and whether the sheet option is hidden. The first constructor leaves it Unknown.
		/// </summary>
		private ExportFormat m_currentPlotterFormat;
		/// <summary>
		/// Supplies the document's sheet and view parameters, the loaded application version, and
		/// the preview search results.
		/// </summary>
		private RevitDocumentFunctions m_revitFunctions;

		/// <summary>
		/// Search being added or edited. Its values seed the controls on Shown, and
		/// GetTheWildcardSearch writes the control values back into this object.
		/// </summary>
		private WildcardSearch m_theWildcardSearch;
		/// <summary>
		/// True while the description should track the search expression.
		/// SearchExpressionTextboxChangedHandler copies the expression only while this is set.
		/// </summary>
		private bool m_bCopiedNameTextBox;
		/// <summary>
		/// Set around programmatic writes to the description so that NameTextboxChaned does not
		/// treat them as user edits.
		/// </summary>
		private bool m_bInternalTextChange;

		/// <summary>
		/// Passed to LoadTheForm as its add flag, where it decides whether loaded settings get
		/// additional parameters switched on by default.
		/// </summary>
		private bool m_bAddingWildcardSearch;

		/// <summary>
		/// One settings set per mode. The panel displays one of them, and each radio handler stores
		/// the panel contents back before switching. Each set is forced to a single category, views
		/// or sheets, after every load or read.
		/// </summary>
		private ParameterFilteringSettingsForProjectsDS m_ViewFilteringSettings;
		private ParameterFilteringSettingsForProjectsDS m_SheetFilteringSettings;

		/// <summary>
		/// Exclusion lists read from files named in the plotter UI settings. A list stays empty
		/// when its file name is blank, the file is missing, or loading throws.
		/// </summary>
		private PersistentListOfStrings m_ViewFilteringExclusionsList;
		private PersistentListOfStrings m_SheetFilteringExclusionsList;

		/// <summary>
		/// Static, so the first constructor fills them once and every later instance shares them.
		/// Each list holds version-free ForgeTypeId strings. The sheet-mode panel receives the
		/// viewport and view-type lists, and the view-mode panel receives the parameter and
		/// sheet-type lists, always as its last two arguments.
		/// </summary>
		private static List<string> m_CompleteViewTypeIDList;
		private static List<string> m_CompleteViewportTypeIDList;
		private static List<string> m_CompleteSheetTypeIDList;
		private static List<string> m_CompleteParameterTypeIDList;

		/// <summary>
		/// When true, FormShownHandler moves focus to the description and selects its text. Only
		/// the first constructor sets this field, so it stays false for the second.
		/// </summary>
		private bool m_bSetFocus;

		#region "Form controls"
		/// <summary>
		/// Designer component container, released in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_labelInstructions;
		private System.Windows.Forms.RadioButton m_radioButtonBaseWildCardSearchOnView;
		private System.Windows.Forms.RadioButton m_radioButtonWildCardSearchOnSheet;
		private System.Windows.Forms.Label labelViewType;
		private System.Windows.Forms.Label m_labelSearchExpression;
		private System.Windows.Forms.Label labelPlotterDiscipline;
		private System.Windows.Forms.Button m_buttonPreviewResults;
		private System.Windows.Forms.Button m_buttonCancel;
		private System.Windows.Forms.Button m_buttonOK;
		public System.Windows.Forms.ComboBox m_comboBoxPlotterViewType;
		public System.Windows.Forms.TextBox m_textboxSearchExpression;
		public System.Windows.Forms.ComboBox comboBoxViewDiscipline;
		public System.Windows.Forms.CheckBox m_checkBoxCaseSensitiveSearch;
		private System.Windows.Forms.Label m_labelDescription;
		public System.Windows.Forms.TextBox m_textBoxDescription;
		private System.Windows.Forms.CheckBox m_checkBoxFilterByRevisionSequences;
		public System.Windows.Forms.TextBox m_txtBoxWildcardRevisionCustomSequences;
		private System.Windows.Forms.Label m_labelFilterBySequences;
		private System.Windows.Forms.CheckBox m_checkRevisionHighestDefined;
		private System.Windows.Forms.CheckBox m_checkRevisionHighestIssued;
		private System.Windows.Forms.Label m_labelTitle;
		/// <summary>
		/// Panel that edits parameter filter settings. It is re-initialized with the sheet set or
		/// the view set whenever the search mode changes, and it is also the only source read for
		/// validation, preview and saving.
		/// </summary>
		private ctlProjectParameterFiltering4Horiz pnlParameterFiltering;
		private System.Windows.Forms.GroupBox groupBoxWildCardSearchParameterFiltering;
		#endregion "Form controls"

		/// <summary>
		/// Builds the dialog around an existing WildcardSearch, in add or edit mode, and fills the
		/// shared static ID lists if they are still null. When adding a search that has no saved
		/// parameter filter settings, it stores a default settings set as XML so that LoadTheForm
		/// takes its "saved settings" path.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Method is reasonably simple.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public frmAddEditWildcardViewSearch(WildcardSearch wildcardSearch, RevitDocumentFunctions revitDocumentInfo, bool bAdd, bool bSetFocus)
		{
			#region "Check and save function parameters"
			// Both arguments are checked before InitializeComponent, so a null argument throws
			// before any control is created.
			if (revitDocumentInfo == null)
				throw new System.ArgumentNullException("revitDocumentInfo");
			if (wildcardSearch == null)
				throw new System.ArgumentNullException("wildcardSearch");
			#endregion "Check and save function parameters"

			#region "Initialize the form and member data"
			InitializeComponent();

			this.m_bSetFocus = bSetFocus;

			// Each list is built only while it is still null, so its contents come from the first
			// call of this constructor in the process. Each AddViewWildcardParameter call appends
			// at most one ID, in the order written.
			if (m_CompleteViewTypeIDList == null)
			{
				m_CompleteViewTypeIDList = new List<string>();
				// Despite its name, this list holds mostly sheet parameters (number, name,
				// approvals, current revision fields, size, scale, issue date) plus a few view
				// reference parameters. It is handed to the panel in sheet mode.
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetNumber);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetName);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetScheduled);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetApprovedBy);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCheckedBy);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCurrentRevision);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCurrentRevisionDate);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCurrentRevisionDescription);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCurrentRevisionIssued);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCurrentRevisionIssuedBy);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetCurrentRevisionIssuedTo);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.ViewDependency);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetDesignedBy);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.ViewerDetailNumber);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetDrawnBy);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.ViewReferencingDetail);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.ViewReferencingSheet);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetScale);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetHeight);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetIssueDate);
				AddViewWildcardParameter(m_CompleteViewTypeIDList, ParameterTypeId.SheetWidth);
			}

			if (m_CompleteViewportTypeIDList == null)
			{
				// Viewport and viewer sheet number, sheet name and detail number, plus a point
				// cloud scale. This list also goes to the panel in sheet mode.
				m_CompleteViewportTypeIDList = new List<string>();
				AddViewWildcardParameter(m_CompleteViewportTypeIDList, ParameterTypeId.ViewportSheetNumber);
				AddViewWildcardParameter(m_CompleteViewportTypeIDList, ParameterTypeId.ViewerSheetNumber);
				AddViewWildcardParameter(m_CompleteViewportTypeIDList, ParameterTypeId.ViewportSheetName);
				AddViewWildcardParameter(m_CompleteViewportTypeIDList, ParameterTypeId.ViewportDetailNumber);
				AddViewWildcardParameter(m_CompleteViewportTypeIDList, ParameterTypeId.PointcloudtypeScale);
			}

			if (m_CompleteSheetTypeIDList == null)
			{
				// Despite its name, this list holds view parameters such as detail level, phase,
				// scale, crop, underlays, camera and reference labels. It goes to the panel in
				// view mode.
				m_CompleteSheetTypeIDList = new List<string>();

				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewDetailLevel);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewportDetailNumber);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerPerspective);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewPhase);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerReferenceLabelText);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerVolumeOfInterestCrop);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewportSheetName);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewportSheetNumber);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.PlanViewLevel);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.CalloutTag);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.PocheMatId);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewDependency);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ElevatnTag);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerEyeElevation);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerBoundActiveFar);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.CalloutSyncronizeBoundOffsetFar);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewCameraOrientation);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.AssignTemplateOnViewCreation);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.SectionParentViewName);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewPhaseFilter);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewUnderlayBottomId);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewUnderlayTopId);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerReferenceLabel);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewReferencingDetail);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewReferencingSheet);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.Viewer3dRenderSettings);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewportAttrOrientationOnSheet);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewScale);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerModelClipBoxActive);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.SectionTag);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.SectionShowInOneViewOnly);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewerTargetElevation);
				AddViewWildcardParameter(m_CompleteSheetTypeIDList, ParameterTypeId.ViewDescription);
			}

			if (m_CompleteParameterTypeIDList == null)
			{
				// Orientation, phase, volume-of-interest and sheet name/number identifiers. This
				// list goes to the panel in view mode.
				m_CompleteParameterTypeIDList = new List<string>();

				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.LegendComponentDetailLevel);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.ViewerDetailNumber);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.SectionCoarserScalePulldownImperial);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.SectionCoarserScalePulldownMetric);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.RoomTagOrientationParam);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.TagOrientationParam);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.NumberSystemOrientation);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.StairsTextOrientation);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.PlanViewNorth);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.StructuralBeamOrientation);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.PointFlexibleOrientationType);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.RbsDistributionsysPhaseParam);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.ZonePhase);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.RoomPhase);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.DatumVolumeOfInterest);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.SheetName);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.SheetNumber);
				AddViewWildcardParameter(m_CompleteParameterTypeIDList, ParameterTypeId.ViewerSheetNumber);
			}
			#endregion "Initialize the form and member data"

			#region "Initialize form controls"
			// GetTheWildcardSearch later writes the control values into the object held here.
			m_theWildcardSearch = wildcardSearch;

			// With Unknown, LoadTheForm asks GetPlotterViewTypes for the Unknown format. The sheet
			// radio stays visible because only FBXF, SVG and DGNF hide it.
			m_currentPlotterFormat = ExportFormat.Unknown;

			m_revitFunctions = revitDocumentInfo;
			m_bInternalTextChange = false;

			// a new add?
			m_bAddingWildcardSearch = bAdd;

			// set our title bar text
			if (bAdd)
			{
				this.Text = "Add View Or Sheet Search";
				// Only an add with blank settings gets defaults. An edit keeps whatever string the
				// search carries, even a blank one, and in that case LoadTheForm builds the
				// settings from the panel instead.
				if (string.IsNullOrWhiteSpace(m_theWildcardSearch.wildcardParameterFilterSettings) == true)
				{
					// by default, include all parameters in the search
					ParameterFilteringSettingsForProjectsDS viewSettings = new ParameterFilteringSettingsForProjectsDS();
					// The defaults are serialized to the same XML form as saved settings, so
					// LoadTheForm parses them with LoadFromXMLString like any stored search.
					viewSettings.Initialize();	// all settings will be included
					m_theWildcardSearch.wildcardParameterFilterSettings = viewSettings.SaveToXMLString();
				}
			}
			else
			{
				// Unlike the other constructor, the edit title here carries no format name,
				// because the format is Unknown.
				this.Text = "Edit View Or Sheet Search";
			}
			#endregion "Initialize form controls"
		}

		/// <summary>
		/// Appends the version-stripped TypeId of one ForgeTypeId to the list. A null list, a null
		/// id, or a blank stripped result adds nothing, so a list can end up shorter than its
		/// number of calls. No duplicate check is made.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddViewWildcardParameter(List<string> parameterList, Autodesk.Revit.DB.ForgeTypeId builtInParameter)
		{
			if (parameterList == null || builtInParameter == null)
			{
				return;
			}

			string IDNumberWithoutVersionInfo = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(builtInParameter.TypeId);
			if (!string.IsNullOrWhiteSpace(IDNumberWithoutVersionInfo))
			{
				parameterList.Add(IDNumberWithoutVersionInfo);
			}
		}


		/// <summary>
		/// Creates a 'Add' type instance of wildcard search form.
		/// </summary>
		/// <param name="currentFormat">The current PDF format to plot.</param>
		/// <param name="revitDocumentInfo">The Revit document info associated with this plot format.</param>
		/// <param name="bAdd">Specify true to add a new mapping.</param>
		/// <param name="searchText">The search text.</param>
		/// <param name="bSheetSearch">The type of search - Sheet or View.</param>
		/// <param name="viewType">The selected view type for view searches.</param>
		/// <param name="viewDiscipline">The selected view discipline for view searches.</param>
		/// <param name="bCaseSensitive">Whether or not search is case sensitive.</param>
		/// <param name="description">The description for the wildcard search.</param>
		/// <param name="bWildcardfilterByRevisionSequences">Whether or not to filter items by their Revision State.</param>
		/// <param name="wildcardRevisionCustomSequences">Operators and Sequences for including/excluding revisions as they are processed.</param>
		/// <param name="bWildcardRevisionHighestIssued">Whether or not to start at the highest Issued revision.</param>
		/// <param name="bWildcardRevisionHighestDefined">Whether or not to start at the highest user defined revision.</param>
		/// <param name="wildcardParameterFilterSettings">The parameter filter settings to use as serialized XML or null.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Method is reasonably simple.")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public frmAddEditWildcardViewSearch(ExportFormat currentFormat, RevitDocumentFunctions revitDocumentInfo,
			bool bAdd, string searchText, bool? bSheetSearch, int? viewType, int? viewDiscipline, bool? bCaseSensitive,
			string description, bool bWildcardfilterByRevisionSequences, string wildcardRevisionCustomSequences,
			bool bWildcardRevisionHighestIssued, bool bWildcardRevisionHighestDefined, string wildcardParameterFilterSettings)
		{
			#region "Check and save function parameters"
			// Only the document functions are checked here. This constructor leaves the shared
			// static ID lists as they are and does not set m_bSetFocus.
			if (revitDocumentInfo == null)
				throw new System.ArgumentNullException("revitDocumentInfo");
			#endregion "Check and save function parameters"

			#region "Initialize the form and member data"
			InitializeComponent();
			#endregion "Initialize the form and member data"

			// Cancel is the result unless OKButtonClick later sets OK.
			DialogResult = DialogResult.Cancel;

			#region "Initialize form controls"
			// The format is known here, so both titles include its display name and LoadTheForm
			// offers that format's view types.
			m_currentPlotterFormat = currentFormat;

			m_revitFunctions = revitDocumentInfo;
			m_bInternalTextChange = false;

			// a new add?
			m_bAddingWildcardSearch = bAdd;

			// set our title bar text
			if (bAdd)
			{
				this.Text = string.Format("Add {0} View Or Sheet Search", ExportFormatUtils.GetDisplayName(m_currentPlotterFormat));
			}
			else
			{
				this.Text = string.Format("Edit {0} View Or Sheet Search", ExportFormatUtils.GetDisplayName(m_currentPlotterFormat));
			}

			// Builds a fresh search from the separate values. The nullable sheet and case flags
			// overwrite the WildcardSearch defaults only when they have a value. viewType and
			// viewDiscipline are copied even when null, and LoadTheForm then leaves the
			// placeholder or first entry selected.
			m_theWildcardSearch = new WildcardSearch();
			m_theWildcardSearch.SearchText = searchText;

			if (bSheetSearch.HasValue)
			{
				m_theWildcardSearch.SearchForSheets = bSheetSearch.Value;
			}
			m_theWildcardSearch.ViewType = viewType;
			m_theWildcardSearch.ViewDiscipline = viewDiscipline;
			if (bCaseSensitive.HasValue)
			{
				m_theWildcardSearch.CaseSensitiveSearch = bCaseSensitive.Value;
			}
			m_theWildcardSearch.Description = description;
			m_theWildcardSearch.WildcardFilterByRevisionSequences = bWildcardfilterByRevisionSequences;
			m_theWildcardSearch.WildcardRevisionCustomSequences = wildcardRevisionCustomSequences;
			m_theWildcardSearch.WildcardRevisionHighestIssued = bWildcardRevisionHighestIssued;
			m_theWildcardSearch.WildcardRevisionHighestDefined = bWildcardRevisionHighestDefined;
			// This may be null or blank. LoadTheForm then builds the mode's settings from the
			// panel instead of parsing XML.
			m_theWildcardSearch.wildcardParameterFilterSettings = wildcardParameterFilterSettings;
			#endregion "Initialize form controls"
		}
		#endregion "Members and constructors"

		#region "UI and filtering functions"
		/// <summary>
		/// Fills every control from the given values. FormShownHandler is its only caller, after
		/// the constructor has finished. The order is fixed: combo boxes and text fields first,
		/// then both settings sets and exclusion lists, then the panel for the chosen mode, then
		/// the radio (which can raise a handler), the revision controls, format-specific
		/// visibility, and finally the view type and discipline visibility.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadTheForm(bool bAdd, string searchText, bool? searchForSheets, int? viewType,
			int? viewDiscipline, bool? caseSensitiveSearch, string description,
			bool wildcardFilterByRevisionSequences, string wildcardRevisionCustomSequences,
			bool wildcardRevisionHighestIssued, bool wildcardRevisionHighestDefined, string wildcardParameterFilteringSettings)
		{
			// load up the UI
			DashboardDS dashboardDS = Common.GetDashboardDS();

			this.m_comboBoxPlotterViewType.Items.Clear();
			int itemToSelect = 0;
			string displayNameToMatch = string.Empty;
			bool bSearchForSheets = false;
			if (searchForSheets.HasValue)
			{
				bSearchForSheets = searchForSheets.Value;
			}

			// Plotter view types for the current format; their count sets the starting selection.
			// With more than one type, a placeholder is added and selection starts at 0. With
			// exactly one type there is no placeholder, and 0 selects the only listed entry. With
			// none, the selection is -1 and nothing is selected.
			List<ViewType> viewTypes = ViewTypeFunctions.GetPlotterViewTypes(this.m_currentPlotterFormat, false, true);
			if (viewTypes.Count > 1)
			{
				// add place-holder in case not nothing matches.
				this.m_comboBoxPlotterViewType.Items.Add("*matches any View Type*");
			}
			else if (viewTypes.Count == 1)
			{
				itemToSelect = 0;
			}
			else
			{
				itemToSelect = -1;
			}

			// use the view type list
			foreach (DashboardDS.ViewTypeRow viewTypeRow in dashboardDS.ViewType)
			{
				// we got to filter these out by plotter 
				ViewType currentViewType = (ViewType)viewTypeRow.ID;
				// DrawingSheet is never listed, even when the format's list contains it.
				if (viewTypes.Contains(currentViewType) && currentViewType != ViewType.DrawingSheet)
				{
					this.m_comboBoxPlotterViewType.Items.Add(viewTypeRow.DisplayName);
					// Records the saved type's display name only if that type passed the filter
					// above. A saved type that is not offered leaves displayNameToMatch empty.
					if (viewType.HasValue && viewTypeRow.ID == viewType.Value)
					{
						displayNameToMatch = viewTypeRow.DisplayName;
					}
				}
			}

			// find what was selected
			int currentIndex = -1;
			// Items are walked in the combo's own order, which is sorted, so the index found
			// matches what the user sees. For example, if the saved name sits at position 3,
			// itemToSelect becomes 3. An empty name to match finds nothing, and the starting
			// selection from above remains.
			foreach (string value in this.m_comboBoxPlotterViewType.Items)
			{
				currentIndex++;
				if (value == displayNameToMatch)
				{
					itemToSelect = currentIndex;
					break;
				}
			}

			// select the entry if valid
			if (itemToSelect >= 0)
			{
				// A negative index is skipped, because assigning -1 here would only clear the
				// selection.
				this.m_comboBoxPlotterViewType.SelectedIndex = itemToSelect;
			}

			// disciplines
			this.comboBoxViewDiscipline.Items.Clear();
			// Unlike the view type combo, this placeholder is always added, so the selection of 0
			// below always points to an existing item.
			this.comboBoxViewDiscipline.Items.Add("*matches any View Discipline*");
			itemToSelect = 0;
			// currentIndex starts at 0 and is reset to -1 only when a saved discipline is found,
			// because the next loop increments before it compares. For example, with items
			// [placeholder, A, B] and B saved, the indices run 0, 1, 2 and itemToSelect becomes 2.
			// With no match the empty name finds nothing, and itemToSelect stays 0, the first
			// item.
			currentIndex = 0;
			displayNameToMatch = string.Empty;

			// use the view discipline list
			foreach (DashboardDS.ViewDisciplineRow viewDisciplineRow in dashboardDS.ViewDiscipline)
			{
				this.comboBoxViewDiscipline.Items.Add(viewDisciplineRow.DisplayName);
				if (viewDiscipline.HasValue && viewDisciplineRow.ID == viewDiscipline.Value)
				{
					displayNameToMatch = viewDisciplineRow.DisplayName;
					currentIndex = -1;
				}
			}

			// find what was selected
			foreach (string value in this.comboBoxViewDiscipline.Items)
			{
				currentIndex++;
				if (value == displayNameToMatch)
				{
					itemToSelect = currentIndex;
					break;
				}
			}

			// select the entry if valid
			this.comboBoxViewDiscipline.SelectedIndex = itemToSelect;

			// search string
			if (!string.IsNullOrWhiteSpace(searchText))
			{
				// Blank values are not written, so the designer's empty text stays.
				this.m_textboxSearchExpression.Text = searchText;
			}

			// description
			if (!string.IsNullOrWhiteSpace(description))
			{
				this.m_textBoxDescription.Text = description;
			}
			// A null value leaves the checkbox as designed, which is unchecked.
			if (caseSensitiveSearch.HasValue)
			{
				if (caseSensitiveSearch.Value == true)
				{
					this.m_checkBoxCaseSensitiveSearch.Checked = true;
				}
				else
				{
					this.m_checkBoxCaseSensitiveSearch.Checked = false;
				}
			}

			// by default, the Wildcard Search filter includes all additional parameters
			// but notify the user if using the exclusion lists and the property
			// 'WildcardFilteringIncludeAdditionalParametersByDefault' is false
			List<BuiltInCategory> fitlerForCategories = new List<BuiltInCategory>();
			// Both flags stay false. They reach the panel only in the branches without saved
			// settings, where the application-wide options are passed as separate arguments.
			bool bAllowUsingAdditionalParameters = false;
			bool bIncludeAdditionalParameters = false;

			// load up the settings from the project document.
			this.m_SheetFilteringSettings = new ParameterFilteringSettingsForProjectsDS();
			this.m_SheetFilteringSettings.Initialize();
			this.m_SheetFilteringSettings.FilterForCategories.Clear();
			this.m_SheetFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);

			this.m_ViewFilteringSettings = new ParameterFilteringSettingsForProjectsDS();
			this.m_ViewFilteringSettings.Initialize();
			this.m_ViewFilteringSettings.FilterForCategories.Clear();
			this.m_ViewFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);

			// load up the exclusion lists, which get set from the main Plotter view
			this.m_ViewFilteringExclusionsList = new PersistentListOfStrings();
			// The plotter UI settings are fetched again for each access. Load exceptions are
			// swallowed, so the dialog still opens and the list stays empty.
			if (!string.IsNullOrWhiteSpace(Common.GetPlotterUISettingsDS().WildcardFilteringExcludedViewParametersListFileName) &&
				File.Exists(Common.GetPlotterUISettingsDS().WildcardFilteringExcludedViewParametersListFileName))
			{
				try
				{
					this.m_ViewFilteringExclusionsList.Load(Common.GetPlotterUISettingsDS().WildcardFilteringExcludedViewParametersListFileName, true, true);
				}
				catch
				{
				}
			}

			// Same handling as the view exclusion list: a missing or unreadable file leaves this
			// list empty.
			this.m_SheetFilteringExclusionsList = new PersistentListOfStrings();
			if (!string.IsNullOrWhiteSpace(Common.GetPlotterUISettingsDS().WildcardFilteringExcludedSheetParametersListFileName) &&
				File.Exists(Common.GetPlotterUISettingsDS().WildcardFilteringExcludedSheetParametersListFileName))
			{
				try
				{
					this.m_SheetFilteringExclusionsList.Load(Common.GetPlotterUISettingsDS().WildcardFilteringExcludedSheetParametersListFileName, true, true);
				}
				catch
				{
				}
			}

			// set the page settings as defined by integration options
			if (bSearchForSheets == true)
			{
				// Saved XML is loaded into the sheet set only, and the view set keeps its
				// defaults. The category is forced back to Sheets after loading in case the XML
				// names another one.
				if (!string.IsNullOrWhiteSpace(wildcardParameterFilteringSettings))
				{
					this.m_SheetFilteringSettings.LoadFromXMLString(wildcardParameterFilteringSettings);

					this.m_SheetFilteringSettings.FilterForCategories.Clear();
					this.m_SheetFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);

					// the additional parameters need to be set either by user selection or default
					// however, but due to the switching of views and sheets in this dialog,
					// we should not default it to True when editing an existing entry
					if (bAdd == true && Common.GetPlotterUISettingsDS().WildcardFilteringIncludeAdditionalParametersByDefault == true)
					{
						// Single throws unless the ApplicationLevel table has exactly one row.
						// Nothing here catches it, so the exception leaves the Shown handler.
						ParameterFilteringSettingsForProjectsDS.ApplicationLevelRow appLevelRow =
							this.m_SheetFilteringSettings.ApplicationLevel.Single<ParameterFilteringSettingsForProjectsDS.ApplicationLevelRow>();
						appLevelRow.IncludeAdditionalParameters = true;
					}

					// use exclusion lists here
					this.pnlParameterFiltering.Initialize(Common.GetUILanguageForTheClient(), m_revitFunctions.AppVersionLoaded(),
						m_revitFunctions.GetSheetParameters(), this.m_SheetFilteringSettings, Common.GetPlotterUISettingsDS().WildcardFilteringWarnIfUnitSymbolsMissing,
						Common.GetPlotterUISettingsDS().WildcardFilteringAllowUsingAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringAdditionalParametersLibraryFileName,
						this.m_SheetFilteringExclusionsList, m_CompleteViewportTypeIDList, m_CompleteViewTypeIDList);
				}
				else
				{
					// there are no previous values defined, so initialize and use them
					fitlerForCategories.Add(BuiltInCategory.OST_Sheets);
					// Without saved settings, the panel is initialized from a category list and
					// flags rather than a settings set. It is then read back so that
					// m_SheetFilteringSettings holds whatever defaults the panel produced.
					this.pnlParameterFiltering.Initialize(Common.GetUILanguageForTheClient(), m_revitFunctions.AppVersionLoaded(),
						m_revitFunctions.GetSheetParameters(), fitlerForCategories, bAllowUsingAdditionalParameters,
						bIncludeAdditionalParameters, Common.GetPlotterUISettingsDS().WildcardFilteringWarnIfUnitSymbolsMissing,
						Common.GetPlotterUISettingsDS().WildcardFilteringAllowUsingAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringAdditionalParametersLibraryFileName,
						Common.GetPlotterUISettingsDS().WildcardFilteringIncludeAdditionalParametersByDefault,
						this.m_SheetFilteringExclusionsList, m_CompleteViewportTypeIDList, m_CompleteViewTypeIDList);

					// The read-back is unvalidated (false), and the returned logger is not
					// examined. The category is forced to Sheets again.
					this.m_SheetFilteringSettings = this.pnlParameterFiltering.GetSettingsFromUI(out EventLoggingDS pfLogger, false);
					this.m_SheetFilteringSettings.FilterForCategories.Clear();
					this.m_SheetFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
				}

				// The designer starts with the view radio checked, so this assignment raises
				// WildcardSearchOnSheetCheckedChanged. That handler stores the panel contents in
				// m_ViewFilteringSettings if there are no errors, then re-initializes the panel
				// from m_SheetFilteringSettings.
				this.m_radioButtonWildCardSearchOnSheet.Checked = true;
			}
			else
			{
				// Mirrors the sheet branch: saved XML goes into the view set, is forced to the
				// Views category, and gets additional parameters switched on when adding with that
				// default enabled.
				if (!string.IsNullOrWhiteSpace(wildcardParameterFilteringSettings))
				{
					// the additional parameters need to be set either by user selection or default
					// however, but due to the switching of views and sheets in this dialog,
					// we should not default it to True when editing an existing entry
					this.m_ViewFilteringSettings.LoadFromXMLString(wildcardParameterFilteringSettings);
					// The category is reset to Views after loading, whatever the XML held.
					this.m_ViewFilteringSettings.FilterForCategories.Clear();
					this.m_ViewFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);

					if (bAdd == true && Common.GetPlotterUISettingsDS().WildcardFilteringIncludeAdditionalParametersByDefault == true)
					{
						// As in the sheet branch, Single throws unless exactly one
						// ApplicationLevel row exists.
						ParameterFilteringSettingsForProjectsDS.ApplicationLevelRow appLevelRow =
							this.m_ViewFilteringSettings.ApplicationLevel.Single<ParameterFilteringSettingsForProjectsDS.ApplicationLevelRow>();
						appLevelRow.IncludeAdditionalParameters = true;
					}

					// use exclusion lists here
					this.pnlParameterFiltering.Initialize(Common.GetUILanguageForTheClient(), m_revitFunctions.AppVersionLoaded(),
						m_revitFunctions.GetViewParameters(), this.m_ViewFilteringSettings, Common.GetPlotterUISettingsDS().WildcardFilteringWarnIfUnitSymbolsMissing,
						Common.GetPlotterUISettingsDS().WildcardFilteringAllowUsingAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringAdditionalParametersLibraryFileName,
						this.m_ViewFilteringExclusionsList, m_CompleteParameterTypeIDList, m_CompleteSheetTypeIDList);
				}
				else
				{
					// there are no previous values defined, so initialize and use them
					fitlerForCategories.Clear();
					// The Clear above is a no-op on this path, since only the sheet branch adds to
					// this list.
					fitlerForCategories.Add(BuiltInCategory.OST_Views);
					this.pnlParameterFiltering.Initialize(Common.GetUILanguageForTheClient(), m_revitFunctions.AppVersionLoaded(),
						m_revitFunctions.GetViewParameters(), fitlerForCategories, bAllowUsingAdditionalParameters, bIncludeAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringWarnIfUnitSymbolsMissing,
						Common.GetPlotterUISettingsDS().WildcardFilteringAllowUsingAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringAdditionalParametersLibraryFileName,
						Common.GetPlotterUISettingsDS().WildcardFilteringIncludeAdditionalParametersByDefault,
						this.m_ViewFilteringExclusionsList, m_CompleteParameterTypeIDList, m_CompleteSheetTypeIDList);

					// The read-back is unvalidated, as in the sheet branch. The returned set is
					// then narrowed to Views.
					this.m_ViewFilteringSettings = this.pnlParameterFiltering.GetSettingsFromUI(out EventLoggingDS pfLogger, false);
					this.m_ViewFilteringSettings.FilterForCategories.Clear();
					this.m_ViewFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
				}

				// The view radio is already checked by the designer, so this normally raises no
				// CheckedChanged, and the panel keeps the view settings set just above.
				this.m_radioButtonBaseWildCardSearchOnView.Checked = true;
			}
			// This raises m_checkBoxInclude_CheckedChanged only when the value changes from the
			// designer's false, which enables the revision controls. A false value leaves them
			// disabled as designed.
			this.m_checkBoxFilterByRevisionSequences.Checked = wildcardFilterByRevisionSequences;
			this.m_txtBoxWildcardRevisionCustomSequences.Text = wildcardRevisionCustomSequences;
			this.m_checkRevisionHighestDefined.Checked = wildcardRevisionHighestDefined;
			this.m_checkRevisionHighestIssued.Checked = wildcardRevisionHighestIssued;

			// FBXF, SVG and DGNF hide the sheet radio and force a view search. If a sheet search
			// was loaded, checking the view radio raises BaseWildcardSearchOnViewCheckedChanged,
			// which saves the panel into the sheet set and loads the view set. The radios share a
			// container, so the sheet radio then reads unchecked.
			switch (this.m_currentPlotterFormat)
			{
				case ExportFormat.FBXF:
				case ExportFormat.SVG:
				case ExportFormat.DGNF:
				{
					// hide the sheet option to always search views
					this.m_radioButtonWildCardSearchOnSheet.Visible = false;
					this.m_radioButtonBaseWildCardSearchOnView.Checked = true;
					break;
				}
				default:
				{
					this.m_radioButtonWildCardSearchOnSheet.Visible = true;
					break;
				}
			}
			// Called directly because a radio assignment above may have raised no event. It syncs
			// the view type and discipline visibility with the final radio state.
			SearchForSheetsToggleCheckedChanged();
		}
        #endregion "UI and filtering functions"

        #region "Properties"
        /// <summary>
        /// Returns the value of the search text box.
        /// </summary>
        internal string GetSearchText()
		{
			// Returns the raw text, untrimmed.
			return this.m_textboxSearchExpression.Text;
		}

		/// <summary>
		/// Whether to search for sheets (or views otherwise)
		/// </summary>
		/// <returns>Returns true if seaching for sheets.</returns>
		internal bool GetSearchForSheets()
		{
			// Returns false for FBXF, SVG and DGNF, because LoadTheForm checks the view radio for
			// those formats.
			return this.m_radioButtonWildCardSearchOnSheet.Checked;
		}

		/// <summary>
		/// Gets the Revit view type mapping selected or null if unset.
		/// </summary>
		internal int? GetViewType()
		{
			// Null means no restriction. Sheet searches always get null, so a view type left in
			// the hidden combo is ignored.
			int? resultValue = null;
			if (this.GetSearchForSheets() == true)
			{
				return null;
			}

			// The comparison is by text, so text typed into the editable combo that matches no row
			// also gives null.
			if (this.m_comboBoxPlotterViewType.Text !=
				"*matches any View Type*")
			{
				DashboardDS dashboardDS = Common.GetDashboardDS();
				foreach (DashboardDS.ViewTypeRow viewTypeRow in dashboardDS.ViewType)
				{
					if (viewTypeRow.DisplayName == this.m_comboBoxPlotterViewType.Text)
					{
						resultValue = viewTypeRow.ID;
						break;
					}
				}
			}
			return resultValue;
		}

		/// <summary>
		/// Gets the Revit view discipline mapping selected or null if unset.
		/// </summary>
		internal int? GetViewDiscipline()
		{
			// Null means any discipline, and sheet searches always get null.
			int? resultValue = null;
			if (this.GetSearchForSheets() == true)
			{
				return null;
			}

			// The index decides the placeholder case: 0 (or no selection) gives null. Any other
			// entry is resolved to its ID by display name.
			if (this.comboBoxViewDiscipline.SelectedIndex > 0)
			{
				DashboardDS dashboardDS = Common.GetDashboardDS();
				foreach (DashboardDS.ViewDisciplineRow viewDisciplineRow in dashboardDS.ViewDiscipline)
				{
					if (viewDisciplineRow.DisplayName == this.comboBoxViewDiscipline.Text)
					{
						resultValue = viewDisciplineRow.ID;
						break;
					}
				}
			}
			return resultValue;
		}

		/// <summary>
		/// Whether to perform case sensitive search operations or not.
		/// </summary>
		/// <returns>Returns true if seaching using case sensitive matching.</returns>
		internal bool GetCaseSensitiveSearch()
		{
			// Read straight from the checkbox. Both constructors copy their case flag into it on
			// Shown.
			return this.m_checkBoxCaseSensitiveSearch.Checked;
		}

		/// <summary>
		/// Description for the wildcard search.
		/// </summary>
		internal string GetDescription()
		{
			// Read directly from the text box, which may still mirror the search expression.
			return this.m_textBoxDescription.Text;
		}

		/// <summary>
		/// Determines if wildcard plotting should be filtered by custom revision sequences.
		/// </summary>
		/// <returns>True if filtering by custom revision sequences, false otherwise.</returns>
		internal bool GetWildcardFilterByRevisionSequences()
		{
			// This flag and the three revision values below are read from their controls even when
			// the controls are disabled.
			return this.m_checkBoxFilterByRevisionSequences.Checked;
		}

		/// <summary>
		/// Gets the filter for a wildcard search sequence.
		/// </summary>
		/// <returns>A string filter for revision sequences for custom filtering.</returns>
		internal string GetWildcardRevisionCustomSequences()
		{
			// Raw text, untrimmed. OKButtonClick treats a whitespace-only value as empty.
			return this.m_txtBoxWildcardRevisionCustomSequences.Text;
		}

		/// <summary>
		/// Determines if wildcard plotting should include only highest revision
		/// whose state matches the state of the highest revision to submit the
		/// drawing set for Issue/Export.
		/// </summary>
		/// <returns>True if highest Issued revision should be plotted, false otherwise.</returns>
		internal bool GetWildcardRevisionHighestIssued()
		{
			// Read from the checkbox, which stays disabled while revision filtering is off.
			return this.m_checkRevisionHighestIssued.Checked;
		}

		/// <summary>
		/// Determines if wildcard plotting should include only highest revision
		/// whose state matches the state of the highest user defined revision.
		/// </summary>
		/// <returns>True if highest defined revision should be plotted, false otherwise.</returns>
		internal bool GetWildcardRevisionHighestDefined()
		{
			// As with the issued flag, the value is returned even while the checkbox is disabled.
			return this.m_checkRevisionHighestDefined.Checked;
		}

		/// <summary>
		/// Get the Wildcard parameter filter settings as a string.
		/// </summary>
		/// <param name="bValidateSettings">Pass true to validate the settings before serializing.</param>
		/// <returns>The serialized settings as a string.</returns>
		internal string GetWildcardParameterFilteringSettings(bool bValidateSettings)
		{
			// Be sure to also update the Wildcard Search Settings
			EventLoggingDS pfLogger = new EventLoggingDS();
			// Reads the panel, so the result belongs to whichever mode is currently shown. The
			// logger created above is replaced by the out value and then ignored. A null result
			// gives an empty string.
			ParameterFilteringSettingsForProjectsDS wildCardParamFilterSettings =
				this.pnlParameterFiltering.GetSettingsFromUI(out pfLogger, bValidateSettings);
			if (wildCardParamFilterSettings != null)
			{
				return wildCardParamFilterSettings.SaveToXMLString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the current Wildcard Search Settings as an object.
		/// </summary>
		/// <returns>The wildcard search settings object filled from the form controls.</returns>
		internal WildcardSearch GetTheWildcardSearch()
		{
			// Copies every control value into the held search. ViewType and ViewDiscipline become
			// null for sheet searches through their getters. Filter settings are read unvalidated,
			// and only the set of the mode on screen is kept.
			m_theWildcardSearch.CaseSensitiveSearch = this.GetCaseSensitiveSearch();
			m_theWildcardSearch.SearchText = this.GetSearchText();
			m_theWildcardSearch.SearchForSheets = this.GetSearchForSheets();
			m_theWildcardSearch.ViewDiscipline = this.GetViewDiscipline();
			m_theWildcardSearch.ViewType = this.GetViewType();
			m_theWildcardSearch.Description = this.GetDescription();
			m_theWildcardSearch.WildcardFilterByRevisionSequences = this.GetWildcardFilterByRevisionSequences();
			m_theWildcardSearch.WildcardRevisionCustomSequences = this.GetWildcardRevisionCustomSequences();
			m_theWildcardSearch.WildcardRevisionHighestDefined = this.GetWildcardRevisionHighestDefined();
			m_theWildcardSearch.WildcardRevisionHighestIssued = this.GetWildcardRevisionHighestIssued();
			m_theWildcardSearch.wildcardParameterFilterSettings = this.GetWildcardParameterFilteringSettings(false);

			return m_theWildcardSearch;
		}
		#endregion "Properties"

		#region "Internal functions"
		/// <summary>
		/// Called to toggle the display of view type and discplin combo boxes
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SearchForSheetsToggleCheckedChanged()
		{
			try
			{
				// Each control is visible only in view mode. The empty catch means a failure here
				// leaves visibility unchanged.
				this.labelViewType.Visible = this.m_radioButtonBaseWildCardSearchOnView.Checked;
				this.m_comboBoxPlotterViewType.Visible = this.m_radioButtonBaseWildCardSearchOnView.Checked;
				this.labelPlotterDiscipline.Visible = this.m_radioButtonBaseWildCardSearchOnView.Checked;
				this.comboBoxViewDiscipline.Visible = this.m_radioButtonBaseWildCardSearchOnView.Checked;
			}
			catch
			{ }
		}

		/// <summary>
		/// Called when user is wants to filter by view parameters
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void BaseWildcardSearchOnViewCheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// CheckedChanged fires on both check and uncheck. Only the check is handled, so
				// each switch runs only the handler of the mode being entered.
				if (this.m_radioButtonBaseWildCardSearchOnView.Checked == true)
				{
					// save the sheet base settings and set the view settings
					EventLoggingDS pfLogger;
					// Reads the panel while it still holds sheet settings, before it is
					// re-initialized for views below.
					ParameterFilteringSettingsForProjectsDS currentSheetSettings =
						this.pnlParameterFiltering.GetSettingsFromUI(out pfLogger, false);

					// be sure we can save these settings or defer this change
					if (pfLogger.GetEventCount(SeverityLevel.Error) == 0)
					{
						this.m_SheetFilteringSettings = currentSheetSettings;
						this.m_SheetFilteringSettings.FilterForCategories.Clear();
						this.m_SheetFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
					}

					// update the UI labels to suit the settings
					this.groupBoxWildCardSearchParameterFiltering.Text = "Specify settings for applying to View Parameters";
					// Same text as in the sheet handler.
					this.m_checkBoxFilterByRevisionSequences.Text = "Filter the results by their revision sequences";

					// initialize the view settings
					this.pnlParameterFiltering.Initialize(
						Common.GetUILanguageForTheClient(),
						m_revitFunctions.AppVersionLoaded(),
						m_revitFunctions.GetViewParameters(),
						this.m_ViewFilteringSettings,
						Common.GetPlotterUISettingsDS().WildcardFilteringWarnIfUnitSymbolsMissing,
						Common.GetPlotterUISettingsDS().WildcardFilteringAllowUsingAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringAdditionalParametersLibraryFileName,
						this.m_ViewFilteringExclusionsList, m_CompleteParameterTypeIDList, m_CompleteSheetTypeIDList);
				}

				// toggle the interface
				this.SearchForSheetsToggleCheckedChanged();
			}
			catch (Exception ex)
			{
				// The radio state has already changed when this reports the failure through
				// Common.HandleException, with this form as owner.
				Common.HandleException(ex, "Unable to switch to a view search.", this);
			}
		}

		/// <summary>
		/// Called when user is wants to filter by sheet parameters
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void WildcardSearchOnSheetCheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Mirror of the view handler: only the newly checked radio acts.
				if (this.m_radioButtonWildCardSearchOnSheet.Checked == true)
				{
					// save the view base settings and set the sheet settings
					EventLoggingDS pfLogger;
					// Reads the panel while it still holds view settings.
					ParameterFilteringSettingsForProjectsDS currentViewSettings =
						this.pnlParameterFiltering.GetSettingsFromUI(out pfLogger, false);

					// be sure we can save these settings or defer this change
					if (pfLogger.GetEventCount(SeverityLevel.Error) == 0)
					{
						this.m_ViewFilteringSettings = currentViewSettings;
						this.m_ViewFilteringSettings.FilterForCategories.Clear();
						this.m_ViewFilteringSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
					}

					// update the labels controls reflect the contents
					this.groupBoxWildCardSearchParameterFiltering.Text = "Specify settings for applying to Sheet Parameters";
					this.m_checkBoxFilterByRevisionSequences.Text = "Filter the results by their revision sequences";

					// initialize the sheet settings
					this.pnlParameterFiltering.Initialize(
						Common.GetUILanguageForTheClient(),
						m_revitFunctions.AppVersionLoaded(),
						m_revitFunctions.GetSheetParameters(),
						this.m_SheetFilteringSettings,
						Common.GetPlotterUISettingsDS().WildcardFilteringWarnIfUnitSymbolsMissing,
						Common.GetPlotterUISettingsDS().WildcardFilteringAllowUsingAdditionalParameters,
						Common.GetPlotterUISettingsDS().WildcardFilteringAdditionalParametersLibraryFileName,
						this.m_SheetFilteringExclusionsList, m_CompleteViewportTypeIDList, m_CompleteViewTypeIDList);
				}

				// toggle the interface controls
				this.SearchForSheetsToggleCheckedChanged();
			}
			catch (Exception ex)
			{
				// Failures are reported through Common.HandleException; the radio has already
				// switched.
				Common.HandleException(ex, "Unable to switch to a sheet search.", this);
			}
		}

		/// <summary>
		/// Called when 'Cancel' is clicked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CancelButtonClick(object sender, EventArgs e)
		{
			try
			{
				// Sets Cancel explicitly before closing, so the caller sees Cancel even if an
				// earlier step changed DialogResult.
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, "Unable to cancel the search.", this);
			}
		}

		/// <summary>
		/// Called when 'OK' is clicked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OKButtonClick(object sender, EventArgs e)
		{
			try
			{
				// check min values before closing
				if (string.IsNullOrWhiteSpace(m_textboxSearchExpression.Text) == true)
				{
					// A blank expression blocks saving, returns focus to the text box, and keeps
					// the dialog open.
					System.Windows.Forms.MessageBox.Show(this, "You must specify a search expression.", "Cannot Save Search",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_textboxSearchExpression.Focus();
					return;
				}
				// Revision filtering switched on with neither highest-revision box checked and
				// blank sequence text would keep every result, so it is refused. Example: filter
				// on, both boxes off, sequences "  " gives the error and focus on the sequences
				// box.
				if ((this.m_checkBoxFilterByRevisionSequences.Checked == true) &&
					(this.m_checkRevisionHighestDefined.Checked == false) &&
					(this.m_checkRevisionHighestIssued.Checked == false) &&
					string.IsNullOrWhiteSpace(this.m_txtBoxWildcardRevisionCustomSequences.Text) == true)
				{
					System.Windows.Forms.MessageBox.Show(this, "The specified filtering settings would not exclude any view or sheet filtering results from the initial search results -- aborting.",
						"Invalid Filtering Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_txtBoxWildcardRevisionCustomSequences.Focus();
					return;
				}
				// Validates only the settings of the mode currently shown in the panel.
				EventLoggingDS pfLogger = this.pnlParameterFiltering.ValidateSettingsInUI();
				// Any error or warning opens the viewer. Cancel there returns to this dialog.
				// Otherwise errors still block, while warnings alone let OK through.
				if (pfLogger.GetEventCount(SeverityLevel.Error) > 0 || pfLogger.GetEventCount(SeverityLevel.Warning) > 0)
				{
					// bring up our event logger dialog
					Util.LoggingTools.ErrorsOrWarningsViewerSettings evSettings =
						new Util.LoggingTools.ErrorsOrWarningsViewerSettings(pfLogger, "Some items need your attention",
						"Specified Parameter Filtering", false, false, false, true, false, null);
					frmErrorsOrWarnings errorForm = new frmErrorsOrWarnings(evSettings);
					if (errorForm.ShowDialog(this) == DialogResult.Cancel)
					{
						// doesn't have to be perfect, but at least don't eat any errors
						return;
					}

					// always a fail if we get down here
					if (pfLogger.GetEventCount(SeverityLevel.Error) > 0)
					{
						return;
					}
				}

				// Reached only with a non-blank expression, usable revision settings, and no panel
				// errors.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				Common.HandleException(ex, "Unable to save the search.", this);
			}
		}

		/// <summary>
		/// Called when 'Preview Results' is clicked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PreviewResultsButtonClickClick(object sender, EventArgs e)
		{
			// check min values before closing
			if (string.IsNullOrWhiteSpace(m_textboxSearchExpression.Text) == true)
			{
				// Same blank check and message as OK, so a preview never runs without an
				// expression.
				System.Windows.Forms.MessageBox.Show(this, "You must specify a search expression.", "Cannot Save Search",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_textboxSearchExpression.Focus();
				return;
			}
			List<DashboardDS.ProjectViewRow> filteredProjects = null;
			EventLoggingDS filteringMessages = null;
			ParameterFilteringSettingsForProjectsDS parameterFilterSettings = null;


			// A validated read (true). Errors or null settings end the preview without any message
			// from this method.
			parameterFilterSettings = this.pnlParameterFiltering.GetSettingsFromUI(out filteringMessages, true);
			if (filteringMessages.GetEventCount(SeverityLevel.Error) > 0 || parameterFilterSettings == null)
			{
				return;
			}

			if (this.GetSearchForSheets() == true)
			{
				// The category on the returned settings is set to match the radio, so the search
				// runs against sheets here and views in the other branch.
				parameterFilterSettings.FilterForCategories.Clear();
				parameterFilterSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Sheets);
				// Sheet searches use the overload without a view type. The format is Unknown when
				// the first constructor was used.
				filteredProjects = m_revitFunctions.GetFilteredCacheOfProjectViewsWildcard(
						this.m_currentPlotterFormat,
						this.GetSearchText(),
						this.GetViewDiscipline(),
						this.GetCaseSensitiveSearch(),
						true,
						this.GetWildcardFilterByRevisionSequences(),
						this.GetWildcardRevisionCustomSequences(),
						this.GetWildcardRevisionHighestIssued(),
						this.GetWildcardRevisionHighestDefined(),
						parameterFilterSettings,
						m_revitFunctions.AppVersionLoaded()
						);
			}
			else
			{
				parameterFilterSettings.FilterForCategories.Clear();
				parameterFilterSettings.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Views);
				filteredProjects = m_revitFunctions.GetFilteredCacheOfProjectViewsWildcard(
						this.m_currentPlotterFormat, this.GetSearchText(), this.GetViewType(), this.GetViewDiscipline(),
						this.GetCaseSensitiveSearch(),
						true,
						this.GetWildcardFilterByRevisionSequences(),
						this.GetWildcardRevisionCustomSequences(),
						this.GetWildcardRevisionHighestIssued(),
						this.GetWildcardRevisionHighestDefined(),
						parameterFilterSettings,
						m_revitFunctions.AppVersionLoaded()
						);
			}

			// Zero matches give an information box naming the expression. Otherwise the matched
			// rows open modally in the results dialog.
			if (filteredProjects.Count == 0)
			{
				string info = string.Empty;
				if (this.GetSearchForSheets() == true)
				{
					info = string.Format("No Sheets were found matching '{0}'.", this.GetSearchText());
				}
				else
				{
					info = string.Format("No Views were found matching '{0}'.", this.GetSearchText());
				}

				System.Windows.Forms.MessageBox.Show(this, info, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				frmWildcardSearchResults resultsForm = new frmWildcardSearchResults(filteredProjects,
					this.GetSearchForSheets(), this.GetSearchText(), m_revitFunctions.AppVersionLoaded());

				resultsForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Called when the search text changes
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SearchExpressionTextboxChangedHandler(object sender, EventArgs e)
		{
			// handle if they did not specifically give a name
			if (this.m_bCopiedNameTextBox == true)
			{
				// The flag brackets the write so that NameTextboxChaned leaves
				// m_bCopiedNameTextBox set. Without it, the first mirrored keystroke would stop
				// all further mirroring.
				m_bInternalTextChange = true;
				this.m_textBoxDescription.Text = this.m_textboxSearchExpression.Text;
				m_bInternalTextChange = false;
			}
		}

		/// <summary>
		/// Called when the form is first shown to load up the controls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FormShownHandler(object sender, EventArgs e)
		{
			// The values come from m_theWildcardSearch as set by whichever constructor ran.
			LoadTheForm(m_bAddingWildcardSearch, m_theWildcardSearch.SearchText, m_theWildcardSearch.SearchForSheets,
				m_theWildcardSearch.ViewType, m_theWildcardSearch.ViewDiscipline, m_theWildcardSearch.CaseSensitiveSearch,
				m_theWildcardSearch.Description, m_theWildcardSearch.WildcardFilterByRevisionSequences,
				m_theWildcardSearch.WildcardRevisionCustomSequences, m_theWildcardSearch.WildcardRevisionHighestIssued,
				m_theWildcardSearch.WildcardRevisionHighestDefined, m_theWildcardSearch.wildcardParameterFilterSettings);

			// copy the search text if no description was given
			if (string.IsNullOrWhiteSpace(this.m_textBoxDescription.Text))
			{
				// Marks the description as derived from the search text. NameTextboxChaned clears
				// this mark on any description change made while m_bInternalTextChange is false.
				this.m_bCopiedNameTextBox = true;
				this.m_textBoxDescription.Text = this.m_textboxSearchExpression.Text;
			}

			// Only the first constructor can set this, so dialogs built with the second one keep
			// the default focus.
			if (m_bSetFocus == true)
			{
				this.m_textBoxDescription.Focus();
				this.m_textBoxDescription.SelectAll();
			}
		}

		/// <summary>
		/// Called if the name box has been altered by the user.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NameTextboxChaned(object sender, EventArgs e)
		{
			// avoid infinite loop that would happen when changing the other from being in focus
			if (m_bInternalTextChange == true)
			{
				// Internal write: the copy flag is left alone.
				return;
			}
			// Any other description change, including typing, stops the mirroring from the search
			// expression.
			this.m_bCopiedNameTextBox = false;
		}

		/// <summary>
		/// Called only when a custom revision filter sequence gets changes by a user action.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void m_checkBoxInclude_CheckedChanged(object sender, System.EventArgs e)
		{
			// The three dependent revision controls follow the checkbox, and the designer starts
			// them disabled.
			this.m_checkRevisionHighestDefined.Enabled = this.m_checkBoxFilterByRevisionSequences.Checked;
			this.m_checkRevisionHighestIssued.Enabled = this.m_checkBoxFilterByRevisionSequences.Checked;
			this.m_labelFilterBySequences.Enabled = this.m_checkBoxFilterByRevisionSequences.Checked;
			this.m_txtBoxWildcardRevisionCustomSequences.Enabled = this.m_checkBoxFilterByRevisionSequences.Checked;
		}
		#endregion "Internal functions"

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer adds components, so the check avoids
			// disposing nothing.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddEditWildcardViewSearch));
			this.m_labelInstructions = new System.Windows.Forms.Label();
			this.m_radioButtonBaseWildCardSearchOnView = new System.Windows.Forms.RadioButton();
			this.m_radioButtonWildCardSearchOnSheet = new System.Windows.Forms.RadioButton();
			this.labelViewType = new System.Windows.Forms.Label();
			this.m_comboBoxPlotterViewType = new System.Windows.Forms.ComboBox();
			this.m_labelSearchExpression = new System.Windows.Forms.Label();
			this.m_textboxSearchExpression = new System.Windows.Forms.TextBox();
			this.labelPlotterDiscipline = new System.Windows.Forms.Label();
			this.comboBoxViewDiscipline = new System.Windows.Forms.ComboBox();
			this.m_checkBoxCaseSensitiveSearch = new System.Windows.Forms.CheckBox();
			this.m_buttonPreviewResults = new System.Windows.Forms.Button();
			this.m_buttonCancel = new System.Windows.Forms.Button();
			this.m_buttonOK = new System.Windows.Forms.Button();
			this.m_labelDescription = new System.Windows.Forms.Label();
			this.m_textBoxDescription = new System.Windows.Forms.TextBox();
			this.m_checkBoxFilterByRevisionSequences = new System.Windows.Forms.CheckBox();
			this.m_txtBoxWildcardRevisionCustomSequences = new System.Windows.Forms.TextBox();
			this.m_labelFilterBySequences = new System.Windows.Forms.Label();
			this.m_checkRevisionHighestDefined = new System.Windows.Forms.CheckBox();
			this.m_checkRevisionHighestIssued = new System.Windows.Forms.CheckBox();
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.pnlParameterFiltering = new TELBEZO.Revit.UserControls.ctlProjectParameterFiltering4Horiz();
			this.groupBoxWildCardSearchParameterFiltering = new System.Windows.Forms.GroupBox();
			this.groupBoxWildCardSearchParameterFiltering.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_labelInstructions
			// 
			this.m_labelInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_labelInstructions.Location = new System.Drawing.Point(12, 31);
			this.m_labelInstructions.Name = "m_labelInstructions";
			this.m_labelInstructions.Size = new System.Drawing.Size(654, 34);
			this.m_labelInstructions.TabIndex = 0;
			this.m_labelInstructions.Text = "Views or sheets whose names match the search expression will be included.";
			// 
			// m_radioButtonBaseWildCardSearchOnView
			// 
			this.m_radioButtonBaseWildCardSearchOnView.AutoSize = true;
			this.m_radioButtonBaseWildCardSearchOnView.Checked = true;
			this.m_radioButtonBaseWildCardSearchOnView.Location = new System.Drawing.Point(16, 189);
			this.m_radioButtonBaseWildCardSearchOnView.Name = "m_radioButtonBaseWildCardSearchOnView";
			this.m_radioButtonBaseWildCardSearchOnView.Size = new System.Drawing.Size(104, 17);
			this.m_radioButtonBaseWildCardSearchOnView.TabIndex = 7;
			this.m_radioButtonBaseWildCardSearchOnView.TabStop = true;
			this.m_radioButtonBaseWildCardSearchOnView.Text = "Search for Views";
			this.m_radioButtonBaseWildCardSearchOnView.UseVisualStyleBackColor = true;
			this.m_radioButtonBaseWildCardSearchOnView.CheckedChanged += new System.EventHandler(this.BaseWildcardSearchOnViewCheckedChanged);
			// 
			// m_radioButtonWildCardSearchOnSheet
			// 
			this.m_radioButtonWildCardSearchOnSheet.AutoSize = true;
			this.m_radioButtonWildCardSearchOnSheet.Location = new System.Drawing.Point(16, 162);
			this.m_radioButtonWildCardSearchOnSheet.Name = "m_radioButtonWildCardSearchOnSheet";
			this.m_radioButtonWildCardSearchOnSheet.Size = new System.Drawing.Size(108, 17);
			this.m_radioButtonWildCardSearchOnSheet.TabIndex = 6;
			this.m_radioButtonWildCardSearchOnSheet.Text = "Search for Sheets";
			this.m_radioButtonWildCardSearchOnSheet.UseVisualStyleBackColor = true;
			this.m_radioButtonWildCardSearchOnSheet.CheckedChanged += new System.EventHandler(this.WildcardSearchOnSheetCheckedChanged);
			// 
			// labelViewType
			// 
			this.labelViewType.AutoSize = true;
			this.labelViewType.Location = new System.Drawing.Point(156, 191);
			this.labelViewType.Name = "labelViewType";
			this.labelViewType.Size = new System.Drawing.Size(56, 13);
			this.labelViewType.TabIndex = 8;
			this.labelViewType.Text = "View Type:";
			// 
			// m_comboBoxPlotterViewType
			// 
			this.m_comboBoxPlotterViewType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxPlotterViewType.FormattingEnabled = true;
			this.m_comboBoxPlotterViewType.Location = new System.Drawing.Point(217, 188);
			this.m_comboBoxPlotterViewType.Name = "m_comboBoxPlotterViewType";
			this.m_comboBoxPlotterViewType.Size = new System.Drawing.Size(447, 21);
			this.m_comboBoxPlotterViewType.Sorted = true;
			this.m_comboBoxPlotterViewType.TabIndex = 9;
			// 
			// m_labelSearchExpression
			// 
			this.m_labelSearchExpression.Location = new System.Drawing.Point(13, 75);
			this.m_labelSearchExpression.Name = "m_labelSearchExpression";
			this.m_labelSearchExpression.Size = new System.Drawing.Size(194, 19);
			this.m_labelSearchExpression.TabIndex = 1;
			this.m_labelSearchExpression.Text = "Search expression:";
			this.m_labelSearchExpression.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_textboxSearchExpression
			// 
			this.m_textboxSearchExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textboxSearchExpression.Location = new System.Drawing.Point(217, 75);
			this.m_textboxSearchExpression.Name = "m_textboxSearchExpression";
			this.m_textboxSearchExpression.Size = new System.Drawing.Size(447, 20);
			this.m_textboxSearchExpression.TabIndex = 2;
			this.m_textboxSearchExpression.TextChanged += new System.EventHandler(this.SearchExpressionTextboxChangedHandler);
			// 
			// labelPlotterDiscipline
			// 
			this.labelPlotterDiscipline.AutoSize = true;
			this.labelPlotterDiscipline.Location = new System.Drawing.Point(120, 218);
			this.labelPlotterDiscipline.Name = "labelPlotterDiscipline";
			this.labelPlotterDiscipline.Size = new System.Drawing.Size(92, 13);
			this.labelPlotterDiscipline.TabIndex = 10;
			this.labelPlotterDiscipline.Text = "View Discipline:";
			// 
			// comboBoxViewDiscipline
			// 
			this.comboBoxViewDiscipline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxViewDiscipline.FormattingEnabled = true;
			this.comboBoxViewDiscipline.Location = new System.Drawing.Point(217, 215);
			this.comboBoxViewDiscipline.Name = "comboBoxViewDiscipline";
			this.comboBoxViewDiscipline.Size = new System.Drawing.Size(447, 21);
			this.comboBoxViewDiscipline.Sorted = true;
			this.comboBoxViewDiscipline.TabIndex = 11;
			// 
			// m_checkBoxCaseSensitiveSearch
			// 
			this.m_checkBoxCaseSensitiveSearch.AutoSize = true;
			this.m_checkBoxCaseSensitiveSearch.Location = new System.Drawing.Point(216, 101);
			this.m_checkBoxCaseSensitiveSearch.Name = "m_checkBoxCaseSensitiveSearch";
			this.m_checkBoxCaseSensitiveSearch.Size = new System.Drawing.Size(129, 17);
			this.m_checkBoxCaseSensitiveSearch.TabIndex = 3;
			this.m_checkBoxCaseSensitiveSearch.Text = "Case sensitive search";
			this.m_checkBoxCaseSensitiveSearch.UseVisualStyleBackColor = true;
			// 
			// m_buttonPreviewResults
			// 
			this.m_buttonPreviewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_buttonPreviewResults.Location = new System.Drawing.Point(10, 567);
			this.m_buttonPreviewResults.Name = "m_buttonPreviewResults";
			this.m_buttonPreviewResults.Size = new System.Drawing.Size(75, 23);
			this.m_buttonPreviewResults.TabIndex = 17;
			this.m_buttonPreviewResults.Text = "Preview...";
			this.m_buttonPreviewResults.UseVisualStyleBackColor = true;
			this.m_buttonPreviewResults.Click += new System.EventHandler(this.PreviewResultsButtonClickClick);
			// 
			// m_buttonCancel
			// 
			this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonCancel.Location = new System.Drawing.Point(589, 567);
			this.m_buttonCancel.Name = "m_buttonCancel";
			this.m_buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_buttonCancel.TabIndex = 19;
			this.m_buttonCancel.Text = "Cancel";
			this.m_buttonCancel.UseVisualStyleBackColor = true;
			this.m_buttonCancel.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// m_buttonOK
			// 
			this.m_buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_buttonOK.Location = new System.Drawing.Point(508, 567);
			this.m_buttonOK.Name = "m_buttonOK";
			this.m_buttonOK.Size = new System.Drawing.Size(75, 23);
			this.m_buttonOK.TabIndex = 18;
			this.m_buttonOK.Text = "OK";
			this.m_buttonOK.UseVisualStyleBackColor = true;
			this.m_buttonOK.Click += new System.EventHandler(this.OKButtonClick);
			// 
			// m_labelDescription
			// 
			this.m_labelDescription.Location = new System.Drawing.Point(58, 127);
			this.m_labelDescription.Name = "m_labelDescription";
			this.m_labelDescription.Size = new System.Drawing.Size(149, 23);
			this.m_labelDescription.TabIndex = 4;
			this.m_labelDescription.Text = "Description:";
			this.m_labelDescription.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_textBoxDescription
			// 
			this.m_textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_textBoxDescription.Location = new System.Drawing.Point(217, 124);
			this.m_textBoxDescription.Name = "m_textBoxDescription";
			this.m_textBoxDescription.Size = new System.Drawing.Size(447, 20);
			this.m_textBoxDescription.TabIndex = 5;
			this.m_textBoxDescription.TextChanged += new System.EventHandler(this.NameTextboxChaned);
			// 
			// m_checkBoxFilterByRevisionSequences
			// 
			this.m_checkBoxFilterByRevisionSequences.AutoSize = true;
			this.m_checkBoxFilterByRevisionSequences.Location = new System.Drawing.Point(16, 255);
			this.m_checkBoxFilterByRevisionSequences.Name = "m_checkBoxFilterByRevisionSequences";
			this.m_checkBoxFilterByRevisionSequences.Size = new System.Drawing.Size(358, 17);
			this.m_checkBoxFilterByRevisionSequences.TabIndex = 12;
			this.m_checkBoxFilterByRevisionSequences.Text = "Filter the results by their revision sequences";
			this.m_checkBoxFilterByRevisionSequences.UseVisualStyleBackColor = true;
			this.m_checkBoxFilterByRevisionSequences.CheckedChanged += new System.EventHandler(this.m_checkBoxInclude_CheckedChanged);
			// 
			// m_txtBoxWildcardRevisionCustomSequences
			// 
			this.m_txtBoxWildcardRevisionCustomSequences.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_txtBoxWildcardRevisionCustomSequences.Enabled = false;
			this.m_txtBoxWildcardRevisionCustomSequences.Location = new System.Drawing.Point(216, 324);
			this.m_txtBoxWildcardRevisionCustomSequences.Name = "m_txtBoxWildcardRevisionCustomSequences";
			this.m_txtBoxWildcardRevisionCustomSequences.Size = new System.Drawing.Size(447, 20);
			this.m_txtBoxWildcardRevisionCustomSequences.TabIndex = 16;
			// 
			// m_labelFilterBySequences
			// 
			this.m_labelFilterBySequences.Enabled = false;
			this.m_labelFilterBySequences.Location = new System.Drawing.Point(17, 327);
			this.m_labelFilterBySequences.Name = "m_labelFilterBySequences";
			this.m_labelFilterBySequences.Size = new System.Drawing.Size(194, 17);
			this.m_labelFilterBySequences.TabIndex = 15;
			this.m_labelFilterBySequences.Text = "Revision sequences:";
			this.m_labelFilterBySequences.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_checkRevisionHighestDefined
			// 
			this.m_checkRevisionHighestDefined.AutoSize = true;
			this.m_checkRevisionHighestDefined.Enabled = false;
			this.m_checkRevisionHighestDefined.Location = new System.Drawing.Point(216, 301);
			this.m_checkRevisionHighestDefined.Name = "m_checkRevisionHighestDefined";
			this.m_checkRevisionHighestDefined.Size = new System.Drawing.Size(181, 17);
			this.m_checkRevisionHighestDefined.TabIndex = 14;
			this.m_checkRevisionHighestDefined.Text = "Start at the highest defined revision";
			this.m_checkRevisionHighestDefined.UseVisualStyleBackColor = true;
			// 
			// m_checkRevisionHighestIssued
			// 
			this.m_checkRevisionHighestIssued.AutoSize = true;
			this.m_checkRevisionHighestIssued.Enabled = false;
			this.m_checkRevisionHighestIssued.Location = new System.Drawing.Point(216, 278);
			this.m_checkRevisionHighestIssued.Name = "m_checkRevisionHighestIssued";
			this.m_checkRevisionHighestIssued.Size = new System.Drawing.Size(194, 17);
			this.m_checkRevisionHighestIssued.TabIndex = 13;
			this.m_checkRevisionHighestIssued.Text = "Start at the highest issued revision";
			this.m_checkRevisionHighestIssued.UseVisualStyleBackColor = true;
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_labelTitle.Location = new System.Drawing.Point(12, 9);
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.Size = new System.Drawing.Size(654, 18);
			this.m_labelTitle.TabIndex = 0;
			this.m_labelTitle.Text = "Specify a search expression for selecting views or sheets.";
			// 
			// pnlParameterFiltering
			// 
			this.pnlParameterFiltering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlParameterFiltering.Location = new System.Drawing.Point(6, 20);
			this.pnlParameterFiltering.Name = "pnlParameterFiltering";
			this.pnlParameterFiltering.Size = new System.Drawing.Size(641, 167);
			this.pnlParameterFiltering.TabIndex = 20;
			// 
			// groupBoxWildCardSearchParameterFiltering
			// 
			this.groupBoxWildCardSearchParameterFiltering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxWildCardSearchParameterFiltering.Controls.Add(this.pnlParameterFiltering);
			this.groupBoxWildCardSearchParameterFiltering.Location = new System.Drawing.Point(10, 364);
			this.groupBoxWildCardSearchParameterFiltering.Name = "groupBoxWildCardSearchParameterFiltering";
			this.groupBoxWildCardSearchParameterFiltering.Size = new System.Drawing.Size(653, 192);
			this.groupBoxWildCardSearchParameterFiltering.TabIndex = 21;
			this.groupBoxWildCardSearchParameterFiltering.TabStop = false;
			this.groupBoxWildCardSearchParameterFiltering.Text = "Specify settings for applying to Sheet Parameters";
			// 
			// frmAddEditWildcardViewSearch
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(676, 598);
			this.Controls.Add(this.groupBoxWildCardSearchParameterFiltering);
			this.Controls.Add(this.m_checkRevisionHighestIssued);
			this.Controls.Add(this.m_checkRevisionHighestDefined);
			this.Controls.Add(this.m_labelFilterBySequences);
			this.Controls.Add(this.m_checkBoxFilterByRevisionSequences);
			this.Controls.Add(this.m_txtBoxWildcardRevisionCustomSequences);
			this.Controls.Add(this.m_textBoxDescription);
			this.Controls.Add(this.m_labelDescription);
			this.Controls.Add(this.comboBoxViewDiscipline);
			this.Controls.Add(this.m_buttonOK);
			this.Controls.Add(this.m_buttonCancel);
			this.Controls.Add(this.m_buttonPreviewResults);
			this.Controls.Add(this.m_checkBoxCaseSensitiveSearch);
			this.Controls.Add(this.labelPlotterDiscipline);
			this.Controls.Add(this.m_textboxSearchExpression);
			this.Controls.Add(this.m_labelSearchExpression);
			this.Controls.Add(this.m_comboBoxPlotterViewType);
			this.Controls.Add(this.labelViewType);
			this.Controls.Add(this.m_radioButtonWildCardSearchOnSheet);
			this.Controls.Add(this.m_radioButtonBaseWildCardSearchOnView);
			this.Controls.Add(this.m_labelTitle);
			this.Controls.Add(this.m_labelInstructions);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(692, 637);
			this.Name = "frmAddEditWildcardViewSearch";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View Or Sheet Search";
			this.Shown += new System.EventHandler(this.FormShownHandler);
			this.groupBoxWildCardSearchParameterFiltering.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion "Windows Form Designer generated code"
	}
}
