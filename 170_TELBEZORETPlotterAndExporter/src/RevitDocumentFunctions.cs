/*
 * Wraps one Revit document and answers the plotter and exporter's questions about it: which views
 * and sheets exist, which belong to an export group or a view sheet set, and what text each file
 * naming parameter should take. Views, sheets and project information are each read once into
 * their own DashboardDS through ProjectDataAccessor and cached in fields, and the listing and
 * naming methods read through those caches, so the first call pays the load cost. After loading,
 * the sheets data gains width, height and title block name values copied from the title blocks
 * placed on each sheet. A stack of parent windows supplies the owner for the progress display
 * during loading in drawing list mode. File naming parameter lists are built once and afterwards
 * only have their values rewritten: custom text, project information, date and time, and per-view
 * values taken from the cached data.
 */
#region 

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.Revit.DashboardBLL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.RET.PlotterAndExporterData;

using System.Windows.Forms;

using View = Autodesk.Revit.DB.View;

#endregion

namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// A class that contains functions that operate on a Revit document.
    /// </summary>
	internal partial class RevitDocumentFunctions
	{
        #region Private member variables
        /// <summary>
        /// Built-in parameter ID that GetSheetNumber passes to
        /// DashboardDSFunctions.GetFamilyInstanceBuiltInParameterValue to read a sheet row's
        /// number; the export group matching, sorting and sheet lookups all depend on it through
        /// GetSheetNumber.
        /// </summary>
        private const int SheetNumberBuiltInParameterID = -1007401;

        /// <summary>
        /// The document every query and data load reads from. The constructor rejects null, so the
        /// methods below use it without checking.
        /// </summary>
        private Document m_RevitDocument = null;
        /// <summary>
        /// Owners for dialogs and the loading progress display; only the top entry is read. The
        /// constructor pushes the first entry, so Peek succeeds as long as callers pop no more
        /// windows than they pushed.
        /// </summary>
        private Stack<IWin32Window> m_MainWindowForParentList;
        /// <summary>
        /// When true, the dashboard loaders pass a progress message and the top parent window to
        /// GetProjectData; when false they pass an empty message and no owner.
        /// </summary>
        private bool m_IsDrawingListMode = true;

        /// <summary>
        /// Caches for the view, sheet and project naming lists; null means the list has not been
        /// built yet. Once built, the same List object is returned on every later call, so a caller
        /// that changes an entry's Value changes what every later caller sees.
        /// </summary>
        private List<FileNamingParameter> m_ViewFileNamingParameterList = null;
        private List<FileNamingParameter> m_SheetFileNamingParameterList = null;
        /// <summary>
        /// Holds the fixed project title, date and time entries ahead of the project information
        /// parameters; later requests rewrite its date, time and title values in place instead of
        /// rebuilding it.
        /// </summary>
        private List<FileNamingParameter> m_ProjectInfoFileNamingParameterList = null;

        /// <summary>
        /// Loaded lazily by GetViewsDashboardData, GetSheetsDashboardData and
        /// GetProjectInfoDashboardData; null until the first call, then reused for the life of this
        /// object.
        /// </summary>
        private DashboardDS m_ViewsDashboardData;
        /// <summary>
        /// Besides the sheets category, this data set also carries the sheet width, height and
        /// title block name rows added during loading.
        /// </summary>
        private DashboardDS m_SheetsDashboardData;
        private DashboardDS m_ProjectInfoDashboardData;

        /// <summary>
        /// Type ID strings of the built-in parameters allowed into each naming list. A built-in
        /// parameter whose type ID is not in the matching list is left out; parameters that are not
        /// built-in are kept whatever their type ID.
        /// </summary>
        private List<string> m_ViewDataBuiltInTypeIDList;
        private List<string> m_SheetDataBuiltInTypeIDList;
        private List<string> m_ProjectInfoDataBuiltInTypeIDList;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor. Initializes a new instance of the RevitDocumentFunctions class.
        /// </summary>
        /// <param name="RvtDoc">The Revit document.</param>
        /// <param name="MainWindowForParent">The form to use as a parent when displaying the form.</param>
        /// <param name="IsDrawingListMode">Whether progress is shown while the dashboard data is loaded.</param>
        public RevitDocumentFunctions(Document RvtDoc, IWin32Window MainWindowForParent, bool IsDrawingListMode)
        {
            // Every method relies on the document, so a null document fails here with
            // ArgumentNullException rather than later with a NullReferenceException deep inside a
            // data load.
            if (RvtDoc == null)
            {
                throw new ArgumentNullException("RvtDoc");
            }
            this.m_RevitDocument = RvtDoc;

            // The stack is created before the first push; GetFormForParent and the loaders read
            // its top entry.
            this.m_MainWindowForParentList = new Stack<IWin32Window>();

            this.m_IsDrawingListMode = IsDrawingListMode;

            // The given window becomes the bottom of the stack and stays the owner until another
            // window is pushed. A null window is pushed as is, and the loaders then pass null as
            // owner.
            this.m_MainWindowForParentList.Push(MainWindowForParent);

            // Set up the list of built-in parameter types to include for each
            // type of dashboard data.

            this.m_ViewDataBuiltInTypeIDList = new List<string>();

            // Each list is built separately, so the same ID, such as ElemTypeParam or
            // ViewerDetailNumber, can appear in both the view and sheet lists; AddToTypeIDList
            // only drops repeats within one list.
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ElemTypeParam);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewportDetailNumber);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewerDetailNumber);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewScale);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.GraphicDisplayOptions);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewDescription);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.PlanViewLevel);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewName);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewDetailLevel);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewReferencingSheet);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewPhaseFilter);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewPhase);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewScalePulldownMetric);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewReferencingDetail);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewDiscipline);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.ViewerReferenceLabel);
            AddToTypeIDList(this.m_ViewDataBuiltInTypeIDList, ParameterTypeId.SectionParentViewName);

            this.m_SheetDataBuiltInTypeIDList = new List<string>();

            // Sheet naming accepts sheet identity, revision, people and scale parameters; only
            // these built-ins reach the sheet naming list.
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetCurrentRevision);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetIssueDate);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.ElemTypeParam);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetCurrentRevisionDescription);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.ViewerDetailNumber);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetDrawnBy);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetCurrentRevisionDate);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetDesignedBy);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetScale);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetCurrentRevisionIssuedBy);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetApprovedBy);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetNumber);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.ViewTypeSchedules);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.ViewReferencingDetail);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetCheckedBy);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetName);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.SheetCurrentRevisionIssuedTo);
            AddToTypeIDList(this.m_SheetDataBuiltInTypeIDList, ParameterTypeId.ViewerSheetNumber);

            this.m_ProjectInfoDataBuiltInTypeIDList = new List<string>();

            // Project information built-ins allowed into the project naming list built by
            // GetSheetDateFormatFileNamingParameters.
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectOrganizationName);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectIssueDate);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectStatus);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectName);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectAuthor);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.GbxmlEditDataParam);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectBuildingName);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectNumber);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ClientName);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectOrganizationDescription);
            AddToTypeIDList(this.m_ProjectInfoDataBuiltInTypeIDList, ParameterTypeId.ProjectAddress);
        }
        #endregion

        /// <summary>
        /// Stores the string that ForgeUtils.GetForgeTypeIDWithoutVersionNumber returns for the ID.
        /// The naming list builders compare these strings with List.Contains against each row's
        /// ParameterTypeIdTypeID, an exact ordinal match, so both sides must be in the same form
        /// for a built-in parameter to pass.
        /// </summary>
        private void AddToTypeIDList(List<string> TypeIDList, ForgeTypeId ParameterTypeId)
        {
            // A null list or null type ID is ignored silently rather than throwing, so one missing
            // ParameterTypeId does not stop the constructor.
            if ((TypeIDList == null) || ParameterTypeId == null)
            {
                return;
            }

            string TypeIDWithoutVersionNumber = ForgeUtils.GetForgeTypeIDWithoutVersionNumber(ParameterTypeId.TypeId);

            // Keeps each string once, so Contains lookups stay correct and the list does not grow
            // with repeats.
            if (!TypeIDList.Contains(TypeIDWithoutVersionNumber))
            {
                TypeIDList.Add(TypeIDWithoutVersionNumber);
            }
        }

        /// <summary>
        /// Gets the Revit document.
        /// </summary>
        /// <returns>Returns the Revit document.</returns>
        internal Document GetDocument()
        {
            return this.m_RevitDocument;
        }

        /// <summary>
        /// Pushes the form to use as a parent when displaying dialogs onto the stack.
        /// </summary>
        /// <param name="fParent">The form to use as the parent.</param>
        internal void PushFormForParent(IWin32Window fParent)
        {
            // Push a window before showing a child dialog and pop it afterwards, so data loads
            // started from that dialog show their progress over the innermost window.
            this.m_MainWindowForParentList.Push(fParent);
        }

        /// <summary>
        /// Pops the form to use as a parent when displaying dialogs off of the stack.
        /// </summary>
        /// <returns>Returns the form that was removed from the stack.</returns>
        internal IWin32Window PopFormForParent()
        {
            // Stack.Pop throws InvalidOperationException when empty. Popping the constructor's
            // window leaves nothing for GetFormForParent or the loaders' Peek in drawing list
            // mode.
            return this.m_MainWindowForParentList.Pop();
        }

        /// <summary>
        /// Peeks and returns the form on the top of the stack to use as a parent when
        /// displaying a dialog.
        /// </summary>
        /// <returns>Returns the form on top of the stack.</returns>
        internal IWin32Window GetFormForParent()
        {
            // Returns without removing; throws InvalidOperationException if every window has been
            // popped.
            return this.m_MainWindowForParentList.Peek();
        }

        //
        // File Naming Functions

        internal void GetProjectTitleSheetNumberDrawingName(out string DrawingName, out string ProjectTitle, out string SheetNumber, out string CentralFileName, out string LocalFileName)
        {
            // Splits the document's location into five out values. All start empty except
            // ProjectTitle, which starts as the full PathName; only the two cloud path branches
            // clear ProjectTitle and fill SheetNumber, CentralFileName or LocalFileName.
            ModelPath CentralModelPath;

            ProjectTitle = m_RevitDocument.PathName;
            DrawingName = string.Empty;
            SheetNumber = string.Empty;
            CentralFileName = string.Empty;
            LocalFileName = string.Empty;

            try
            {
                // Documents that are not workshared, or a call that throws, fall back to a null
                // path, and the name then comes from the plain file name.
                CentralModelPath = m_RevitDocument.GetWorksharingCentralModelPath();
            }
            catch
            {
                CentralModelPath = null;
            }

            if (CentralModelPath == null)
            {
                // Not workshared: DrawingName is the file name without extension and ProjectTitle
                // keeps the full PathName. An unsaved document has an empty PathName, giving an
                // empty DrawingName.
                DrawingName = System.IO.Path.GetFileNameWithoutExtension(ProjectTitle);
                return;
            }

            // Converted to the user-visible string form so it can be compared with PathName and
            // tested for the cloud prefixes below.
            string CentralPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(m_RevitDocument.GetWorksharingCentralModelPath());

            // Equal paths mean the open document is the central file itself, so its own file name
            // serves as DrawingName.
            if (CentralPath == ProjectTitle)
            {
                DrawingName = System.IO.Path.GetFileNameWithoutExtension(ProjectTitle);
                return;
            }

            // The path is upper-cased before comparing with an upper-case literal, so the prefix
            // test ignores case. Example: after the prefix, 'A\B\C.rvt' gives SheetNumber 'A',
            // CentralFileName the whole path, DrawingName 'C' and an empty ProjectTitle.
            if (CentralPath.ToUpperInvariant().StartsWith("BIM360://"))
            {
                // Need to extract the project ID and the file name from the 'B360' file name

                // First get everything after the 'B360://'
                SheetNumber = CentralPath.Substring("BIM360://".Length);

                //Next, get everything up to the first back-slash (this is the area)
                int iBackSlashPosition = SheetNumber.IndexOf("\\");
                // Keeps only the text up to the first backslash as SheetNumber; the rest of the
                // path is handled through PreFix below.
                SheetNumber = SheetNumber.Substring(0, iBackSlashPosition);

                CentralFileName = CentralPath;

                // Strip off the type pre-pend until we find the project ID
                string PreFix = "BIM360://" + SheetNumber + "\\";

                // Everything left is the project ID and file name
                string ProjectIDAndFileName = CentralPath.Substring(PreFix.Length);

                // GetFileNameWithoutExtension keeps only the last path segment, so any folders
                // between the first segment and the file name are dropped from DrawingName.
                DrawingName = System.IO.Path.GetFileNameWithoutExtension(ProjectIDAndFileName);
                ProjectTitle = string.Empty;
            }
            else if (CentralPath.ToUpperInvariant().StartsWith("BIM 360:/"))
            {
                // Need to extract the project ID and the file name from the 'B360' file name
                LocalFileName = CentralPath;

                // This variant, written with a space and one slash, keeps the whole path in
                // LocalFileName and names the drawing after the text past the last backslash; for
                // 'X\Y\Z.rvt' that is 'Z'. SheetNumber and CentralFileName stay empty.
                int iLastBackSlash = LocalFileName.LastIndexOf("\\");

                DrawingName = System.IO.Path.GetFileNameWithoutExtension(LocalFileName.Substring(iLastBackSlash + 1));
                ProjectTitle = string.Empty;
            }
            else
            {
                // Any other central path, such as a local copy of a file shared on disk, is named
                // after the open file rather than the central one, and ProjectTitle keeps the full
                // PathName.
                DrawingName = System.IO.Path.GetFileNameWithoutExtension(ProjectTitle);
            }
        }

        /// <summary>
        /// Builds the view naming list once from the parameter definitions in the views data; later
        /// calls return the cached list unchanged, so its values are those read at the first build.
        /// Each entry is an element parameter, not custom text or project information.
        /// </summary>
        internal List<FileNamingParameter> GetViewFileNamingParameters()
        {
            if (this.m_ViewFileNamingParameterList == null)
            {
                this.m_ViewFileNamingParameterList = new List<FileNamingParameter>();

                DashboardDS ViewsDashboardData = this.GetViewsDashboardData();

                FileNamingParameter NewParameter = null;

                Boolean b = true;

                SortedList<string, FileNamingParameter> NewParameterList = new SortedList<string, FileNamingParameter>();

                foreach (DashboardDS.ProjectFamilyParameterDefinitionRow OneParam in ViewsDashboardData.ProjectFamilyParameterDefinition)
                {
                    // Only the first definition with a given name is used; later definitions with
                    // the same name are skipped even if they carry other values.
                    if (NewParameterList.ContainsKey(OneParam.Name))
                    {
                        continue;
                    }

                    b = true;

                    // A built-in parameter passes only when its type ID is in
                    // m_ViewDataBuiltInTypeIDList. A built-in with no recorded type ID, and any
                    // parameter that is not built-in, passes.
                    if (OneParam.IsBuiltIn && !OneParam.IsParameterTypeIdTypeIDNull())
                    {
                        if (!this.m_ViewDataBuiltInTypeIDList.Contains(OneParam.ParameterTypeIdTypeID))
                        {
                            b = false;
                        }
                    }

                    if (b)
                    {
                        NewParameter = new FileNamingParameter();

                        NewParameter.IsCustomText1 = false;
                        NewParameter.IsCustomText2 = false;
                        NewParameter.IsProjectInformationParameter = false;
                        NewParameter.Name = OneParam.Name;
                        // The value is a sample taken from any element that has one: the first
                        // non-blank value of the definition, or a '<No name Defined>' placeholder
                        // when none exists.
                        NewParameter.Value = this.GetParameterDefinitionValueAsString(OneParam);

                        NewParameterList.Add(OneParam.Name, NewParameter);
                    }
                }

                // SortedList enumerates by key, so the cached list is ordered by parameter name
                // with the default string comparer, not in data table order.
                foreach (FileNamingParameter OneParam in NewParameterList.Values)
                {
                    this.m_ViewFileNamingParameterList.Add(OneParam);
                }
            }

            return this.m_ViewFileNamingParameterList;
        }

        /// <summary>
        /// Determines whether the views have a file naming parameter with the specified name.
        /// </summary>
        /// <param name="ParameterName">The name of the parameter to check for.</param>
        /// <returns>Returns true if the parameter with the specified name is found, false otherwise.</returns>
        internal Boolean HasViewFileNamingParameter(string ParameterName)
        {
            // Ordinal comparison: case and every character must match. The first call loads the
            // views data and builds the naming list if they are not yet cached.
            foreach (FileNamingParameter YIterator in this.GetViewFileNamingParameters())
            {
                if (YIterator.Name.Equals(ParameterName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lists exportable views from the views data: rows that are not deleted, not templates,
        /// not sheets, and whose ViewTypeID, cast to ViewType, is in the list from
        /// ViewTypeFunctions.GetViewTypesToIncludeList. The list is rebuilt on every call, in data
        /// table order.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetViews()
        {
            List<DashboardDS.ProjectViewRow> ViewList = new List<DashboardDS.ProjectViewRow>();

            DashboardDS ViewsDashboardData = this.GetViewsDashboardData();

            List<ViewType> ViewTypesToInclude = ViewTypeFunctions.GetViewTypesToIncludeList(false, false);

            foreach (DashboardDS.ProjectViewRow OneView in ViewsDashboardData.ProjectView)
            {
                if ((OneView.RowState != DataRowState.Deleted) && (OneView.IsTemplate == false))
                {
                    ViewType OneViewType = (ViewType)OneView.ViewTypeID;

                    if (ViewTypesToInclude.Contains(OneViewType) && (OneViewType != ViewType.DrawingSheet))
                    {
                        ViewList.Add(OneView);
                    }
                }
            }

            return ViewList;
        }

        /// <summary>
        /// Finds the view sheet set whose name equals SheetNumber, ignoring case, and returns the
        /// data rows of its views. ViewsFound only reports that such a set exists: it is true even
        /// when none of the set's views has a row in either data set, and when it is false the list
        /// is empty.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetViewsForSheet(string SheetNumber, Nullable<ExportFormat> SpecificExportFormat, out Boolean ViewsFound)
        {
            ViewsFound = false;

            List<DashboardDS.ProjectViewRow> ViewsList = new List<DashboardDS.ProjectViewRow>();

            bool ViewHandled = false;

            // Both data sets are loaded if needed. Each view is looked for in the views data first
            // and in the sheets data only when the views data gave no accepted row.
            DashboardDS DrawingListData = this.GetViewsDashboardData();
            DashboardDS TitleBlockViewsData = this.GetSheetsDashboardData();

            // The view sheet sets are read straight from the document on every call; unlike the
            // dashboard data, this part is not cached.
            IList<Element> ViewSheetSetList = new FilteredElementCollector(this.m_RevitDocument)
                                 .OfClass(typeof(ViewSheetSet))
                                 .ToElements();

            List<ViewType> ViewTypesToInclude = null;

            // Without an export format no type filter is applied, and every row matching a view's
            // element ID is accepted.
            if (SpecificExportFormat.HasValue)
            {
                ViewTypesToInclude = ViewTypeFunctions.GetViewTypesToIncludeList(SpecificExportFormat.Value, false);
            }

            foreach (ViewSheetSet OneSheet in ViewSheetSetList)
            {
                // Only the first set with a matching name is used; the break after its views ends
                // the search over sets.
                if (OneSheet.Name.Equals(SheetNumber, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Found the sheet.
                    ViewsFound = true;

                    // Look through all of the views in the set, first in the views data
                    // and then in the sheets data.
                    foreach (View OneView in OneSheet.Views)
                    {
                        ViewHandled = false;

                        // Search the Drawing List Data

                        foreach (DashboardDS.ProjectViewRow OneViewRow in DrawingListData.ProjectView)
                        {
                            if ((OneViewRow.RowState != DataRowState.Deleted) && (OneViewRow.IsTemplate == false))
                            {
                                // Rows are matched to the set's view by element ID. A row whose
                                // type is excluded does not end the search; the loop goes on to
                                // later rows, and if none is accepted the view is then looked for
                                // in the sheets data.
                                if (OneViewRow.ElementID == OneView.Id.IntegerValue)
                                {
                                    if (ViewTypesToInclude != null)
                                    {
                                        if (!ViewTypesToInclude.Contains((ViewType)OneViewRow.ViewTypeID))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            ViewHandled = true;
                                            ViewsList.Add(OneViewRow);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        ViewHandled = true;

                                        ViewsList.Add(OneViewRow);

                                        break;
                                    }
                                }
                            }
                        }

                        // Search the Title Block Data

                        if (ViewHandled == false)
                        {
                            // Reached only when the views data gave no accepted row. A view found
                            // in neither data set, or found only with an excluded type, is left
                            // out without error.
                            foreach (DashboardDS.ProjectViewRow OneViewRow in TitleBlockViewsData.ProjectView)
                            {
                                if ((OneViewRow.RowState != DataRowState.Deleted) && (OneViewRow.IsTemplate == false))
                                {
                                    if (OneViewRow.ElementID == OneView.Id.IntegerValue)
                                    {
                                        if (ViewTypesToInclude != null)
                                        {
                                            if (!ViewTypesToInclude.Contains((ViewType)OneViewRow.ViewTypeID))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                ViewsList.Add(OneViewRow);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            ViewsList.Add(OneViewRow);

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    break;
                }
            }

            // The result follows the order of the set's Views collection, at most one row per
            // view.
            return ViewsList;
        }

        /// <summary>
        /// Parses the parameter filtering settings from XML into a new settings data set and
        /// forwards every other argument. Because this overload always passes a settings object,
        /// the full overload always runs its parameter filter for calls made through here.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetViewsForExportGroup(
	                                                        PlotterAndExporterData.ExportFormat nExportFormat,
                                                            string szMatchPattern,
                                                            Nullable<int> nViewTypeID,
                                                            Nullable<int> nViewDisciplineID,
                                                            Boolean MatchCase,
                                                            Boolean SortList,
                                                            Boolean OnlyIncludeCloudedViews,
                                                            string szRevisionMatchPattern,
                                                            Boolean IncludeCurrentRevision,
                                                            Boolean IncludeMonitorWorksetRevision,
                                                            string szParameterFilteringSettingsXMLString,
                                                            Document myRevitDocument)
        {
            // Load the parameter filtering settings and call the more in-depth function.

            ParameterFilteringSettingsForProjectsDS ParameterFilteringSettings = new ParameterFilteringSettingsForProjectsDS();

            ParameterFilteringSettings.Initialize();
            ParameterFilteringSettings.LoadFromXMLString(szParameterFilteringSettingsXMLString);

            return this.GetViewsForExportGroup(nExportFormat, szMatchPattern, nViewTypeID, nViewDisciplineID,
                MatchCase, SortList, OnlyIncludeCloudedViews, szRevisionMatchPattern, IncludeCurrentRevision,
                IncludeMonitorWorksetRevision, ParameterFilteringSettings, myRevitDocument);
        }

        /// <summary>
        /// Selects the views or sheets of one export group and returns them as rows of the cached
        /// data. The steps run in order: pattern and type matching, then the optional revision
        /// cloud filter, then the parameter filter when settings are given, then the optional sort;
        /// each filter can only remove rows kept by the earlier steps.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetViewsForExportGroup(
	                                                        PlotterAndExporterData.ExportFormat nExportFormat,
                                                            string szMatchPattern,
                                                            Nullable<int> nViewTypeID,
                                                            Nullable<int> nViewDisciplineID,
                                                            Boolean MatchCase,
                                                            Boolean SortList,
                                                            Boolean OnlyIncludeCloudedViews,
                                                            string szRevisionMatchPattern,
                                                            Boolean IncludeCurrentRevision,
                                                            Boolean IncludeMonitorWorksetRevision,
                                                            ParameterFilteringSettingsForProjectsDS ParameterFilteringSettings,
                                                            Document rvtDoc)
        {
            List<DashboardDS.ProjectViewRow> ViewsList = new List<DashboardDS.ProjectViewRow>();

            // A blank pattern selects nothing and returns an empty list before any data is loaded.
            if (string.IsNullOrWhiteSpace(szMatchPattern))
            {
                return ViewsList;
            }

            DashboardDS ViewsDashboardData = this.GetViewsDashboardData();
            DashboardDS SheetsDashboardData = this.GetSheetsDashboardData();

            WildcardComparer wcMatchPattern = null;

            // With MatchCase false the comparer is built with RegexOptions.IgnoreCase, so letter
            // case is ignored in every match below.
            if (MatchCase)
            {
                wcMatchPattern = new WildcardComparer(szMatchPattern);
            }
            else
            {
                wcMatchPattern = new WildcardComparer(szMatchPattern, RegexOptions.IgnoreCase);
            }

            Boolean DoingSheets = false;

            DashboardDS CurrentDashboardDataSource = ViewsDashboardData;

            // Asking for the DrawingSheet type switches the source to the sheets data and the
            // sheet matching rules; any other type, or none, uses the views data.
            // GetSheetsForExportGroup reaches this branch by passing DrawingSheet.
            if (nViewTypeID.HasValue && (nViewTypeID == (Int32)(ViewType.DrawingSheet)))
            {
                DoingSheets = true;
                CurrentDashboardDataSource = SheetsDashboardData;
            }

            // In the views branch this list decides inclusion only when no view type was given; a
            // given view type is taken as is.
            List<ViewType> ViewTypesToInclude = ViewTypeFunctions.GetViewTypesToIncludeListForExportFormat(nExportFormat, DoingSheets, false);

            foreach (DashboardDS.ProjectViewRow OneProject in CurrentDashboardDataSource.ProjectView)
            {
                if ((OneProject.RowState != DataRowState.Deleted) && (OneProject.IsTemplate == false))
                {
                    // If nViewTypeID = null add all views in ViewTypesToInclude but only if they match match pattern specified
                    // Else only add views of type ViewTypeID if they match the match pattern

                    if (!nViewTypeID.HasValue || (OneProject.ViewTypeID == nViewTypeID.Value))
                    {
                        if (DoingSheets)
                        {
                            // A sheet is added when any of four strings matches, tried in order:
                            // its sheet number, number-dash-name, its name, then its title.
                            // Example: number 'A101' and name 'Plan' test 'A101', then
                            // 'A101-Plan', then 'Plan', then the title if present. A sheet without
                            // a number skips the first two tests.
                            Boolean AddToList = false;

                            string StringToCheck = GetSheetNumber(OneProject);

                            string SheetFullName2 = string.Empty;

                            if (!string.IsNullOrWhiteSpace(StringToCheck) && wcMatchPattern.IsMatch(StringToCheck))
                            {
                                AddToList = true;
                            }

                            if (!AddToList && !string.IsNullOrWhiteSpace(StringToCheck))
                            {
                                SheetFullName2 = StringToCheck + "-" + OneProject.Name;

                                if (wcMatchPattern.IsMatch(SheetFullName2))
                                {
                                    AddToList = true;
                                }
                            }

                            // do this one if nothing else
                            if (!AddToList && wcMatchPattern.IsMatch(OneProject.Name))
                            {
                                AddToList = true;
                            }

                            // The title is tried last and only when the row has one, so a pattern
                            // written against titles still selects sheets whose number and name do
                            // not match.
                            if (!AddToList && !OneProject.IsTitleNull() && wcMatchPattern.IsMatch(OneProject.Title))
                            {
                                AddToList = true;
                            }

                            if (AddToList)
                            {
                                ViewsList.Add(OneProject);
                            }
                        }
                        else
                        {
                            if (nViewTypeID.HasValue || ViewTypesToInclude.Contains((ViewType)OneProject.ViewTypeID))
                            {
                                // Operator precedence makes this 'no discipline given, or the row
                                // has a discipline equal to it'; a row without a discipline passes
                                // only when no discipline was asked for.
                                if (!nViewDisciplineID.HasValue || (!OneProject.IsViewDisciplineIDNull()) && (OneProject.ViewDisciplineID == nViewDisciplineID.Value))
                                {
                                    // Views are matched on name alone; sheet rows and templates
                                    // are excluded here even when their type was otherwise
                                    // allowed.
                                    if (wcMatchPattern.IsMatch(OneProject.Name) && (OneProject.ViewTypeID != (int)(ViewType.DrawingSheet)) && (OneProject.IsTemplate == false))
                                    {
                                        ViewsList.Add(OneProject);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Keeps only rows whose element carries one of the wanted revisions. The wanted IDs
            // come from RevisionUtils for the revision pattern, plus the current and monitor
            // workset revisions when the caller asks for them.
            if (OnlyIncludeCloudedViews == true)
            {
                Int32 CurrentRevisionIndex = -1;
                Int32 MonitorWorksetIndex = -1;
                ElementId CurrentRevisionID = null;
                ElementId MonitorWorksetRevisionID = null;
                Boolean RemoveItem = false;

                // Fills the indexes and IDs of the current and monitor workset revisions; the
                // monitor index also feeds the lookup of revision IDs below.
                RevisionUtils.GetWorksetInformation(this.m_RevitDocument, out CurrentRevisionIndex, out CurrentRevisionID,
                    out MonitorWorksetIndex, out MonitorWorksetRevisionID);

                // Find all the revision IDs that we want to look for
                List<ElementId> RevisionIDsToLookFor = RevisionUtils.GetRevisionIDsForCheckingClouds(this.m_RevitDocument, szRevisionMatchPattern, MonitorWorksetIndex);

                // Find all the annotations in the document
                IList<Element> AnnotationElements = RevisionUtils.GetAnnotationElements(this.m_RevitDocument);

                // Each revision is added only when not already in the list, so it is checked once
                // however it was chosen.
                if (IncludeCurrentRevision && (CurrentRevisionID != null) && !ElementUtils.IsCheckedRevisionId(CurrentRevisionID, RevisionIDsToLookFor))
                {
                    RevisionIDsToLookFor.Add(CurrentRevisionID);
                }

                if (IncludeMonitorWorksetRevision && (MonitorWorksetRevisionID != null) && !ElementUtils.IsCheckedRevisionId(MonitorWorksetRevisionID, RevisionIDsToLookFor))
                {
                    RevisionIDsToLookFor.Add(MonitorWorksetRevisionID);
                }

                //  Remove the views and sheets that do not have the user specified revisions
                for (Int32 i = ViewsList.Count - 1; i >= 0; i--)
                {
                    // Assume we will need to remove the item in the list
                    RemoveItem = true;

                    DashboardDS.ProjectViewRow ViewOrSheet = ViewsList[i];

                    // Get the underlying element in the document
                    Element OriginalElement = this.m_RevitDocument.GetElement(new ElementId(ViewOrSheet.ElementID));

                    if (OriginalElement != null)
                    {
                        // If this element is a sheet, check the revision ids to see if any match the user specified revision ids
                        ViewSheet ViewsSheet = OriginalElement as ViewSheet;
                        // A sheet is kept when any ID from GetAllRevisionIds is among the wanted
                        // revisions.
                        if (ViewsSheet != null)
                        {
                            foreach (ElementId ID in ViewsSheet.GetAllRevisionIds())
                            {
                                if (ElementUtils.IsCheckedRevisionId(ID, RevisionIDsToLookFor))
                                {
                                    RemoveItem = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A view that is not a sheet is kept when some annotation element
                            // owned by it is a RevisionCloud with a wanted revision. The whole
                            // annotation list is scanned once per view, so the cost grows with
                            // views times annotations.
                            View ViewToCheck = OriginalElement as View;

                            if (ViewToCheck != null)
                            {
                                foreach (Element ElementItem in AnnotationElements)
                                {
                                    // Owner views are compared by IntegerValue, the same integer
                                    // form the data rows use for element IDs.
                                    if ((ElementItem.OwnerViewId != null) && (ElementItem.OwnerViewId.IntegerValue == ViewToCheck.Id.IntegerValue))
                                    {
                                        RevisionCloud PossibleRevisionCloud = ElementItem as RevisionCloud;
                                        if (PossibleRevisionCloud != null)
                                        {
                                            ElementId RevID = PossibleRevisionCloud.RevisionId;

                                            if (RevID != null)
                                            {
                                                if (ElementUtils.IsCheckedRevisionId(RevID, RevisionIDsToLookFor))
                                                {
                                                    RemoveItem = false;

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (RemoveItem)
                    {
                        ViewsList.RemoveAt(i);
                    }
                }
            }

            // Runs the dashboard parameter filter over the whole current source and keeps a row
            // only when its ElementID equals the ElementID of some family instance in
            // UniqueMatchingFamilyInstances. The source passed is the one the rows came from, so
            // their element IDs line up.
            if (ParameterFilteringSettings != null)
            {
                Boolean bExcludeProject = true;

                DashboardDSParameterFilteringResults results = new DashboardDSParameterFiltering(Common.GetDashboardDAL(), rvtDoc).FilterProjectDataByParameterValues(CurrentDashboardDataSource,
                                                                                                      ParameterFilteringSettings, GetDocument());

                // Go through and remove all views that are not a part of the filter results
                for (Int32 i = ViewsList.Count - 1; i >= 0; i--)
                {
                    bExcludeProject = true;

                    DashboardDS.ProjectViewRow TempVersion = ViewsList[i];

                    foreach (DashboardDS.ProjectFamilyInstanceRow OneFamilyInstance in results.UniqueMatchingFamilyInstances)
                    {
                        if (TempVersion.ElementID == OneFamilyInstance.ElementID)
                        {
                            bExcludeProject = false;

                            break;
                        }
                    }

                    if (bExcludeProject == true)
                    {
                        ViewsList.RemoveAt(i);
                    }
                }
            }

            // Views are sorted in place with ProjectViewRowSorter; sheets are rebuilt into a new
            // list by ApplySortOrder. Without SortList the rows keep data table order.
            if (SortList == true)
            {
                if (!DoingSheets)
                {
                    ViewsList.Sort(new ProjectViewRowSorter());
                }
                else
                {
                    ViewsList = ApplySortOrder(ViewsList);
                }
            }

            return ViewsList;
        }

        /// <summary>
        /// Orders sheet rows by three keys from SortedSheet, built from each sheet's number: bucket
        /// string, then bucket number, then the number string. OrderBy and ThenBy are stable, so
        /// sheets equal on all three keys keep their input order. Deleted rows are dropped from the
        /// result.
        /// </summary>
        private List<DashboardDS.ProjectViewRow> ApplySortOrder(List<DashboardDS.ProjectViewRow> ViewsList)
        {
            SortedSheet OneSheet = null;

            List<SortedSheet> SheetsList = new List<SortedSheet>();
            List<DashboardDS.ProjectViewRow> SortedSheetList = new List<DashboardDS.ProjectViewRow>();

            foreach (DashboardDS.ProjectViewRow OneSheetInList in ViewsList)
            {
                if (OneSheetInList.RowState != DataRowState.Deleted)
                {
                    // The sheet number is read once per row here, so the three sort keys all come
                    // from the same value.
                    OneSheet = new SortedSheet(GetSheetNumber(OneSheetInList), OneSheetInList);

                    SheetsList.Add(OneSheet);
                }
            }

            foreach (SortedSheet oneSortedSheet in SheetsList.OrderBy(oneSortedSheet => oneSortedSheet.GetSheetBucketNumberString()).ThenBy(oneSortedSheet => oneSortedSheet.GetSheetBucketNumber()).ThenBy(oneSortedSheet => oneSortedSheet.GetSheetNumberString()))
            {
                // The result holds the original rows in the new order; the SortedSheet wrappers
                // are discarded.
                SortedSheetList.Add(oneSortedSheet.GetDashboardDSDataRow());
            }

            return SortedSheetList;
        }

        /// <summary>
        /// Finds an exportable view by exact, case-sensitive name and ViewType, returning the first
        /// match in GetViews order or null. GetViews leaves out sheets, so a DrawingSheet type
        /// never matches; sheets are found through GetSheetByNameAndNumber.
        /// </summary>
        internal DashboardDS.ProjectViewRow GetView(string strViewName, ViewType nType)
        {
            foreach (DashboardDS.ProjectViewRow OneView in this.GetViews())
            {
                if (OneView.ViewTypeID == (int)nType)
                {
                    if (OneView.Name.Equals(strViewName, StringComparison.Ordinal))
                    {
                        return OneView;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first sheet whose name matches exactly; a blank SheetNumber accepts the
        /// first name match, otherwise the number must match exactly too. Example: sheets 'Plan'
        /// numbered 'A101' and 'A102'; asking for 'Plan' with 'A102' skips the first and returns
        /// the second, and with an empty number returns the first. Null when nothing matches.
        /// </summary>
        internal DashboardDS.ProjectViewRow GetSheetByNameAndNumber(string SheetName, string SheetNumber)
        {
            foreach (DashboardDS.ProjectViewRow OneView in GetSheets())
            {
                if (OneView.Name.Equals(SheetName, StringComparison.Ordinal))
                {
                    if (string.IsNullOrWhiteSpace(SheetNumber))
                    {
                        return OneView;
                    }
                    if (GetSheetNumber(OneView).Equals(SheetNumber, StringComparison.Ordinal))
                    {
                        return OneView;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the sheet number stored on the row as a built-in instance parameter value, using
        /// SheetNumberBuiltInParameterID. Returns an empty string when the row has no such value;
        /// callers test the result with IsNullOrWhiteSpace.
        /// </summary>
        internal static string GetSheetNumber(DashboardDS.ProjectViewRow OneView)
        {
            String SheetNumber = string.Empty;

            DashboardDS.ProjectFamilyInstanceParameterValueRow OneViewParamValue = DashboardDSFunctions.GetFamilyInstanceBuiltInParameterValue(OneView, SheetNumberBuiltInParameterID);
            if (OneViewParamValue != null)
            {
                SheetNumber = OneViewParamValue.ValueAsString;
            }
            return SheetNumber;
        }

        /// <summary>
        /// Builds number-dash-name, for example 'A101-Plan', when the row has a sheet number, and
        /// just the name otherwise. The same joined form is one of the strings the sheet match in
        /// GetViewsForExportGroup tests.
        /// </summary>
        internal string GetViewFileNamingSheetReferenceParameter(DashboardDS.ProjectViewRow OneView)
        {
            string NewString = string.Empty;

            String FirstString = GetSheetNumber(OneView);

            if (!string.IsNullOrWhiteSpace(FirstString))
            {
                NewString = FirstString + "-" + OneView.Name;
            }
            else
            {
                NewString = OneView.Name;
            }

            return NewString;
        }

        /// <summary>
        /// Same process as GetViewFileNamingParameters, over the sheets data and filtered by
        /// m_SheetDataBuiltInTypeIDList. The width, height and title block name definitions added
        /// when the sheets data is loaded are part of that data and go through the same checks.
        /// </summary>
        internal List<FileNamingParameter> GetSheetFileNamingParameters()
        {
            if (this.m_SheetFileNamingParameterList == null)
            {
                this.m_SheetFileNamingParameterList = new List<FileNamingParameter>();

                DashboardDS SheetsDashboardData = this.GetSheetsDashboardData();

                FileNamingParameter NewParameter = null;

                Boolean b = true;

                SortedList<string, FileNamingParameter> NewParameterSortedList = new SortedList<string, FileNamingParameter>();

                foreach (DashboardDS.ProjectFamilyParameterDefinitionRow OneParam in SheetsDashboardData.ProjectFamilyParameterDefinition)
                {
                    // The first definition with a name wins; later ones with the same name are
                    // skipped.
                    if (NewParameterSortedList.ContainsKey(OneParam.Name))
                    {
                        continue;
                    }

                    b = true;

                    if (OneParam.IsBuiltIn && !OneParam.IsParameterTypeIdTypeIDNull())
                    {
                        if (!this.m_SheetDataBuiltInTypeIDList.Contains(OneParam.ParameterTypeIdTypeID))
                        {
                            b = false;
                        }
                    }

                    if (b)
                    {
                        NewParameter = new FileNamingParameter();

                        NewParameter.IsCustomText1 = false;
                        NewParameter.IsCustomText2 = false;
                        NewParameter.IsProjectInformationParameter = false;
                        NewParameter.Name = OneParam.Name;
                        NewParameter.Value = this.GetParameterDefinitionValueAsString(OneParam);

                        NewParameterSortedList.Add(OneParam.Name, NewParameter);
                    }
                }

                // Entries come out in name order because SortedList enumerates by key.
                foreach (FileNamingParameter OneParam in NewParameterSortedList.Values)
                {
                    this.m_SheetFileNamingParameterList.Add(OneParam);
                }
            }

            return this.m_SheetFileNamingParameterList;
        }

        /// <summary>
        /// Determines whether the sheets have a file naming parameter with the specified name.
        /// </summary>
        /// <param name="ParameterName">The name of the parameter to check for.</param>
        /// <returns>Returns true if the parameter with the specified name is found, false otherwise.</returns>
        internal Boolean HasSheetFileNamingParameter(string ParameterName)
        {
            // Ordinal, case-sensitive; the first call loads the sheets data and builds the list if
            // needed.
            foreach (FileNamingParameter YIterator in this.GetSheetFileNamingParameters())
            {
                if (YIterator.Name.Equals(ParameterName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sheets from the sheets data: rows not deleted, not templates and of DrawingSheet type.
        /// Unlike GetViews, no ViewTypeFunctions list is applied, and the list is rebuilt on each
        /// call.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetSheets()
        {
            List<DashboardDS.ProjectViewRow> ViewList = new List<DashboardDS.ProjectViewRow>();

            DashboardDS SheetsDashboardData = this.GetSheetsDashboardData();

            foreach (DashboardDS.ProjectViewRow OneView in SheetsDashboardData.ProjectView)
            {
                if (OneView.RowState != DataRowState.Deleted)
                {
                    if ((OneView.IsTemplate == false) && (OneView.ViewTypeID == (int)ViewType.DrawingSheet))
                    {
                        ViewList.Add(OneView);
                    }
                }
            }

            return ViewList;
        }

        /// <summary>
        /// Parses the parameter filtering settings from XML and forwards to the sheet overload; as
        /// with the view form, a settings object is always passed on, so the parameter filter
        /// always runs.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetSheetsForExportGroup(
                                                            ExportFormat nExportFormat,
                                                            string szMatchPattern,
                                                            Nullable<int> nViewDisciplineID,
                                                            Boolean MatchCase,
                                                            Boolean SortList,
                                                            Boolean OnlyIncludeCloudedViews,
                                                            string szRevisionMatchPattern,
                                                            Boolean IncludeCurrentRevision,
                                                            Boolean IncludeMonitorWorksetRevision,
                                                            string szParameterFilteringSettingsXMLString,
                                                            Document myRevitDocument)
        {
            // Load the parameter filtering settings and call the more in-depth function.

            ParameterFilteringSettingsForProjectsDS ParameterFilteringSettings = new ParameterFilteringSettingsForProjectsDS();

            ParameterFilteringSettings.Initialize();
            ParameterFilteringSettings.LoadFromXMLString(szParameterFilteringSettingsXMLString);

            return this.GetSheetsForExportGroup(nExportFormat, szMatchPattern, nViewDisciplineID, MatchCase, SortList,
                OnlyIncludeCloudedViews, szRevisionMatchPattern, IncludeCurrentRevision, IncludeMonitorWorksetRevision,
                ParameterFilteringSettings, myRevitDocument);
        }

        internal List<DashboardDS.ProjectViewRow> GetSheetsForExportGroup(
                                                            ExportFormat nExportFormat,
                                                            string szMatchPattern,
                                                            Nullable<int> nViewDisciplineID,
                                                            Boolean MatchCase,
                                                            Boolean SortList,
                                                            Boolean OnlyIncludeCloudedViews,
                                                            string szRevisionMatchPattern,
                                                            Boolean IncludeCurrentRevision,
                                                            Boolean IncludeMonitorWorksetRevision,
                                                            ParameterFilteringSettingsForProjectsDS ParameterFilteringSettings,
                                                            Document myRevitDocument)
        {
            // Passing DrawingSheet as the view type sends the full view overload down its sheet
            // branch: sheet-number matching, the sheets data as source and ApplySortOrder when
            // sorting.
            return this.GetViewsForExportGroup(nExportFormat, szMatchPattern, (int)ViewType.DrawingSheet, nViewDisciplineID,
                MatchCase, SortList, OnlyIncludeCloudedViews, szRevisionMatchPattern, IncludeCurrentRevision,
                IncludeMonitorWorksetRevision, ParameterFilteringSettings, myRevitDocument);
        }

        /// <summary>
        /// Returns the cached project naming list: project title (if non-blank at the first build),
        /// Date, Time, then project information parameters by name. The first call builds it; later
        /// calls only refresh the date, time and title through
        /// UpdateSheetProjectInfoFileNamingParameters. A blank format falls back to
        /// DateFormats.GetDefaultDateFormat.
        /// </summary>
        internal List<FileNamingParameter> GetSheetDateFormatFileNamingParameters(string strDateFormat)
        {
            if (String.IsNullOrWhiteSpace(strDateFormat))
            {
                strDateFormat = DateFormats.GetDefaultDateFormat();
            }

            // The clock is read once so the Date and Time entries describe the same instant.
            DateTime CurrentDateTime = DateTime.Now;

            if (this.m_ProjectInfoFileNamingParameterList == null)
            {
                this.m_ProjectInfoFileNamingParameterList = new List<FileNamingParameter>();

                FileNamingParameter NewParameter = null;

                Boolean b = true;

                string ProjectTitle = String.Empty;
                string DrawingName = String.Empty;
                string SheetNumber = String.Empty;
                string CentralFileName = String.Empty;
                string LocalFileName = String.Empty;

                GetProjectTitleSheetNumberDrawingName(out ProjectTitle, out DrawingName, out SheetNumber, out CentralFileName, out LocalFileName);

                // The title entry is added only here; if it is skipped now, later refreshes cannot
                // add it because they only change existing entries.
                if (!String.IsNullOrWhiteSpace(ProjectTitle))
                {
                    NewParameter = new FileNamingParameter();

                    NewParameter.IsProjectInformationParameter = true;
                    NewParameter.Name = OtherName_ProjectTitle;
                    NewParameter.Value = ProjectTitle;

                    this.m_ProjectInfoFileNamingParameterList.Add(NewParameter);
                }

                NewParameter = new FileNamingParameter();

                NewParameter.IsProjectInformationParameter = true;
                NewParameter.Name = OtherName_Date;
                // Formatted with the caller's pattern; for example 'yyyyMMdd' gives eight digits
                // with no separators.
                NewParameter.Value = CurrentDateTime.ToString(strDateFormat);

                this.m_ProjectInfoFileNamingParameterList.Add(NewParameter);

                NewParameter = new FileNamingParameter();

                NewParameter.IsProjectInformationParameter = true;
                NewParameter.Name = OtherName_Time;
                // The quoted colons are literal, so the value is always 24-hour hours, minutes and
                // seconds joined by ':' whatever the culture's time separator, for example
                // 14:05:09.
                NewParameter.Value = CurrentDateTime.ToString("HH':'mm':'ss");

                this.m_ProjectInfoFileNamingParameterList.Add(NewParameter);

                DashboardDS SheetsDashboardData = this.GetProjectInfoDashboardData();

                SortedList<string, FileNamingParameter> NewParameterSortedList = new SortedList<string, FileNamingParameter>();

                // Project information parameters are filtered like the view and sheet lists but
                // use each row's own ValueAsString, with no placeholder, and are appended after
                // the fixed entries in name order.
                foreach (DashboardDS.ProjectInfoParameterRow OneParam in SheetsDashboardData.ProjectInfoParameter)
                {
                    if (NewParameterSortedList.ContainsKey(OneParam.Name))
                    {
                        continue;
                    }

                    b = true;

                    if (OneParam.IsBuiltIn && !OneParam.IsParameterTypeIdTypeIDNull())
                    {
                        if (!this.m_ProjectInfoDataBuiltInTypeIDList.Contains(OneParam.ParameterTypeIdTypeID))
                        {
                            b = false;
                        }
                    }

                    if (b)
                    {
                        NewParameter = new FileNamingParameter();

                        NewParameter.IsProjectInformationParameter = true;
                        NewParameter.Name = OneParam.Name;
                        NewParameter.Value = OneParam.ValueAsString;

                        NewParameterSortedList.Add(OneParam.Name, NewParameter);
                    }
                }

                foreach (FileNamingParameter OneParam in NewParameterSortedList.Values)
                {
                    this.m_ProjectInfoFileNamingParameterList.Add(OneParam);
                }
            }
            else
            {
                // An existing list keeps its entries and parameter values; only date, time and
                // title are rewritten.
                UpdateSheetProjectInfoFileNamingParameters(this.m_ProjectInfoFileNamingParameterList, strDateFormat);
            }

            return this.m_ProjectInfoFileNamingParameterList;
        }

        /// <summary>
        /// Rewrites the project information entries in place: the title with the document's file
        /// name, and Date and Time from the current clock. strDateFormat is used as given; a null
        /// or empty format makes DateTime.ToString use its general format. Entries with other
        /// names, and entries not flagged as project information, are left unchanged.
        /// </summary>
        internal void UpdateSheetProjectInfoFileNamingParameters(List<FileNamingParameter> FileParameterList, string strDateFormat)
        {
            DateTime CurrentDateTime = DateTime.Now;

            foreach (FileNamingParameter OneParam in FileParameterList)
            {
                if (OneParam.IsProjectInformationParameter)
                {
                    if (OneParam.Name == OtherName_ProjectTitle)
                    {
                        // Use the document's file name when it is available.

                        try
                        {
                            // A blank PathName, as for an unsaved document, keeps the title's
                            // previous value.
                            if (!string.IsNullOrWhiteSpace(this.m_RevitDocument.PathName))
                            {
                                OneParam.Value = System.IO.Path.GetFileNameWithoutExtension(this.m_RevitDocument.PathName);
                            }
                        }
                        catch
                        {
                            // Ignore exceptions and let it use whatever the original string was.
                        }
                    }

                    if (OneParam.Name == OtherName_Date)
                    {
                        OneParam.Value = CurrentDateTime.ToString(strDateFormat);
                    }
                    if (OneParam.Name == OtherName_Time)
                    {
                        OneParam.Value = CurrentDateTime.ToString("HH':'mm':'ss");
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the current document has a Project Information Parameter with the specified name.
        /// </summary>
        /// <param name="strParameterName">The name of the Project Information Parameter to check for.</param>
        /// <returns>Returns true if the Project Information Parameter with the specified name is found, false otherwise.</returns>
        internal Boolean HasProjectInformationParameter(string strParameterName)
        {
            // Passing null selects the default date format. When the list already exists, this
            // check also refreshes its date, time and title values as a side effect.
            foreach (FileNamingParameter YIterator in this.GetSheetDateFormatFileNamingParameters(null))
            {
                if (YIterator.Name.Equals(strParameterName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the views category data once: families, types, instances, parameter definitions
        /// and values at family, type and instance level, last-phase values as instance values, and
        /// the views themselves, without virtual parameter values. IncludeAllValues(false) is
        /// called before the individual flags are set.
        /// </summary>
        internal DashboardDS GetViewsDashboardData()
        {
            if (this.m_ViewsDashboardData == null)
            {
                GetProjectDataFilters Filters = new GetProjectDataFilters();

                Filters.IncludeAllValues(false);
                Filters.FindElementsForBuiltInCategories = true;
                Filters.FilterProjectFamiliesByBuiltInCategories.Add(BuiltInCategory.OST_Views);
                Filters.IncludeProjectFamilyDefinitions = true;
                Filters.IncludeProjectFamilyTypes = true;
                Filters.IncludeProjectFamilyInstances = true;
                Filters.IncludeProjectFamilyParameterDefinitions = true;
                Filters.IncludeProjectFamilyParameterValues = true;
                Filters.IncludeProjectFamilyTypeParameterValues = true;
                Filters.IncludeProjectFamilyInstanceParameterValues = true;
                Filters.IncludeLastPhaseParameterValueAsInstanceValue = true;
                Filters.IncludeAllVirtualParameterValues = false;
                Filters.IncludeProjectViews = true;

                ProjectDataAccessor DataAccessor = new ProjectDataAccessor(Common.GetProjectDataDAL(), this.m_RevitDocument);

                // Drawing list mode passes true, a progress message and the top parent window as
                // owner; otherwise false, an empty message and no owner. Peek throws if the parent
                // stack has been emptied.
                if (this.m_IsDrawingListMode)
                {
                    this.m_ViewsDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, ProjectDataSourceName, true, false,
                        ViewsProgressMessage, this.m_MainWindowForParentList.Peek());
                }
                else
                {
                    this.m_ViewsDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, ProjectDataSourceName, false, false,
                        string.Empty, null);
                }
            }

            return this.m_ViewsDashboardData;
        }

        /// <summary>
        /// Loads the sheets data once, then, when it has at least one family, adds width, height
        /// and title block name values taken from the title blocks on each sheet. Later calls
        /// return the enriched data set without repeating this work.
        /// </summary>
        internal DashboardDS GetSheetsDashboardData()
        {
            string UnitsSymbol = null;
            Boolean UnitsSymbolIsPrefixed = false;

            if (this.m_SheetsDashboardData == null)
            {
                GetProjectDataFilters Filters = new GetProjectDataFilters();

                Filters.IncludeAllValues(false);
                Filters.FindElementsForBuiltInCategories = true;
                Filters.FilterProjectFamiliesByBuiltInCategories.Add(BuiltInCategory.OST_Sheets);
                Filters.IncludeProjectFamilyDefinitions = true;
                Filters.IncludeProjectFamilyTypes = true;
                Filters.IncludeProjectFamilyInstances = true;
                Filters.IncludeProjectFamilyParameterDefinitions = true;
                Filters.IncludeProjectFamilyParameterValues = true;
                Filters.IncludeProjectFamilyTypeParameterValues = true;
                Filters.IncludeProjectFamilyInstanceParameterValues = true;
                Filters.IncludeLastPhaseParameterValueAsInstanceValue = true;
                Filters.IncludeAllVirtualParameterValues = false;
                Filters.IncludeProjectViews = true;

                ProjectDataAccessor DataAccessor = new ProjectDataAccessor(Common.GetProjectDataDAL(), this.m_RevitDocument);

                if (this.m_IsDrawingListMode)
                {
                    this.m_SheetsDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, ProjectDataSourceName, true, false,
                        SheetsProgressMessage, this.m_MainWindowForParentList.Peek());
                }
                else
                {
                    this.m_SheetsDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, ProjectDataSourceName, false, false,
                        string.Empty, null);
                }

                // The title block pass runs only when the sheets data holds at least one family,
                // because the three added definitions are attached to ProjectFamily[0].
                if (this.m_SheetsDashboardData.ProjectFamily.Count > 0)
                {
                    // Gather the title blocks so their sizes and names can be added to the sheets.

                    Filters.FilterProjectFamiliesByBuiltInCategories.Clear();
                    // The same filter object is reused, with the category switched to title blocks
                    // and last-phase values turned off.
                    Filters.FilterProjectFamiliesByBuiltInCategories.Add(BuiltInCategory.OST_TitleBlocks);
                    Filters.IncludeLastPhaseParameterValueAsInstanceValue = false;

                    DashboardDS TitleBlocksDashboardData = null;

                    if (this.m_IsDrawingListMode)
                    {
                        // This load passes false as the first flag in both modes; in drawing list
                        // mode it still gets a progress message and the top window.
                        TitleBlocksDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, TitleBlocksDataSourceName, false, false,
                            TitleBlocksProgressMessage, this.m_MainWindowForParentList.Peek());
                    }
                    else
                    {
                        TitleBlocksDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, TitleBlocksDataSourceName, false, false,
                            string.Empty, null);
                    }

                    // Each title block's OwnerViewId gives the sheet it is placed on; the loop
                    // below matches data rows to these elements by ID to find that sheet.
                    FilteredElementCollector TitleBlockCollector = new FilteredElementCollector(this.m_RevitDocument);
                    TitleBlockCollector.OfClass(typeof(FamilyInstance));
                    TitleBlockCollector.OfCategory(BuiltInCategory.OST_TitleBlocks);
                    IList<Element> TitleBlockElements = TitleBlockCollector.ToElements();

                    // Every added row uses the first snapshot's ID, so the sheets data must hold
                    // at least one snapshot row; indexing [0] throws otherwise.
                    Guid SnapshotID = this.m_SheetsDashboardData.ProjectFileSnapshot[0].ID;

                    // Sheet width definition

                    string ParameterName = LabelUtils.GetLabelForBuiltInParameter(ParameterTypeId.SheetWidth);
                    int LegacyParameterGroup = -5000100;
                    int LegacyParameterType = 4;
                    int LegacyBuiltInParameter = -1007410;

                    // Spec, group and parameter type rows are looked up by the legacy values set
                    // just above; ParameterTypeIdTypeID stays null when no parameter type row is
                    // found.
                    DashboardDS.SpecTypeIdRow SpecRow = this.m_SheetsDashboardData.SpecTypeId.FindByLegacyParameterTypeEnumValue(LegacyParameterType);
                    DashboardDS.GroupTypeIdRow GroupRow = this.m_SheetsDashboardData.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(LegacyParameterGroup);
                    DashboardDS.ParameterTypeIdRow ParameterTypeRow = this.m_SheetsDashboardData.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(LegacyBuiltInParameter);

                    string ParameterTypeIdTypeID = null;

                    if (ParameterTypeRow != null)
                    {
                        ParameterName = ParameterTypeRow.DisplayName;
                        ParameterTypeIdTypeID = ParameterTypeRow.TypeId;
                    }

                    DashboardDS.ProjectFamilyParameterDefinitionRow SheetWidthDefinition = this.m_SheetsDashboardData.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(
                        LegacyBuiltInParameter, SnapshotID, this.m_SheetsDashboardData.ProjectFamily[0].ElementID, ParameterName,
                        this.m_SheetsDashboardData.ParameterGroup.FindByID(LegacyParameterGroup),
                        this.m_SheetsDashboardData.ParameterType.FindByID(LegacyParameterType),
                        this.m_SheetsDashboardData.StorageType.FindByID(2),
                        true, false, true, true, false, false, false, string.Empty, LegacyBuiltInParameter, -1, null, string.Empty, true,
                        SpecRow, GroupRow, ParameterTypeIdTypeID);

                    SheetWidthDefinition.SetVirtualParameterIDNull();

                    // Sheet height definition

                    LegacyParameterGroup = -5000100;
                    // Height uses the same group and type as width and differs only in its
                    // built-in value, which the title block loop below also uses to pick height
                    // values.
                    LegacyParameterType = 4;
                    LegacyBuiltInParameter = -1007411;

                    SpecRow = this.m_SheetsDashboardData.SpecTypeId.FindByLegacyParameterTypeEnumValue(LegacyParameterType);
                    GroupRow = this.m_SheetsDashboardData.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(LegacyParameterGroup);
                    ParameterTypeRow = this.m_SheetsDashboardData.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(LegacyBuiltInParameter);

                    ParameterTypeIdTypeID = null;

                    if (ParameterTypeRow != null)
                    {
                        ParameterTypeIdTypeID = ParameterTypeRow.TypeId;
                    }

                    DashboardDS.ProjectFamilyParameterDefinitionRow SheetHeightDefinition = this.m_SheetsDashboardData.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(
                        LegacyBuiltInParameter, SnapshotID, this.m_SheetsDashboardData.ProjectFamily[0].ElementID, SheetHeightParameterName,
                        this.m_SheetsDashboardData.ParameterGroup.FindByID(LegacyParameterGroup),
                        this.m_SheetsDashboardData.ParameterType.FindByID(LegacyParameterType),
                        this.m_SheetsDashboardData.StorageType.FindByID(2),
                        true, false, true, true, false, false, false, string.Empty, LegacyBuiltInParameter, -1, null, string.Empty, true,
                        SpecRow, GroupRow, ParameterTypeIdTypeID);

                    SheetHeightDefinition.SetVirtualParameterIDNull();

                    // Title block name definition

                    LegacyParameterGroup = -5000100;
                    // The title block name definition differs from width and height in its type,
                    // storage type and flags, since it holds text rather than a length.
                    LegacyParameterType = 1;
                    LegacyBuiltInParameter = -2147482439;

                    SpecRow = this.m_SheetsDashboardData.SpecTypeId.FindByLegacyParameterTypeEnumValue(LegacyParameterType);
                    GroupRow = this.m_SheetsDashboardData.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(LegacyParameterGroup);
                    ParameterTypeRow = this.m_SheetsDashboardData.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(LegacyBuiltInParameter);

                    ParameterTypeIdTypeID = null;

                    if (ParameterTypeRow != null)
                    {
                        ParameterTypeIdTypeID = ParameterTypeRow.TypeId;
                    }

                    DashboardDS.ProjectFamilyParameterDefinitionRow TitleBlockNameDefinition = this.m_SheetsDashboardData.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(
                        LegacyBuiltInParameter, SnapshotID, this.m_SheetsDashboardData.ProjectFamily[0].ElementID, TitleBlockNameParameterName,
                        this.m_SheetsDashboardData.ParameterGroup.FindByID(LegacyParameterGroup),
                        this.m_SheetsDashboardData.ParameterType.FindByID(LegacyParameterType),
                        this.m_SheetsDashboardData.StorageType.FindByID(3),
                        true, false, true, false, false, true, false, string.Empty, LegacyBuiltInParameter, -1, null, string.Empty, true,
                        SpecRow, GroupRow, ParameterTypeIdTypeID);

                    TitleBlockNameDefinition.SetVirtualParameterIDNull();

                    int SheetElementID = -1;
                    DashboardDS.ProjectFamilyInstanceParameterValueRow WidthValue = null;
                    DashboardDS.ProjectFamilyInstanceParameterValueRow HeightValue = null;
                    Element TitleBlockElement = null;
                    double ValueInSystemUnits = 0d;
                    double ValueInDisplayUnits = 0d;

                    // For each title block row, finds its element and owning sheet, picks its
                    // width and height values by built-in ID (the IDs used for the added
                    // definitions), then writes them onto the sheet's instance row. Per-pass
                    // variables are reset first so nothing from the previous title block carries
                    // over.
                    foreach (DashboardDS.ProjectFamilyInstanceRow TitleBlockInstance in TitleBlocksDashboardData.ProjectFamilyInstance)
                    {
                        SheetElementID = -1;
                        WidthValue = null;
                        HeightValue = null;
                        TitleBlockElement = null;

                        DashboardDS.ProjectFamilyInstanceRow SheetInstance;
                        DashboardDS.ProjectFamilyInstanceParameterValueRow NewValue, ExistingValue;

                        // Linear search over all title block elements for each row; the first
                        // element with the same ID supplies the owner sheet.
                        foreach (Element OneElement in TitleBlockElements)
                        {
                            if (TitleBlockInstance.ElementID == OneElement.Id.IntegerValue)
                            {
                                TitleBlockElement = OneElement;
                                SheetElementID = OneElement.OwnerViewId.IntegerValue;
                                break;
                            }
                        }

                        foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow OneValue in TitleBlockInstance.GetProjectFamilyInstanceParameterValueRows())
                        {
                            // A value is taken as width or height only when its definition has a
                            // built-in ID equal to the one used above; if several match, the last
                            // one read wins.
                            if (!OneValue.ProjectFamilyParameterDefinitionRowParent.IsBuiltInParameterIDNull() && OneValue.ProjectFamilyParameterDefinitionRowParent.BuiltInParameterID == -1007410)
                            {
                                WidthValue = OneValue;
                            }

                            if (!OneValue.ProjectFamilyParameterDefinitionRowParent.IsBuiltInParameterIDNull() && OneValue.ProjectFamilyParameterDefinitionRowParent.BuiltInParameterID == -1007411)
                            {
                                HeightValue = OneValue;
                            }
                        }

                        SheetInstance = null;
                        NewValue = null;
                        ExistingValue = null;

                        // A title block with no matching element, or whose owner sheet has no
                        // instance row in the sheets data, is skipped.
                        if (SheetElementID == -1)
                        {
                            continue;
                        }

                        SheetInstance = this.m_SheetsDashboardData.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(SheetElementID, this.m_SheetsDashboardData.ProjectFileSnapshot[0].ID);

                        if (SheetInstance == null)
                        {
                            continue;
                        }

                        if (WidthValue != null)
                        {
                            // Null system or display values count as 0, which also makes them lose
                            // the larger-value comparison below.
                            if (WidthValue.IsValueInSystemUnitsNull())
                            {
                                ValueInSystemUnits = 0d;
                            }
                            else
                            {
                                ValueInSystemUnits = WidthValue.ValueInSystemUnits;
                            }

                            if (WidthValue.IsValueInDisplayUnitsNull())
                            {
                                ValueInDisplayUnits = 0d;
                            }
                            else
                            {
                                ValueInDisplayUnits = WidthValue.ValueInDisplayUnits;
                            }

                            // Finds a width already written for this sheet, which happens when the
                            // sheet holds more than one title block.
                            ExistingValue = this.m_SheetsDashboardData.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(
                                SheetWidthDefinition.ElementID, SnapshotID, SheetInstance.ElementID);

                            if (ExistingValue == null)
                            {
                                UnitsSymbol = null;
                                UnitsSymbolIsPrefixed = false;

                                // The row's own display symbol is used only when both symbol and
                                // prefix flag are present; otherwise the symbol row's values are
                                // used, and with neither the symbol stays null.
                                if (!WidthValue.IsDisplayUnitsSymbolNull() && !WidthValue.IsDisplayUnitsSymbolIsPrefixedNull())
                                {
                                    UnitsSymbol = WidthValue.DisplayUnitsSymbol;
                                    UnitsSymbolIsPrefixed = WidthValue.DisplayUnitsSymbolIsPrefixed;
                                }
                                else if (WidthValue.UnitSymbolRow != null)
                                {
                                    UnitsSymbol = WidthValue.UnitSymbolRow.Symbol;
                                    UnitsSymbolIsPrefixed = WidthValue.UnitSymbolRow.IsPrefixed;
                                }

                                NewValue = this.m_SheetsDashboardData.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(
                                    SheetWidthDefinition.ElementID, SnapshotID, SheetInstance.ElementID,
                                    SheetInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, true, true, -1,
                                    WidthValue.ValueAsString, ValueInSystemUnits, ValueInDisplayUnits, WidthValue.UnitSymbolRow,
                                    UnitsSymbol, UnitsSymbolIsPrefixed);

                                // When neither source gives a prefix flag, the new row's flag is
                                // reset to null instead of the false passed above.
                                if ((WidthValue.UnitSymbolRow == null) && WidthValue.IsDisplayUnitsSymbolIsPrefixedNull())
                                {
                                    NewValue.SetDisplayUnitsSymbolIsPrefixedNull();
                                }

                                NewValue.SetValueAsElementIDNull();
                            }
                            else if (ValueInSystemUnits > ExistingValue.ValueInSystemUnits)
                            {
                                // A later title block replaces the width only when larger in
                                // system units: widths 2.0 then 3.0 leave 3.0, and 3.0 then 2.0
                                // also leave 3.0. Width and height are compared separately, so
                                // they may come from different title blocks.
                                ExistingValue.ValueInSystemUnits = ValueInSystemUnits;
                                ExistingValue.ValueAsString = WidthValue.ValueAsString;
                                ExistingValue.ValueInDisplayUnits = ValueInDisplayUnits;

                                if (WidthValue.UnitSymbolRow != null)
                                {
                                    // The unit symbol is found again by ID in the sheets data set,
                                    // so the row's relation points at a row of its own data set.
                                    ExistingValue.UnitSymbolRow = ((DashboardDS)ExistingValue.Table.DataSet).UnitSymbol.FindByID(WidthValue.UnitSymbolRow.ID);
                                }
                            }
                        }

                        // Height follows the same steps as width: null values count as 0, a new
                        // row is added when none exists, and a larger value replaces a smaller
                        // one.
                        if (HeightValue != null)
                        {
                            if (HeightValue.IsValueInSystemUnitsNull())
                            {
                                ValueInSystemUnits = 0d;
                            }
                            else
                            {
                                ValueInSystemUnits = HeightValue.ValueInSystemUnits;
                            }

                            if (HeightValue.IsValueInDisplayUnitsNull())
                            {
                                ValueInDisplayUnits = 0d;
                            }
                            else
                            {
                                ValueInDisplayUnits = HeightValue.ValueInDisplayUnits;
                            }

                            ExistingValue = this.m_SheetsDashboardData.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(
                                SheetHeightDefinition.ElementID, SnapshotID, SheetInstance.ElementID);

                            if (ExistingValue == null)
                            {
                                UnitsSymbol = null;
                                UnitsSymbolIsPrefixed = false;

                                if (!HeightValue.IsDisplayUnitsSymbolNull() && !HeightValue.IsDisplayUnitsSymbolIsPrefixedNull())
                                {
                                    UnitsSymbol = HeightValue.DisplayUnitsSymbol;
                                    UnitsSymbolIsPrefixed = HeightValue.DisplayUnitsSymbolIsPrefixed;
                                }
                                else if (HeightValue.UnitSymbolRow != null)
                                {
                                    UnitsSymbol = HeightValue.UnitSymbolRow.Symbol;
                                    UnitsSymbolIsPrefixed = HeightValue.UnitSymbolRow.IsPrefixed;
                                }

                                NewValue = this.m_SheetsDashboardData.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(
                                    SheetHeightDefinition.ElementID, SnapshotID, SheetInstance.ElementID,
                                    SheetInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, true, true, -1,
                                    HeightValue.ValueAsString, ValueInSystemUnits, ValueInDisplayUnits, HeightValue.UnitSymbolRow,
                                    UnitsSymbol, UnitsSymbolIsPrefixed);

                                if ((HeightValue.UnitSymbolRow == null) && HeightValue.IsDisplayUnitsSymbolIsPrefixedNull())
                                {
                                    NewValue.SetDisplayUnitsSymbolIsPrefixedNull();
                                }

                                NewValue.SetValueAsElementIDNull();
                            }
                            else if (ValueInSystemUnits > ExistingValue.ValueInSystemUnits)
                            {
                                ExistingValue.ValueInSystemUnits = ValueInSystemUnits;
                                ExistingValue.ValueAsString = HeightValue.ValueAsString;
                                ExistingValue.ValueInDisplayUnits = ValueInDisplayUnits;

                                if (HeightValue.UnitSymbolRow != null)
                                {
                                    ExistingValue.UnitSymbolRow = ((DashboardDS)ExistingValue.Table.DataSet).UnitSymbol.FindByID(HeightValue.UnitSymbolRow.ID);
                                }
                            }
                        }

                        // Only the first title block handled for a sheet sets its name; later ones
                        // find the existing value and leave it unchanged.
                        if (TitleBlockElement != null)
                        {
                            ExistingValue = this.m_SheetsDashboardData.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(
                                TitleBlockNameDefinition.ElementID, SnapshotID, SheetInstance.ElementID);

                            if (ExistingValue == null)
                            {
                                NewValue = this.m_SheetsDashboardData.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(
                                    TitleBlockNameDefinition.ElementID, SnapshotID, SheetInstance.ElementID,
                                    SheetInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, true, true, -1,
                                    TitleBlockElement.Name, -1d, -1d, null, null, false);

                                // A text value: the numeric and prefix fields, passed as -1 and
                                // false, are reset to null.
                                NewValue.SetValueAsElementIDNull();
                                NewValue.SetValueInSystemUnitsNull();
                                NewValue.SetValueInDisplayUnitsNull();
                                NewValue.SetDisplayUnitsSymbolIsPrefixedNull();
                            }
                        }
                    }
                }
            }

            return this.m_SheetsDashboardData;
        }

        /// <summary>
        /// Loads only project information parameters, once, with the same progress rules as the
        /// other loaders.
        /// </summary>
        internal DashboardDS GetProjectInfoDashboardData()
        {
            if (this.m_ProjectInfoDashboardData == null)
            {
                GetProjectDataFilters Filters = new GetProjectDataFilters();

                Filters.IncludeAllValues(false);
                Filters.IncludeProjectInfoParameters = true;

                ProjectDataAccessor DataAccessor = new ProjectDataAccessor(Common.GetProjectDataDAL(), this.m_RevitDocument);

                if (this.m_IsDrawingListMode)
                {
                    this.m_ProjectInfoDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, ProjectDataSourceName, true, false,
                        ProjectInfoProgressMessage, this.m_MainWindowForParentList.Peek());
                }
                else
                {
                    this.m_ProjectInfoDashboardData = DataAccessor.GetProjectData(this.m_RevitDocument, Filters, ProjectDataSourceName, false, false,
                        string.Empty, null);
                }
            }

            return this.m_ProjectInfoDashboardData;
        }

        /// <summary>
        /// Fills the values of a naming list for one view or sheet. It needs the view's row and its
        /// first family instance row in the cached data; if either is missing nothing in the list
        /// changes, not even custom text. Otherwise it sets custom text, looks up per-element
        /// values, then calls the other overload for project information entries.
        /// </summary>
        internal void ApplyPublishRevitDataToUserDefinedParameters(List<FileNamingParameter> FileParameterList,
                                            View OneView, string strCustomText1, string strCustomText2, string strDateFormat)
        {
            DashboardDS ParameterData = null;

            Boolean ParameterFound = false;

            // Sheets read the sheets data and other views the views data. The naming list call
            // only makes sure the list and data are built; its return value is not used here.
            if (OneView.ViewType == ViewType.DrawingSheet)
            {
                this.GetSheetFileNamingParameters();
                ParameterData = this.GetSheetsDashboardData();
            }
            else
            {
                this.GetViewFileNamingParameters();
                ParameterData = this.GetViewsDashboardData();
            }

            // Data rows are keyed by element ID and snapshot, so the view is looked up within the
            // first snapshot.
            DashboardDS.ProjectFileSnapshotRow ProjectSnapshot = ParameterData.ProjectFileSnapshot[0];

            DashboardDS.ProjectViewRow RelatedViewRow = ParameterData.ProjectView.FindByElementIDProjectFileSnapshotID(OneView.Id.IntegerValue, ProjectSnapshot.ID);

            DashboardDS.ProjectFamilyInstanceRow[] RelatedViewFamilyInstanceRows = (RelatedViewRow != null) ? RelatedViewRow.GetProjectFamilyInstanceRows() : new DashboardDS.ProjectFamilyInstanceRow[0];

            DashboardDS.ProjectFamilyInstanceRow RelatedViewFamilyInstance = null;

            if (RelatedViewFamilyInstanceRows.Length > 0)
            {
                // Only the first family instance row is used; its type and family decide which
                // type and family values apply.
                RelatedViewFamilyInstance = RelatedViewFamilyInstanceRows[0];
            }

            if (RelatedViewFamilyInstance != null)
            {
                DashboardDS.ProjectFamilyParameterDefinitionRow[] ParamDefinitions = RelatedViewFamilyInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.GetProjectFamilyParameterDefinitionRows();

                foreach (FileNamingParameter OneFile in FileParameterList)
                {
                    if (OneFile.IsCustomText1)
                    {
                        // Null or empty custom text both give an empty string, so the entry never
                        // holds null.
                        if (string.IsNullOrEmpty(strCustomText1))
                        {
                            OneFile.Value = string.Empty;
                        }
                        else
                        {
                            OneFile.Value = strCustomText1;
                        }
                    }
                    else if (OneFile.IsCustomText2)
                    {
                        if (string.IsNullOrEmpty(strCustomText2))
                        {
                            OneFile.Value = string.Empty;
                        }
                        else
                        {
                            OneFile.Value = strCustomText2;
                        }
                    }
                    else if (!OneFile.IsProjectInformationParameter)
                    {
                        // Each element parameter entry is cleared first, so a parameter not found
                        // for this view ends empty rather than keeping the value from a previous
                        // view.
                        OneFile.Value = string.Empty;

                        // Definitions are scanned in order; one with the right name but no
                        // non-blank value for this view lets the scan continue to the next
                        // definition with that name. If none has a non-blank value, the entry may
                        // keep a blank string copied from the last matching row.
                        foreach (DashboardDS.ProjectFamilyParameterDefinitionRow OneParamDef in ParamDefinitions)
                        {
                            ParameterFound = false;

                            // The branches run instance, then phase, then type, then family. A
                            // definition that is neither instance nor phase specific takes the
                            // type branch unless it is a family parameter.
                            if (OneParamDef.IsInstance)
                            {
                                if (!OneParamDef.Name.Equals(OneFile.Name, StringComparison.InvariantCulture))
                                {
                                    continue;
                                }

                                DashboardDS.ProjectFamilyInstanceParameterValueRow[] InstanceValues = OneParamDef.GetProjectFamilyInstanceParameterValueRows();

                                if (InstanceValues == null)
                                    continue;
                                if (InstanceValues.Length == 0)
                                    continue;

                                foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow OneInstance in InstanceValues)
                                {
                                    // Instance and phase values are matched on the view's own
                                    // element ID; type values on the instance's type; family
                                    // values on that type's family.
                                    if (OneInstance.ProjectFamilyInstanceElementID == OneView.Id.IntegerValue)
                                    {
                                        OneFile.Value = OneInstance.ValueAsString;

                                        if (!string.IsNullOrWhiteSpace(OneFile.Value))
                                        {
                                            ParameterFound = true;

                                            break;
                                        }
                                    }
                                }

                                if (ParameterFound == false)
                                    continue;

                                break;
                            }
                            else if (OneParamDef.IsPhaseSpecific)
                            {
                                if (!OneParamDef.Name.Equals(OneFile.Name, StringComparison.InvariantCulture))
                                {
                                    continue;
                                }

                                DashboardDS.ProjectFamilyInstancePhaseParameterValueRow[] PhaseValues = OneParamDef.GetProjectFamilyInstancePhaseParameterValueRows();

                                if (PhaseValues == null)
                                    continue;
                                if (PhaseValues.Length == 0)
                                    continue;

                                foreach (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow OnePhase in PhaseValues)
                                {
                                    if (OnePhase.ProjectFamilyInstanceElementID == OneView.Id.IntegerValue)
                                    {
                                        OneFile.Value = OnePhase.ValueAsString;

                                        if (!string.IsNullOrWhiteSpace(OneFile.Value))
                                        {
                                            ParameterFound = true;

                                            break;
                                        }
                                    }
                                }

                                if (ParameterFound == false)
                                    continue;

                                break;
                            }
                            else if (!OneParamDef.IsInstance && !OneParamDef.IsFamily)
                            {
                                if (!OneParamDef.Name.Equals(OneFile.Name, StringComparison.InvariantCulture))
                                {
                                    continue;
                                }

                                DashboardDS.ProjectFamilyTypeParameterValueRow[] TypeValues = OneParamDef.GetProjectFamilyTypeParameterValueRows();

                                if (TypeValues == null)
                                    continue;
                                if (TypeValues.Length == 0)
                                    continue;

                                foreach (DashboardDS.ProjectFamilyTypeParameterValueRow OneType in TypeValues)
                                {
                                    // Type values are matched on the type of the view's first
                                    // family instance, not on the view itself.
                                    if (OneType.ProjectFamilyTypeElementID == RelatedViewFamilyInstance.ProjectFamilyTypeRowParent.ElementID)
                                    {
                                        OneFile.Value = OneType.ValueAsString;

                                        if (!string.IsNullOrWhiteSpace(OneFile.Value))
                                        {
                                            ParameterFound = true;

                                            break;
                                        }
                                    }
                                }

                                if (ParameterFound == false)
                                    continue;

                                break;
                            }
                            else if (OneParamDef.IsFamily)
                            {
                                if (OneParamDef.Name.Equals(OneFile.Name, StringComparison.InvariantCulture))
                                {
                                    DashboardDS.ProjectFamilyParameterValueRow[] FamilyValues = OneParamDef.GetProjectFamilyParameterValueRows();

                                    if (FamilyValues != null && FamilyValues.Length != 0)
                                    {
                                        foreach (DashboardDS.ProjectFamilyParameterValueRow OneFamily in FamilyValues)
                                        {
                                            // Family values are matched on the family that owns
                                            // the view's type.
                                            if (OneFamily.ProjectFamilyElementID == RelatedViewFamilyInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID)
                                            {
                                                OneFile.Value = OneFamily.ValueAsString;

                                                if (!string.IsNullOrWhiteSpace(OneFile.Value))
                                                {
                                                    ParameterFound = true;

                                                    break;
                                                }
                                            }
                                        }

                                        if (ParameterFound)
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Custom text is set again there with the same result, and the project information
                // entries are filled.
                this.ApplyPublishRevitDataToUserDefinedParameters(FileParameterList, strCustomText1, strCustomText2, strDateFormat);
            }
        }

        /// <summary>
        /// Fills only custom text and project information entries of a naming list; element
        /// parameter entries keep whatever value they hold. Empty or null custom text gives an
        /// empty string.
        /// </summary>
        internal void ApplyPublishRevitDataToUserDefinedParameters(List<FileNamingParameter> FileParameterList,
                                            string strCustomText1, string strCustomText2, string strDateFormat)
        {
            foreach (FileNamingParameter OneFile in FileParameterList)
            {
                if (OneFile.IsCustomText1)
                {
                    if (string.IsNullOrEmpty(strCustomText1))
                    {
                        OneFile.Value = string.Empty;
                    }
                    else
                    {
                        OneFile.Value = strCustomText1;
                    }
                }
                else if (OneFile.IsCustomText2)
                {
                    if (string.IsNullOrEmpty(strCustomText2))
                    {
                        OneFile.Value = string.Empty;
                    }
                    else
                    {
                        OneFile.Value = strCustomText2;
                    }
                }
                else if (OneFile.IsProjectInformationParameter)
                {
                    // Cleared first so a name missing from the project information list ends
                    // empty.
                    OneFile.Value = string.Empty;

                    // The cached list is built with this date format only when missing; an
                    // existing list is used as is, so its date and time are those of its last
                    // build or refresh.
                    if (m_ProjectInfoFileNamingParameterList == null)
                    {
                        m_ProjectInfoFileNamingParameterList = this.GetSheetDateFormatFileNamingParameters(strDateFormat);
                    }

                    foreach (FileNamingParameter OneFile2 in this.m_ProjectInfoFileNamingParameterList)
                    {
                        // Names match exactly and case-sensitively under invariant culture
                        // comparison; the first match wins.
                        if (OneFile2.Name.Equals(OneFile.Name, StringComparison.InvariantCulture))
                        {
                            OneFile.Value = OneFile2.Value;

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a sample value for a definition: the first non-blank value among its family,
        /// phase, instance or type value rows, chosen by flags checked in that order (family first;
        /// instance then takes phase rows when phase-specific; everything else takes type rows).
        /// Rows are read in table order across all elements, so the sample may come from any
        /// element.
        /// </summary>
        private string GetParameterDefinitionValueAsString(DashboardDS.ProjectFamilyParameterDefinitionRow OneParameter)
        {
            if (OneParameter == null)
            {
                // A null row fails fast; the naming list builders always pass rows from the data
                // tables.
                throw new ArgumentNullException("OneParameter");
            }

            String ParameterValueAsString = string.Empty;

            if (OneParameter.IsFamily)
            {
                foreach (DashboardDS.ProjectFamilyParameterValueRow OneParameterValue in OneParameter.GetProjectFamilyParameterValueRows())
                {
                    if (!string.IsNullOrWhiteSpace(OneParameterValue.ValueAsString))
                    {
                        ParameterValueAsString = OneParameterValue.ValueAsString;

                        break;
                    }
                }
            }
            else if (OneParameter.IsInstance)
            {
                if (OneParameter.IsPhaseSpecific)
                {
                    foreach (DashboardDS.ProjectFamilyInstancePhaseParameterValueRow OneParameterValue in OneParameter.GetProjectFamilyInstancePhaseParameterValueRows())
                    {
                        if (!string.IsNullOrWhiteSpace(OneParameterValue.ValueAsString))
                        {
                            ParameterValueAsString = OneParameterValue.ValueAsString;

                            break;
                        }
                    }
                }
                else
                {
                    foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow OneParameterValue in OneParameter.GetProjectFamilyInstanceParameterValueRows())
                    {
                        if (!string.IsNullOrWhiteSpace(OneParameterValue.ValueAsString))
                        {
                            ParameterValueAsString = OneParameterValue.ValueAsString;

                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (DashboardDS.ProjectFamilyTypeParameterValueRow OneParameterValue in OneParameter.GetProjectFamilyTypeParameterValueRows())
                {
                    if (!string.IsNullOrWhiteSpace(OneParameterValue.ValueAsString))
                    {
                        ParameterValueAsString = OneParameterValue.ValueAsString;

                        break;
                    }
                }
            }

            // Example: a parameter named 'Drawn By' whose rows are all blank returns '<No Drawn By
            // Defined>', so the naming list always shows some text for it.
            if (string.IsNullOrWhiteSpace(ParameterValueAsString))
            {
                ParameterValueAsString = "<No " + OneParameter.Name + " Defined>";
            }

            return ParameterValueAsString;
        }
    }
}
