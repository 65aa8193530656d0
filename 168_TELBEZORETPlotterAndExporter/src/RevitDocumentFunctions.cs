/*
 * Loads Revit project data into three lazily built DashboardDS caches and uses them to pick views
 * or sheets for export and to fill file-naming values. Project data serves views, reference data
 * serves sheets, and a third set holds project-information parameters. Reference data is extended
 * with parameter values read from instances of a second category and copied onto the view that
 * owns each instance. The view search filters rows by wildcard name, type, discipline, revisions
 * and parameter settings, then sorts them. The file-naming methods build cached
 * FileNamingParameter lists once; later calls rewrite each entry's Value for a given view, custom
 * text and the current time. The stack of owner windows gives the window handed to the data
 * accessor while loading in local-model mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Autodesk.Revit.DB;

using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.RET.PlotterAndExporterData;
using DateFormats = TELBEZO.RET.PlotterAndExporterData.DateFormats;
using TELBEZO.Revit.UserControls;
using TELBEZO.Revit.DashboardBLL;
using FileNamingParameter = TELBEZO.RET.PlotterAndExporterData.FileNamingParameter;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class RevitDocumentFunctions
    {
        #region Fields

        /// <summary>
        /// The Revit document that every collector and query here reads. The constructor sets it
        /// once and rejects null.
        /// </summary>
        private Autodesk.Revit.DB.Document _doc;
        /// <summary>
        /// Owner windows handed to the data accessor in local-model mode, where the loaders always
        /// take the top one through Peek. The constructor pushes the first entry, so Peek only
        /// throws InvalidOperationException after there have been more pops than pushes.
        /// </summary>
        private Stack<IWin32Window> _iWin32Owners = new Stack<IWin32Window>();
        /// <summary>
        /// Chooses which GetProjectData call the three loaders make. True passes a title and the
        /// top owner window; false passes an empty title and a null window.
        /// </summary>
        private bool _checkingForLocalModel = true;
        /// <summary>
        /// Lazy cache of naming parameters for views, built from project data by
        /// GetFileNamingProjectFamilyParameters. Null means it has not been built yet.
        /// </summary>
        private List<FileNamingParameter> _projectSheetFileNamingParameters;
        /// <summary>
        /// Lazy cache of naming parameters for sheets, built from reference data by
        /// GetFileNamingTemplateProjectFamilyParameters.
        /// </summary>
        private List<FileNamingParameter> _templateFileNamingParameters;
        /// <summary>
        /// Lazy cache of project-information naming parameters. After the first build, later calls
        /// reuse its entries and rewrite the timestamp and model-name values in place.
        /// </summary>
        private List<FileNamingParameter> _projectInfoFileNamingParameters;
        /// <summary>
        /// Project data for views, loaded once by GetProjectData.
        /// </summary>
        private DashboardDS _projectDS;
        /// <summary>
        /// Reference data for sheets, loaded and extended once by GetProjectReferenceData.
        /// </summary>
        private DashboardDS _projectReferenceDS;
        /// <summary>
        /// Project-information data, loaded once by GetProjectInfoParameters.
        /// </summary>
        private DashboardDS _projectInfoDS;
        /// <summary>
        /// Allow list of built-in parameter IDs for view naming. A built-in definition whose ID is
        /// not listed is dropped; non-built-in definitions are always kept.
        /// </summary>
        private List<int> _projectViewBuiltInParameterIDs;
        /// <summary>
        /// Allow list of built-in parameter IDs for sheet naming. It works like the view list but
        /// is used with reference data.
        /// </summary>
        private List<int> _sheetBuiltInParameterIDs;
        /// <summary>
        /// Allow list of built-in parameter IDs for project-information naming. It is checked
        /// against ProjectInfoParameter rows.
        /// </summary>
        private List<int> _projectInfoBuiltInParameterIDs;

        #endregion
        #region Constructors

        /// <summary>
        /// Throws ArgumentNullException for a null document before touching any state. The given
        /// window becomes the bottom of the owner stack. The three ID lists are filled with fixed
        /// built-in parameter IDs that act as allow lists.
        /// </summary>
        public RevitDocumentFunctions(Autodesk.Revit.DB.Document doc, IWin32Window unmanagedWindow, bool checkingForLocalModel)
        {
            if (doc == null)
            {
                throw new System.ArgumentNullException(@"doc");
            }
            _doc = doc;
            _checkingForLocalModel = checkingForLocalModel;
            _iWin32Owners.Push(unmanagedWindow);

            // IDs are stored as plain ints and compared with BuiltInParameterID on definition
            // rows. Some IDs appear in both the view and sheet lists, so one parameter can name
            // both kinds.
            _projectViewBuiltInParameterIDs = new List<int>();
            _projectViewBuiltInParameterIDs.Add(-1002050);
            _projectViewBuiltInParameterIDs.Add(-1005201);
            _projectViewBuiltInParameterIDs.Add(-1006602);
            _projectViewBuiltInParameterIDs.Add(-1005150);
            _projectViewBuiltInParameterIDs.Add(-1005173);
            _projectViewBuiltInParameterIDs.Add(-1005114);
            _projectViewBuiltInParameterIDs.Add(-1005166);
            _projectViewBuiltInParameterIDs.Add(-1005112);
            _projectViewBuiltInParameterIDs.Add(-1011002);
            _projectViewBuiltInParameterIDs.Add(-1005170);
            _projectViewBuiltInParameterIDs.Add(-1012103);
            _projectViewBuiltInParameterIDs.Add(-1012102);
            _projectViewBuiltInParameterIDs.Add(-1005151);
            _projectViewBuiltInParameterIDs.Add(-1005171);
            _projectViewBuiltInParameterIDs.Add(-1005163);
            _projectViewBuiltInParameterIDs.Add(-1005120);
            _projectViewBuiltInParameterIDs.Add(-1006612);

            _sheetBuiltInParameterIDs = new List<int>();
            _sheetBuiltInParameterIDs.Add(-1007412);
            _sheetBuiltInParameterIDs.Add(-1006322);
            _sheetBuiltInParameterIDs.Add(-1002050);
            _sheetBuiltInParameterIDs.Add(-1007414);
            _sheetBuiltInParameterIDs.Add(-1006602);
            _sheetBuiltInParameterIDs.Add(-1007404);
            _sheetBuiltInParameterIDs.Add(-1007415);
            _sheetBuiltInParameterIDs.Add(-1007407);
            _sheetBuiltInParameterIDs.Add(-1007402);
            _sheetBuiltInParameterIDs.Add(-1007417);
            _sheetBuiltInParameterIDs.Add(-1007408);
            _sheetBuiltInParameterIDs.Add(-1007401);
            _sheetBuiltInParameterIDs.Add(-1139997);
            _sheetBuiltInParameterIDs.Add(-1005171);
            _sheetBuiltInParameterIDs.Add(-1007405);
            _sheetBuiltInParameterIDs.Add(-1007400);
            _sheetBuiltInParameterIDs.Add(-1007416);
            _sheetBuiltInParameterIDs.Add(-1006601);

            _projectInfoBuiltInParameterIDs = new List<int>();
            _projectInfoBuiltInParameterIDs.Add(-1019008);
            _projectInfoBuiltInParameterIDs.Add(-1006321);
            _projectInfoBuiltInParameterIDs.Add(-1006320);
            _projectInfoBuiltInParameterIDs.Add(-1006317);
            _projectInfoBuiltInParameterIDs.Add(-1019005);
            _projectInfoBuiltInParameterIDs.Add(-1114197);
            _projectInfoBuiltInParameterIDs.Add(-1019006);
            _projectInfoBuiltInParameterIDs.Add(-1006316);
            _projectInfoBuiltInParameterIDs.Add(-1006319);
            _projectInfoBuiltInParameterIDs.Add(-1019007);
            _projectInfoBuiltInParameterIDs.Add(-1006318);
        }

        #endregion
        #region Methods

        #region Document
        
        /// <summary>
        /// Returns the document given to the constructor. WorkingViewsCalledBy passes it to the
        /// parameter filter, alongside its own docToUse.
        /// </summary>
        internal Autodesk.Revit.DB.Document AccessDocument()
        {
            return _doc;
        }

        #region Unmanaged Windows
        
        /// <summary>
        /// Makes a window the owner for loads that start while it is on top. Pair each push with
        /// PopUnmanagedWindow so the earlier owner comes back.
        /// </summary>
        internal void PushUnmanagedWindow(IWin32Window unmanagedWindow)
        {
            _iWin32Owners.Push(unmanagedWindow);
        }

        /// <summary>
        /// Removes and returns the top owner. Popping the constructor's window empties the stack,
        /// and the next local-model load then throws on Peek.
        /// </summary>
        internal IWin32Window PopUnmanagedWindow()
        {
            return _iWin32Owners.Pop();
        }

        /// <summary>
        /// Returns the top owner without removing it.
        /// </summary>
        internal IWin32Window PeekUnmanagedWindow()
        {
            return _iWin32Owners.Peek();
        }
        #endregion
        #region File Names
        
        /// <summary>
        /// Splits the document location into a display name and, for cloud-hosted central models,
        /// the cloud path. All out values start empty, and path starts as the document's PathName.
        /// Documents that are not workshared, and a central model opened directly, set only name.
        /// Central models elsewhere fall through to the last line and also set only name from
        /// PathName.
        /// </summary>
        internal void GetModelPaths(out string name, out string path, out string workSharingPath, out string workSharingName, out string workSharingDatafilePath)
        {
            path = _doc.PathName;
            name = string.Empty;
            workSharingPath = string.Empty;
            workSharingName = string.Empty;
            workSharingDatafilePath = string.Empty;
            ModelPath eModelPath = null;
            // GetWorksharingCentralModelPath may throw or return null. In either case eModelPath
            // stays null and the document is treated as not workshared.
            try
            {
                eModelPath = _doc.GetWorksharingCentralModelPath();
            }
            catch
            {
            }

            if (eModelPath == null)
            {
                name = System.IO.Path.GetFileNameWithoutExtension(path);
                return;
            }

            // The central path is turned into the text a user sees so it can be compared with
            // PathName and tested for the cloud prefixes below.
            string userVisibleWorkSharingModelPath = ModelPathUtils.ConvertModelPathToUserVisiblePath(_doc.GetWorksharingCentralModelPath());

            if (userVisibleWorkSharingModelPath == path)
            {
                name = System.IO.Path.GetFileNameWithoutExtension(path);
                return;
            }

            // Example: "BIM 360:Project A/Model.rvt" gives workSharingName "Project A",
            // workSharingDatafilePath the whole string, name "Model" and an empty path. The prefix
            // test ignores case, and Substring skips a fixed length, so any casing of the prefix
            // works.
            if (userVisibleWorkSharingModelPath.ToUpperInvariant().StartsWith(@"BIM 360:"))
            {
                workSharingName = userVisibleWorkSharingModelPath.Substring(@"BIM 360:".Length);
                int i = workSharingName.IndexOf(@"/");
                workSharingName = workSharingName.Substring(0, i);

                workSharingDatafilePath = userVisibleWorkSharingModelPath;

                // The prefix is rebuilt from the extracted project name so everything after its
                // slash is the file part, with extension.
                string startPath = @"BIM 360:" + workSharingName + @"/";
                string fileNameIncludingExtension = userVisibleWorkSharingModelPath.Substring(startPath.Length);
                name = System.IO.Path.GetFileNameWithoutExtension(fileNameIncludingExtension);

                path = string.Empty;
                return;
            }

            if (userVisibleWorkSharingModelPath.ToUpperInvariant().StartsWith(@"AUTODESK DOCS://"))
            {
                workSharingPath = userVisibleWorkSharingModelPath;

                int j = workSharingPath.LastIndexOf(@"/");

                name = System.IO.Path.GetFileNameWithoutExtension(workSharingPath.Substring(j + 1));

                path = string.Empty;
                return;
            }

            // Other central locations, such as file servers, keep path as the local PathName and
            // take the name from it.
            name = System.IO.Path.GetFileNameWithoutExtension(path); ;
            
        }

        #endregion
        #endregion
        #region File Naming Parameters


        /// <summary>
        /// Builds the list once and caches it. It walks the project-data parameter definitions,
        /// drops built-in ones missing from the view allow list, keeps the first included
        /// definition per name, and fills Value through GetParameterValueAsString. The SortedList
        /// orders the result by name with the default string comparer. Later calls return the same
        /// list object, so Value changes made by AddParameterValuesToCache stay in it.
        /// </summary>
        internal List<FileNamingParameter> GetFileNamingProjectFamilyParameters()
        {
            if (_projectSheetFileNamingParameters == null)
            {
                _projectSheetFileNamingParameters = new List<FileNamingParameter>();

                var projectDS = GetProjectData();

                FileNamingParameter fileNamingParameter = null;
                bool include = true;
                var fileNamingParameterDict = new System.Collections.Generic.SortedList<string, FileNamingParameter>();
                foreach (var projectFamilyParameterDefinitionRow in projectDS.ProjectFamilyParameterDefinition)
                {
                    // A name is only blocked once it has been added. So if the first definition
                    // with a name was excluded by the allow list, a later definition with the same
                    // name can still be added.
                    if (!fileNamingParameterDict.ContainsKey(projectFamilyParameterDefinitionRow.Name))    // do this to avoid duplicate parameter names
                    {
                        include = true;

                        if (projectFamilyParameterDefinitionRow.IsBuiltIn)
                        {
                            if (!_projectViewBuiltInParameterIDs.Contains(projectFamilyParameterDefinitionRow.BuiltInParameterID))
                            {
                                include = false;
                            }
                        }

                        if (include)
                        {
                            // These entries are neither custom text nor project information, which
                            // sends them to the family-data lookup branch of
                            // AddParameterValuesToCache.
                            fileNamingParameter = new FileNamingParameter();
                            fileNamingParameter.IsCustomText1 = false;
                            fileNamingParameter.IsCustomText2 = false;
                            fileNamingParameter.IsProjectInformationParameter = false;

                            fileNamingParameter.Name = projectFamilyParameterDefinitionRow.Name;
                            // This is an initial sample value taken from the first non-blank row.
                            // AddParameterValuesToCache later replaces it per view.
                            fileNamingParameter.Value = GetParameterValueAsString(projectFamilyParameterDefinitionRow);
                            fileNamingParameterDict.Add(projectFamilyParameterDefinitionRow.Name, fileNamingParameter);
                        }
                    }
                }

                // The values come out in key order, so the cached list is sorted by parameter
                // name.
                foreach(var fileNamingParam in fileNamingParameterDict.Values)
                {
                    _projectSheetFileNamingParameters.Add(fileNamingParam);
                }
            }

            return _projectSheetFileNamingParameters;
        }

        /// <summary>
        /// Returns true when the view naming list holds a parameter whose name matches
        /// parameterName exactly (ordinal, case-sensitive), and false otherwise. The first call
        /// loads project data and builds the list.
        /// </summary>
        internal bool ProjectSheetFileNamingProjectParameterNotAvailable(string parameterName)
        {
            var fileNamingParameters = GetFileNamingProjectFamilyParameters();

            foreach (FileNamingParameter fileNamingParameter in fileNamingParameters)
            {
                if (fileNamingParameter.Name.Equals(parameterName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Working views are project-data rows that are not deleted, not templates, of a type in
        /// ViewTypeFunctions.ValidViewTypes(false, false), and not drawing sheets. They come back
        /// in table order.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetWorkingViews()
        {
            var viewRows = new List<DashboardDS.ProjectViewRow>();

            var projectDS = GetProjectData();
            var allSupportedViewTypes = ViewTypeFunctions.ValidViewTypes(false, false);

            foreach (var projectViewRow in projectDS.ProjectView)
            {
                if (projectViewRow.RowState != DataRowState.Deleted)
                {
                    if (!projectViewRow.IsTemplate)
                    {
                        var iViewType = (Autodesk.Revit.DB.ViewType)projectViewRow.ViewTypeID;
                        if (allSupportedViewTypes.Contains(iViewType))
                        {
                            if (iViewType != Autodesk.Revit.DB.ViewType.DrawingSheet)
                            {
                                viewRows.Add(projectViewRow);
                            }
                        }
                    }
                }
            }

            return viewRows;
        }
        
        /// <summary>
        /// Finds a Revit view sheet set by name, ignoring case and using only the first match, and
        /// returns rows for its views. Each view is looked up first in project data and then in
        /// reference data. When exportFormat has a value, rows whose type is not valid for it are
        /// skipped, so such a view gets a second lookup in reference data. viewSheetSetNameFound
        /// reports whether any set had the name. Views with no usable row in either set are left
        /// out.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> WorkingViewsCalledBy(string viewSheetSetName, Nullable<ExportFormat> exportFormat, out bool viewSheetSetNameFound)
        {
            viewSheetSetNameFound = false;

            var viewRows = new List<DashboardDS.ProjectViewRow>();
            bool matchFound = false;

            var projectDS = GetProjectData();
            var projectReferenceDS = GetProjectReferenceData();

            var viewSheetSets = new FilteredElementCollector(_doc).OfClass(typeof(Autodesk.Revit.DB.ViewSheetSet)).ToElements(); ;

            // Stays null without an export format, which turns off the type check in both lookups
            // below.
            List<ViewType> allSupportedRevitViewTypes = null;
            if (exportFormat.HasValue)
            {
                allSupportedRevitViewTypes = ViewTypeFunctions.ValidViewTypes(exportFormat.Value, false);
            }

            foreach (Autodesk.Revit.DB.ViewSheetSet viewSheetSet in viewSheetSets)
            {
                if (viewSheetSet.Name.Equals(viewSheetSetName, StringComparison.InvariantCultureIgnoreCase))
                {
                    viewSheetSetNameFound = true;

                    // The flag is reset for each view, so every view not found in the project
                    // data is looked up in the reference data.
                    foreach (Autodesk.Revit.DB.View eView in viewSheetSet.Views)
                    {
                        matchFound = false;
                        foreach (var projectViewRow in projectDS.ProjectView)
                        {
                            if (projectViewRow.RowState != DataRowState.Deleted)
                            {
                                if (!projectViewRow.IsTemplate)
                                {
                                    if (projectViewRow.ElementID == eView.Id.IntegerValue)
                                    {
                                        if (allSupportedRevitViewTypes != null)
                                        {
                                            if (allSupportedRevitViewTypes.Contains((ViewType)projectViewRow.ViewTypeID))
                                            {
                                                matchFound = true;
                                                viewRows.Add(projectViewRow);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            matchFound = true;
                                            viewRows.Add(projectViewRow);
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!matchFound)
                        {
                            foreach (var projectViewRow in projectReferenceDS.ProjectView)
                            {
                                if (projectViewRow.RowState != DataRowState.Deleted)
                                {
                                    if (!projectViewRow.IsTemplate)
                                    {
                                        if (projectViewRow.ElementID == eView.Id.IntegerValue)
                                        {
                                            if (allSupportedRevitViewTypes != null)
                                            {
                                                if (allSupportedRevitViewTypes.Contains((ViewType)projectViewRow.ViewTypeID))
                                                {
                                                    viewRows.Add(projectViewRow);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                viewRows.Add(projectViewRow);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Stops after the first set with a matching name, so later sets with the same
                    // name are ignored.
                    break;
                }
            }

            return viewRows;
        }

        /// <summary>
        /// Parses the XML into a new ParameterFilteringSettingsForProjectsDS, calling Initialize
        /// before LoadFromXMLString, and forwards the call. The settings object passed on is never
        /// null, so the parameter-filtering step always runs on this path.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> WorkingViewsCalledBy(ExportFormat exportFormat, string viewSheetSetName, Nullable<int> viewTypeID, Nullable<int> viewDisciplineID, bool caseSensitive, bool sortResults, bool filterByRevisions, string productionRevisionDescription, bool includeViewsUsingBaseDrawingSheets, bool includeViewsUsingScheduleSheets, string parameterFilteringSettingsXMLString, Autodesk.Revit.DB.Document docToUse)
        {
            var parameterFilteringSettings = new ParameterFilteringSettingsForProjectsDS();
            parameterFilteringSettings.Initialize();
            parameterFilteringSettings.LoadFromXMLString(parameterFilteringSettingsXMLString);

            return WorkingViewsCalledBy(exportFormat, viewSheetSetName, viewTypeID, viewDisciplineID, caseSensitive, sortResults, filterByRevisions, productionRevisionDescription, includeViewsUsingBaseDrawingSheets, includeViewsUsingScheduleSheets, parameterFilteringSettings, docToUse);
        }
        
        /// <summary>
        /// The main view and sheet search. Rows come from project data, or from reference data when
        /// viewTypeID is the drawing-sheet type. They are matched by wildcard, optionally narrowed
        /// by revisions and then by parameter settings, and optionally sorted. A blank
        /// viewSheetSetName returns an empty list before any data loads.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> WorkingViewsCalledBy(ExportFormat exportFormat, string viewSheetSetName, Nullable<int> viewTypeID, Nullable<int> viewDisciplineID, bool caseSensitive, bool sortResults, bool filterByRevisions, string productionRevisionDescription, bool includeViewsUsingBaseDrawingSheets, bool includeViewsUsingScheduleSheets, ParameterFilteringSettingsForProjectsDS parameterFilteringSettings, Autodesk.Revit.DB.Document docToUse)
        {
            var viewRows = new List<DashboardDS.ProjectViewRow>();

            if (string.IsNullOrWhiteSpace(viewSheetSetName))
            {
                return viewRows;
            }

            var projectDS = GetProjectData();
            var projectReferenceDS = GetProjectReferenceData();

            // viewSheetSetName is used as a wildcard pattern. When caseSensitive is false, the
            // comparer is built with RegexOptions.IgnoreCase.
            WildcardComparer sheetNameMatch = null;
            if (caseSensitive)
            {
                sheetNameMatch = new WildcardComparer(viewSheetSetName);
            }
            else
            {
                sheetNameMatch = new WildcardComparer(viewSheetSetName, RegexOptions.IgnoreCase);
            }

            // Only an explicit drawing-sheet viewTypeID switches to sheet mode. A null viewTypeID
            // stays in view mode and relies on the export-format type list.
            bool looksForSheets = false;
            DashboardDS searchDS = projectDS;
            if (viewTypeID.HasValue)
            {
                if (viewTypeID.Value == (int)Autodesk.Revit.DB.ViewType.DrawingSheet)
                {
                    looksForSheets = true;
                    searchDS = projectReferenceDS;
                }
            }

            // In view mode this list limits types only when viewTypeID is null. An explicit
            // viewTypeID skips the list and matches on the ID alone.
            var viewTypes = ViewTypeFunctions.GetViewTypes(exportFormat, looksForSheets, false);

            foreach (var projectViewRow in searchDS.ProjectView)
            {
                if (projectViewRow.RowState != DataRowState.Deleted)
                {
                    if (!projectViewRow.IsTemplate)
                    {
                        if (viewTypeID == null || projectViewRow.ViewTypeID == viewTypeID.Value)
                        {
                            if (looksForSheets)
                            {
                                bool matchFound = false;

                                var sheetNumber = GetProjectViewSheetNumber(projectViewRow);

                                string sheetNumberAndViewName = string.Empty;
                                if (!string.IsNullOrWhiteSpace(sheetNumber))
                                {
                                    if (sheetNameMatch.IsMatch(sheetNumber))
                                    {
                                        matchFound = true;
                                    }
                                }

                                if (!matchFound)
                                {
                                    if (!string.IsNullOrWhiteSpace(sheetNumber))
                                    {
                                        sheetNumberAndViewName = sheetNumber + @" / " + projectViewRow.Name;
                                        if (sheetNameMatch.IsMatch(sheetNumberAndViewName))
                                        {
                                            matchFound = true;
                                        }
                                    }
                                }

                                if (!matchFound)
                                {
                                    if (sheetNameMatch.IsMatch(projectViewRow.Name))
                                    {
                                        matchFound = true;
                                    }
                                }

                                if (!matchFound)
                                {
                                    // A null title is skipped rather than matched.
                                    if (!projectViewRow.IsTitleNull())
                                    {
                                        if (sheetNameMatch.IsMatch(projectViewRow.Title))
                                        {
                                            matchFound = true;
                                        }
                                    }
                                }

                                if (matchFound)
                                {
                                    viewRows.Add(projectViewRow);
                                }
                            }
                            else if (viewTypeID.HasValue || viewTypes.Contains((ViewType)projectViewRow.ViewTypeID))
                            {
                                // A discipline filter drops rows whose discipline is null.
                                if (viewDisciplineID == null || (!projectViewRow.IsViewDisciplineIDNull() && projectViewRow.ViewDisciplineID == viewDisciplineID.Value))
                                {
                                    if (sheetNameMatch.IsMatch(projectViewRow.Name))
                                    {
                                        // Drawing sheets are kept out of view mode here. The
                                        // template test repeats the outer one.
                                        if (projectViewRow.ViewTypeID != (int)Autodesk.Revit.DB.ViewType.DrawingSheet)
                                        {
                                            if (!projectViewRow.IsTemplate)
                                            {
                                                viewRows.Add(projectViewRow);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Removes each row unless it is tied to a revision in the keep list. A sheet qualifies
            // through any ID from GetAllRevisionIds. Any other view qualifies through a revision
            // cloud whose owner view is that view. Rows whose element is no longer in the document
            // are removed.
            if (filterByRevisions)
            {
                int viewportCount = -1;
                int scheduleSheetInstanceCount = -1;
                ElementId autoCalloutSheetNumberParamID = null;
                ElementId autoCalloutDetailNumberParamID = null;
                bool failToInclude = false;
                // The four out values come from the document. Either of the two IDs may be null,
                // in which case the matching include flag adds nothing.
                RevisionUtils.GetSheetViewportAndScheduleInstanceInfo(_doc, out viewportCount, out autoCalloutSheetNumberParamID, out scheduleSheetInstanceCount, out autoCalloutDetailNumberParamID);

                // The keep list is built from productionRevisionDescription and the schedule
                // instance count returned above.
                var revisionIdsToKeep = RevisionUtils.GetBaseDrawingAndScheduleRevisionIds(_doc, productionRevisionDescription, scheduleSheetInstanceCount);
                 
                var revisionCloudsOwnerViews = RevisionUtils.GetRevisionClouds(_doc);

                // When the flag is set and the ID exists, the ID returned above is added to the
                // keep list unless it is already there.
                if (includeViewsUsingBaseDrawingSheets && autoCalloutSheetNumberParamID != null)
                {
                    if (!ElementUtils.ContainsElementId(autoCalloutSheetNumberParamID, revisionIdsToKeep))
                    {
                        revisionIdsToKeep.Add(autoCalloutSheetNumberParamID);
                    }
                }

                if (includeViewsUsingScheduleSheets && autoCalloutDetailNumberParamID != null)
                {
                    if (!ElementUtils.ContainsElementId(autoCalloutDetailNumberParamID, revisionIdsToKeep))
                    {
                        revisionIdsToKeep.Add(autoCalloutDetailNumberParamID);
                    }
                }
                
                // Runs backwards so RemoveAt does not shift rows that have not been visited yet.
                // Each row starts as excluded and is kept only when a match is found.
                for (int i = viewRows.Count-1; i >=0 ; i--)
                {
                    failToInclude = true;

                    DashboardDS.ProjectViewRow viewRow = viewRows[i];

                    Element element = _doc.GetElement(new ElementId(viewRow.ElementID));

                    if (element != null)
                    {
                        var sheet = element as ViewSheet;
                        if (sheet != null)
                        {
                            var allelementsOwned = sheet.GetAllRevisionIds();
                            foreach (ElementId revId in allelementsOwned)
                            {
                                if (ElementUtils.ContainsElementId(revId, revisionIdsToKeep))
                                {
                                    failToInclude = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            var viewOwning = element as Autodesk.Revit.DB.View;
                            if (viewOwning != null)
                            {
                                // Only clouds owned by this view count. The IDs are compared as
                                // integers, and elements that are not RevisionCloud are skipped.
                                foreach (var ele in revisionCloudsOwnerViews)
                                {
                                    if (ele.OwnerViewId != null)
                                    {
                                        if (ele.OwnerViewId.IntegerValue == viewOwning.Id.IntegerValue)
                                        {
                                            var revisionCloud = ele as RevisionCloud;
                                            if (revisionCloud != null)
                                            {
                                                var revisionId = revisionCloud.RevisionId;
                                                if (revisionId != null)
                                                {
                                                    if (ElementUtils.ContainsElementId(revisionId, revisionIdsToKeep))
                                                    {
                                                        failToInclude = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (failToInclude)
                    {
                        viewRows.RemoveAt(i);
                    }
                }
            }

            // Keeps only rows whose ElementID appears among UniqueMatchingFamilyInstances in the
            // filter result for searchDS. The filter object is built with docToUse, while the call
            // itself gets this object's document. When nothing matches, the list ends up empty.
            if (parameterFilteringSettings != null)
            {
                bool include = false;

                var projectDSParameterFilteringResults = new DashboardDSParameterFiltering(Common.DashboardFilteringDAL(), docToUse).FilterProjectDataByParameterValues(searchDS, parameterFilteringSettings, AccessDocument());
                // Runs backwards for the same reason as the revision pass. Each check is a linear
                // scan of the matches.
                for (int i = viewRows.Count - 1; i >= 0; i--)
                {
                    include = false;

                    DashboardDS.ProjectViewRow viewRow = viewRows[i];

                    foreach (var fampi in projectDSParameterFilteringResults.UniqueMatchingFamilyInstances)
                    {
                        if (viewRow.ElementID == fampi.ElementID)
                        {
                            include = true;
                            break;
                        }
                    }

                    if (include == false)
                    {
                        viewRows.RemoveAt(i);
                    }
                }

            }

            // View rows are sorted in place with ProjectViewRowSorter. Sheet rows are replaced by
            // the new list that SortSheetRows returns.
            if (sortResults)
            {
                if (!looksForSheets)
                {
                    viewRows.Sort(new ProjectViewRowSorter());
                }
                else
                {
                    viewRows = SortSheetRows(viewRows);
                }
            }

            return viewRows;
        }

        /// <summary>
        /// Wraps each non-deleted row with its sheet number in a SortedSheet and orders by
        /// GetSortedKey, then GetNumberAsDecimal, then GetName. Rows that tie on all three keep
        /// their input order, because LINQ orderby is a stable sort. Deleted rows are left out of
        /// the result.
        /// </summary>
        private List<DashboardDS.ProjectViewRow> SortSheetRows(List<DashboardDS.ProjectViewRow> viewRows)
        {
            string sheetNumber = string.Empty;
            SortedSheet sheetToSort = null;
            var sheetsToSort = new List<SortedSheet>();
            var sortedViewRows = new List<DashboardDS.ProjectViewRow>();

            foreach (var projectViewRow in viewRows)
            {
                if (projectViewRow.RowState != DataRowState.Deleted)
                {
                    sheetNumber = GetProjectViewSheetNumber(projectViewRow);
                    sheetToSort = new SortedSheet(sheetNumber, projectViewRow);
                    sheetsToSort.Add(sheetToSort);
                }
            }

            foreach (var sorted in from sheet in sheetsToSort
                                   orderby sheet.GetSortedKey(), sheet.GetNumberAsDecimal(), sheet.GetName()
                                   select sheet)
            {
                sortedViewRows.Add(sorted.GetViewRow());
            }

            return sortedViewRows;
        }

        /// <summary>
        /// Returns the first working view with this view type and an exactly matching name
        /// (ordinal), or null. GetWorkingViews leaves out sheets, so the drawing-sheet type always
        /// gives null here.
        /// </summary>
        internal DashboardDS.ProjectViewRow WorkingViewCalledBy(string name, Autodesk.Revit.DB.ViewType viewType)
        {
            foreach (var projectViewRow in GetWorkingViews())
            {
                if (projectViewRow.ViewTypeID == (int)viewType)
                {
                    if (projectViewRow.Name.Equals(name, StringComparison.Ordinal))
                    {
                        return projectViewRow;
                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Searches reference-data sheets by exact name. A blank sheetNumber accepts the first
        /// sheet with that name; otherwise the sheet number must also match ordinally. Returns null
        /// when nothing matches.
        /// </summary>
        internal DashboardDS.ProjectViewRow SheetCalledBy(string name, string sheetNumber)
        {
            foreach (var projectViewRow in GetSheets())
            {
                if (projectViewRow.Name.Equals(name, StringComparison.Ordinal))
                {
                    if (string.IsNullOrWhiteSpace(sheetNumber))
                    {
                        return projectViewRow;
                    }
                    else
                    {
                        if (GetProjectViewSheetNumber(projectViewRow).Equals(sheetNumber, StringComparison.Ordinal))
                        {
                            return projectViewRow;
                        }
                    }
                }
            }

            return null;
        }

        #endregion
        #region File Naming Parameters


        /// <summary>
        /// Reads, through DashboardDSFunctions, the row's value for the built-in parameter with
        /// this fixed ID. It returns ValueAsString, or an empty string when the row has no such
        /// value. The result is the sheet number used by the sheet search, friendly names and
        /// sorting.
        /// </summary>
        internal static string GetProjectViewSheetNumber(DashboardDS.ProjectViewRow projectViewRow)
        {
            var sheetNumber = string.Empty;
            DashboardDS.ProjectFamilyInstanceParameterValueRow projectFamilyInstanceSheetNumberParameterValue = DashboardDSFunctions.GetProjectFamilyInstanceParameterValue(projectViewRow, unchecked((BuiltInParameter)(-1007401)));
            if (projectFamilyInstanceSheetNumberParameterValue != null)
            {
                sheetNumber = projectFamilyInstanceSheetNumberParameterValue.ValueAsString;
            }
            return sheetNumber;
        }

        /// <summary>
        /// Example: number "A101" and name "Plan" give "A101 / Plan"; a blank number gives just
        /// "Plan". This is the same combined form the sheet search tests.
        /// </summary>
        internal string GetProjectViewFriendlyName(DashboardDS.ProjectViewRow projectViewRow)
        {
            var projectViewFriendlyName = string.Empty;
            var projectViewSheetNumber = GetProjectViewSheetNumber(projectViewRow);
            if (!string.IsNullOrWhiteSpace(projectViewSheetNumber))
            {
                projectViewFriendlyName = projectViewSheetNumber + @" / " + projectViewRow.Name;
            }
            else
            {
                projectViewFriendlyName = projectViewRow.Name;
            }
            return projectViewFriendlyName;
        }

        /// <summary>
        /// The sheet version of GetFileNamingProjectFamilyParameters. It uses the same per-name
        /// dedupe, name ordering and single build, but reads reference data and checks built-ins
        /// against the sheet allow list. The first call loads reference data, including the extra
        /// definitions added there.
        /// </summary>
        internal List<FileNamingParameter> GetFileNamingTemplateProjectFamilyParameters()
        {
            if (_templateFileNamingParameters == null)
            {
                _templateFileNamingParameters = new List<FileNamingParameter>();

                var projectDS = GetProjectReferenceData();

                FileNamingParameter fileNamingParameter = null;
                bool include = true;
                var fileNamingParameterDict = new System.Collections.Generic.SortedList<string, FileNamingParameter>();
                foreach (var projectFamilyParameterDefinitionRow in projectDS.ProjectFamilyParameterDefinition)
                {
                    if (!fileNamingParameterDict.ContainsKey(projectFamilyParameterDefinitionRow.Name))    // do this to avoid duplicate parameter names
                    {
                        include = true;

                        if (projectFamilyParameterDefinitionRow.IsBuiltIn)
                        {
                            if (!_sheetBuiltInParameterIDs.Contains(projectFamilyParameterDefinitionRow.BuiltInParameterID))
                            {
                                include = false;
                            }
                        }

                        if (include)
                        {
                            fileNamingParameter = new FileNamingParameter();
                            fileNamingParameter.IsCustomText1 = false;
                            fileNamingParameter.IsCustomText2 = false;
                            fileNamingParameter.IsProjectInformationParameter = false;

                            fileNamingParameter.Name = projectFamilyParameterDefinitionRow.Name;
                            fileNamingParameter.Value = GetParameterValueAsString(projectFamilyParameterDefinitionRow);
                            fileNamingParameterDict.Add(projectFamilyParameterDefinitionRow.Name, fileNamingParameter);
                        }
                    }
                }

                foreach (var fileNamingParam in fileNamingParameterDict.Values)
                {
                    _templateFileNamingParameters.Add(fileNamingParam);
                }
            }

            return _templateFileNamingParameters;
        }

        /// <summary>
        /// Returns true when the sheet naming list holds a parameter whose name matches exactly
        /// (ordinal, case-sensitive), and false otherwise.
        /// </summary>
        internal bool TemplateSheetFileNamingProjectParameterNotAvailable(string parameterName)
        {
            var fileNamingParameters = GetFileNamingTemplateProjectFamilyParameters();

            foreach (FileNamingParameter fileNamingParameter in fileNamingParameters)
            {
                if (fileNamingParameter.Name.Equals(parameterName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sheets are drawing-sheet rows of the reference data that are neither deleted nor
        /// templates, returned in table order.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> GetSheets()
        {
            var projectViewRows = new List<DashboardDS.ProjectViewRow>();

            var projectDS = GetProjectReferenceData();

            foreach (var projectViewRow in projectDS.ProjectView)
            {
                if (projectViewRow.RowState != DataRowState.Deleted)
                {
                    if (!projectViewRow.IsTemplate)
                    {
                        if (projectViewRow.ViewTypeID == (int)Autodesk.Revit.DB.ViewType.DrawingSheet)
                        {
                            projectViewRows.Add(projectViewRow);
                        }
                    }
                }
            }

            return projectViewRows;
        }

        /// <summary>
        /// Parses the XML into settings, as the matching view overload does, so the parameter
        /// filter always runs on this path.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> SheetsCalledBy(ExportFormat exportFormat, string viewSheetSetName, Nullable<int> viewDisciplineID, bool caseSensitive, bool sortResults, bool filterByRevisions, string productionRevisionDescription, bool includeViewsUsingBaseDrawingSheets, bool includeViewsUsingScheduleSheets, string parameterFilteringSettingsXMLString, Autodesk.Revit.DB.Document docToUse)
        {
            var parameterFilteringSettings = new ParameterFilteringSettingsForProjectsDS();
            parameterFilteringSettings.Initialize();
            parameterFilteringSettings.LoadFromXMLString(parameterFilteringSettingsXMLString);

            return SheetsCalledBy(exportFormat, viewSheetSetName, viewDisciplineID, caseSensitive, sortResults, filterByRevisions, productionRevisionDescription, includeViewsUsingBaseDrawingSheets, includeViewsUsingScheduleSheets, parameterFilteringSettings, docToUse);
        }

        /// <summary>
        /// Forwards with viewTypeID fixed to the drawing-sheet type, which puts
        /// WorkingViewsCalledBy into sheet mode on reference data.
        /// </summary>
        internal List<DashboardDS.ProjectViewRow> SheetsCalledBy(ExportFormat exportFormat, string viewSheetSetName, Nullable<int> viewDisciplineID, bool caseSensitive, bool sortResults, bool filterByRevisions, string productionRevisionDescription, bool includeViewsUsingBaseDrawingSheets, bool includeViewsUsingScheduleSheets, ParameterFilteringSettingsForProjectsDS parameterFilteringSettings, Autodesk.Revit.DB.Document docToUse)
        {
            return WorkingViewsCalledBy(exportFormat, viewSheetSetName, new Nullable<int>((int)Autodesk.Revit.DB.ViewType.DrawingSheet), viewDisciplineID, caseSensitive, sortResults, filterByRevisions, productionRevisionDescription, includeViewsUsingBaseDrawingSheets, includeViewsUsingScheduleSheets, parameterFilteringSettings, docToUse);
        }

        /// <summary>
        /// Returns the cached project-information naming list, building it on the first call. A
        /// blank dateFormat becomes the default format. The first build adds "model file name"
        /// (only when the name is non-blank), "timestamp" and "timestamp (short)", then the allowed
        /// project-info parameters by name. Later calls only refresh those fixed values through
        /// AddProjectInfoFileNamingParametersToCache and return the same list.
        /// </summary>
        internal List<FileNamingParameter> GetFileNamingStandardProjectInfoParameters(string dateFormat)
        {
            if (string.IsNullOrWhiteSpace(dateFormat))
            {
                dateFormat = DateFormats.GetDefaultDateFormat();
            }

            // One clock reading feeds both timestamps, so they show the same moment.
            DateTime dt = System.DateTime.Now;

            if (_projectInfoFileNamingParameters == null)
            {
                _projectInfoFileNamingParameters = new List<FileNamingParameter>();

                FileNamingParameter fileNamingParameter = null;
                bool include = true;

                string modelAndWorkshareName = string.Empty;
                string modelPathName = string.Empty;
                string workSharingModelPathCName = string.Empty;
                string workSharingModelPathName = string.Empty;
                string workSharingDatafilePathName = string.Empty;

                // By the order of the out parameters, modelPathName receives the name without
                // extension and modelAndWorkshareName the local path; the other three get the
                // cloud values. Only the name is used below.
                GetModelPaths(out modelPathName, out modelAndWorkshareName, out workSharingModelPathCName, out workSharingModelPathName, out workSharingDatafilePathName);

                if (!string.IsNullOrWhiteSpace(modelPathName))
                {
                    // make sure this is the first one added to _projectInfoFileNamingParameters
                    fileNamingParameter = new FileNamingParameter();
                    fileNamingParameter.IsProjectInformationParameter = true;
                    fileNamingParameter.Name = @"model file name";
                    fileNamingParameter.Value = modelPathName;
                    _projectInfoFileNamingParameters.Add(fileNamingParameter);
                }

                fileNamingParameter = new FileNamingParameter();
                fileNamingParameter.IsProjectInformationParameter = true;
                fileNamingParameter.Name = @"timestamp";
                // The format is applied as given, so a format that DateTime.ToString rejects
                // throws FormatException here.
                fileNamingParameter.Value = dt.ToString(dateFormat);
                _projectInfoFileNamingParameters.Add(fileNamingParameter);

                fileNamingParameter = new FileNamingParameter();
                fileNamingParameter.IsProjectInformationParameter = true;
                fileNamingParameter.Name = @"timestamp (short)";
                // The fixed pattern gives a two-digit year, month and day, then a dash and the
                // time. For example, a time of 14:05:09 ends the value with "-140509".
                fileNamingParameter.Value = dt.ToString(@"yyMMdd-HHmmss");
                _projectInfoFileNamingParameters.Add(fileNamingParameter);

                var projectDS = GetProjectInfoParameters();

                var fileNamingParameterDict = new System.Collections.Generic.SortedList<string, FileNamingParameter>();

                foreach (var projectInfoParameterRow in projectDS.ProjectInfoParameter)
                {
                    // As with family parameters, the first included row for each name is kept.
                    if (!fileNamingParameterDict.ContainsKey(projectInfoParameterRow.Name)) // do this to avoid duplicate parameter names
                    {
                        include = true;

                        if (projectInfoParameterRow.IsBuiltIn)
                        {
                            if (!_projectInfoBuiltInParameterIDs.Contains(projectInfoParameterRow.BuiltInParameterID))
                            {
                                include = false;
                            }
                        }

                        if (include)
                        {
                            fileNamingParameter = new FileNamingParameter();
                            fileNamingParameter.IsProjectInformationParameter = true;
                            fileNamingParameter.Name = projectInfoParameterRow.Name;
                            // Values are taken straight from ValueAsString, without the "not
                            // available" fallback used for family parameters.
                            fileNamingParameter.Value = projectInfoParameterRow.ValueAsString;
                            fileNamingParameterDict.Add(projectInfoParameterRow.Name, fileNamingParameter);
                        }
                    }
                }

                // These come after the fixed entries, so the list holds the fixed entries first
                // and then the parameters sorted by name.
                foreach (var fileNamingParam in fileNamingParameterDict.Values)
                {
                    _projectInfoFileNamingParameters.Add(fileNamingParam);
                }
            }
            else
            {
                AddProjectInfoFileNamingParametersToCache(_projectInfoFileNamingParameters, dateFormat);
            }

            return _projectInfoFileNamingParameters;
        }

        /// <summary>
        /// Updates, in place, the fixed entries of the given list that are marked as project
        /// information; other entries are left alone. The model name is taken from PathName, not
        /// from the cloud path used on the first build. It stays unchanged when PathName is blank
        /// or reading it throws. dateFormat is used as given, with no default substituted here.
        /// </summary>
        internal void AddProjectInfoFileNamingParametersToCache(List<FileNamingParameter> fileNamingParameters, string dateFormat)
        {
            DateTime dt = System.DateTime.Now;

            foreach (FileNamingParameter fileNamingParameter in fileNamingParameters)
            {
                if (fileNamingParameter.IsProjectInformationParameter)
                {
                    if (fileNamingParameter.Name == @"model file name")
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(_doc.PathName))
                            {
                                fileNamingParameter.Value = System.IO.Path.GetFileNameWithoutExtension(_doc.PathName);
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (fileNamingParameter.Name == @"timestamp")
                    {
                        fileNamingParameter.Value = dt.ToString(dateFormat);
                    }
                    if (fileNamingParameter.Name == @"timestamp (short)")
                    {
                        fileNamingParameter.Value = dt.ToString(@"yyMMdd-HHmmss");
                    }
                }
            }
        }

        /// <summary>
        /// Passes a null date format, so the default is used; as a side effect this rewrites the
        /// cached timestamps. Returns true when an entry with exactly that name exists (ordinal),
        /// and false otherwise.
        /// </summary>
        internal bool StandardProjectInfoFileNamingParameterNotAvailable(string parameterName)
        {
            var fileNamingParameters = GetFileNamingStandardProjectInfoParameters(null);

            foreach (FileNamingParameter fileNamingParameter in fileNamingParameters)
            {
                if (fileNamingParameter.Name.Equals(parameterName, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets Value on each entry of fileNamingParameters for one view. Custom text entries get
        /// custom1 or custom2, with null becoming empty. Family-parameter entries are looked up in
        /// the view's family data. Project-information entries are then copied by
        /// AddStandardProjectInfoFileNamingParametersToCache. All of this happens only when the
        /// view's row has at least one family instance row; otherwise the list is left unchanged,
        /// including the custom text.
        /// </summary>
        internal void AddParameterValuesToCache(List<FileNamingParameter> fileNamingParameters, Autodesk.Revit.DB.View view, string custom1, string custom2, string dateFormat)
        {
            DashboardDS projectDS = null;
            bool matchFound = false;
            if (view.ViewType == Autodesk.Revit.DB.ViewType.DrawingSheet)
            {
                // Called for its side effect of building the naming cache; the returned list is
                // not used.
                GetFileNamingTemplateProjectFamilyParameters();
                projectDS = GetProjectReferenceData();
            }
            else
            {
                GetFileNamingProjectFamilyParameters();
                projectDS = GetProjectData();
            }

            // The view is looked up in the dataset chosen for its type, under the first snapshot.
            // A view missing there, such as one made after the data was read, has no instances.
            var projectFileSnapshotRow = projectDS.ProjectFileSnapshot[0];
            var projectViewRow = projectDS.ProjectView.FindByElementIDProjectFileSnapshotID(view.Id.IntegerValue, projectFileSnapshotRow.ID);
            // A missing view row is treated the same as a view with no instances.
            var projectFamilyInstanceRows = projectViewRow != null ? projectViewRow.GetProjectFamilyInstanceRows() : new DashboardDS.ProjectFamilyInstanceRow[0];
            DashboardDS.ProjectFamilyInstanceRow instanceValuesHolder = null;

            if (projectFamilyInstanceRows.Length > 0)
            {
                // Only the first instance row is used. Its family type and family supply the
                // type-level and family-level values.
                instanceValuesHolder = projectFamilyInstanceRows[0];
            }

            if (instanceValuesHolder != null)
            {
                // The definitions of that instance's family are searched in table order. The first
                // definition with the right name and a non-blank value for this view, type or
                // family ends the search.
                var parameterValues = instanceValuesHolder.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.GetProjectFamilyParameterDefinitionRows();
                foreach (var fileNamingParameter in fileNamingParameters)
                {
                    if (fileNamingParameter.IsCustomText1)
                    {
                        if (string.IsNullOrEmpty(custom1))
                        {
                            fileNamingParameter.Value = string.Empty;
                        }
                        else
                        {
                            fileNamingParameter.Value = custom1;
                        }
                    }
                    else if (fileNamingParameter.IsCustomText2)
                    {
                        if (string.IsNullOrEmpty(custom2))
                        {
                            fileNamingParameter.Value = string.Empty;
                        }
                        else
                        {
                            fileNamingParameter.Value = custom2;
                        }
                    }
                    else if (!fileNamingParameter.IsProjectInformationParameter)
                    {
                        // Cleared first, so an entry with no match ends up empty instead of
                        // keeping the previous view's value.
                        fileNamingParameter.Value = string.Empty;
                        foreach (var parameterValue in parameterValues)
                        {
                            matchFound = false;
                            
                            // Instance definitions match the value row whose instance element ID
                            // equals the view's ID. Every path in this block either continues or
                            // breaks, so the blocks after it only see non-instance definitions.
                            if (parameterValue.IsInstance)
                            {
                                if (!parameterValue.Name.Equals(fileNamingParameter.Name, StringComparison.InvariantCulture))
                                {
                                    continue;
                                }

                                var projectFamilyInstanceParameterValueRows = parameterValue.GetProjectFamilyInstanceParameterValueRows();
                                if (projectFamilyInstanceParameterValueRows == null)
                                {
                                    continue;
                                }
                                if (projectFamilyInstanceParameterValueRows.Length == 0)
                                {
                                    continue;
                                }

                                foreach (var projectFamilyInstanceParameterValueRow in projectFamilyInstanceParameterValueRows)
                                {
                                    if (projectFamilyInstanceParameterValueRow.ProjectFamilyInstanceElementID == view.Id.IntegerValue)
                                    {
                                        // A matching row is written even when its value is blank.
                                        // If no later definition gives a non-blank value, the
                                        // entry keeps that blank text.
                                        fileNamingParameter.Value = projectFamilyInstanceParameterValueRow.ValueAsString;
                                        if (!string.IsNullOrWhiteSpace(fileNamingParameter.Value))
                                        {
                                            matchFound = true;
                                            break;
                                        }
                                    }
                                }

                                if (!matchFound)
                                {
                                    continue;
                                }
                                
                                break;
                            }

                            // Phase-specific definitions reach here only when they are not
                            // instance definitions, and they match on the view's ID in the same
                            // way.
                            if (parameterValue.IsPhaseSpecific)
                            {
                                if (!parameterValue.Name.Equals(fileNamingParameter.Name, StringComparison.InvariantCulture))
                                {
                                    continue;
                                }

                                var projectFamilyInstancePhaseParameterValueRows = parameterValue.GetProjectFamilyInstancePhaseParameterValueRows();
                                if (projectFamilyInstancePhaseParameterValueRows == null)
                                {
                                    continue;
                                }
                                if (projectFamilyInstancePhaseParameterValueRows.Length == 0)
                                {
                                    continue;
                                }


                                foreach (var projectFamilyInstancePhaseParameterValueRow in projectFamilyInstancePhaseParameterValueRows)
                                {
                                    if (projectFamilyInstancePhaseParameterValueRow.ProjectFamilyInstanceElementID == view.Id.IntegerValue)
                                    {
                                        fileNamingParameter.Value = projectFamilyInstancePhaseParameterValueRow.ValueAsString;
                                        if (!string.IsNullOrWhiteSpace(fileNamingParameter.Value))
                                        {
                                            matchFound = true;
                                            break;
                                        }
                                    }
                                }

                                if (!matchFound)
                                {
                                    continue;
                                }
                                
                                break;
                            }

                            // Type-level definitions match on the element ID of the first
                            // instance's family type. They are reached only when the definition is
                            // not an instance, phase-specific or family definition.
                            if (!parameterValue.IsInstance && !parameterValue.IsFamily)
                            {
                                if (!parameterValue.Name.Equals(fileNamingParameter.Name, StringComparison.InvariantCulture))
                                {
                                    continue;
                                }

                                var projectFamilyTypeParameterValueRows = parameterValue.GetProjectFamilyTypeParameterValueRows();
                                if (projectFamilyTypeParameterValueRows == null)
                                {
                                    continue;
                                }
                                if (projectFamilyTypeParameterValueRows.Length == 0)
                                {
                                    continue;
                                }


                                foreach (var projectFamilyTypeParameterValueRow in projectFamilyTypeParameterValueRows)
                                {
                                    if (projectFamilyTypeParameterValueRow.ProjectFamilyTypeElementID == instanceValuesHolder.ProjectFamilyTypeRowParent.ElementID)
                                    {
                                        fileNamingParameter.Value = projectFamilyTypeParameterValueRow.ValueAsString;
                                        if (!string.IsNullOrWhiteSpace(fileNamingParameter.Value))
                                        {
                                            matchFound = true;
                                            break;
                                        }
                                    }
                                }

                                if (!matchFound)
                                {
                                    continue;
                                }
                                
                                break;
                            }

                            // Family-level definitions match on the family's element ID. A
                            // non-blank value ends the search; otherwise the loop goes on to the
                            // next definition.
                            if (parameterValue.IsFamily)
                            {
                                if (parameterValue.Name.Equals(fileNamingParameter.Name, StringComparison.InvariantCulture))
                                {
                                    var projectFamilyParameterValueRows = parameterValue.GetProjectFamilyParameterValueRows();
                                    if (projectFamilyParameterValueRows != null)
                                    {
                                        if (projectFamilyParameterValueRows.Length > 0)
                                        {
                                            foreach (var projectFamilyParameterValueRow in projectFamilyParameterValueRows)
                                            {
                                                if (projectFamilyParameterValueRow.ProjectFamilyElementID == instanceValuesHolder.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID)
                                                {
                                                    fileNamingParameter.Value = projectFamilyParameterValueRow.ValueAsString;
                                                    if (!string.IsNullOrWhiteSpace(fileNamingParameter.Value))
                                                    {
                                                        matchFound = true;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (matchFound)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs after the family lookup, so custom text and project-information entries get
                // their final values last.
                AddStandardProjectInfoFileNamingParametersToCache(fileNamingParameters, custom1, custom2, dateFormat);
            }
        }

        /// <summary>
        /// Custom text entries get custom1 or custom2, with null becoming empty. Each
        /// project-information entry is cleared and then given the value of the same-named entry in
        /// the cached project-info list, compared case-sensitively under the invariant culture.
        /// Entries with no same-named cache entry stay empty. When the cache already exists its
        /// values, including timestamps, are copied as they stand, without a refresh.
        /// </summary>
        internal void AddStandardProjectInfoFileNamingParametersToCache(List<FileNamingParameter> fileNamingParameters, string custom1, string custom2, string dateFormat)
        {
            foreach (var fileNamingParameter in fileNamingParameters)
            {
                if (fileNamingParameter.IsCustomText1)
                {
                    if (string.IsNullOrEmpty(custom1))
                    {
                        fileNamingParameter.Value = string.Empty;
                    }
                    else
                    {
                        fileNamingParameter.Value = custom1;
                    }
                }
                else if (fileNamingParameter.IsCustomText2)
                {
                    if (string.IsNullOrEmpty(custom2))
                    {
                        fileNamingParameter.Value = string.Empty;
                    }
                    else
                    {
                        fileNamingParameter.Value = custom2;
                    }
                }
                else if (fileNamingParameter.IsProjectInformationParameter)
                {
                    fileNamingParameter.Value = string.Empty;

                    // Builds the cache on first use. GetFileNamingStandardProjectInfoParameters
                    // also assigns the field itself, so this assignment sets the same list.
                    if (_projectInfoFileNamingParameters == null)
                    {
                        _projectInfoFileNamingParameters = GetFileNamingStandardProjectInfoParameters(dateFormat);
                    }

                    foreach (var projectInfoFileNamingParameter in _projectInfoFileNamingParameters)
                    {
                        if (projectInfoFileNamingParameter.Name.Equals(fileNamingParameter.Name, StringComparison.InvariantCulture))
                        {
                            fileNamingParameter.Value = projectInfoFileNamingParameter.Value;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks a sample value for a definition: the first non-blank value among its rows of the
        /// matching kind (family, phase-specific instance, instance, otherwise type). When none is
        /// found the result is a placeholder; for example, a definition named "Drawn By" gives
        /// "(Drawn By) not available for view/sheet". Throws ArgumentNullException for a null
        /// definition.
        /// </summary>
        private string GetParameterValueAsString(DashboardDS.ProjectFamilyParameterDefinitionRow parameterDefinition)
        {
            if (parameterDefinition == null)
            {
                throw new ArgumentNullException(@"parameterDefinition");
            }

            var value = string.Empty;

            if (parameterDefinition.IsFamily)
            {
                foreach (var parameterValue in parameterDefinition.GetProjectFamilyParameterValueRows())
                {
                    if (!string.IsNullOrWhiteSpace(parameterValue.ValueAsString))
                    {
                        value = parameterValue.ValueAsString;
                        break;
                    }
                }
            }
            else if (parameterDefinition.IsInstance)
            {
                if (parameterDefinition.IsPhaseSpecific)
                {
                    foreach (var parameterValue in parameterDefinition.GetProjectFamilyInstancePhaseParameterValueRows())
                    {
                        if (!string.IsNullOrWhiteSpace(parameterValue.ValueAsString))
                        {
                            value = parameterValue.ValueAsString;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (var parameterValue in parameterDefinition.GetProjectFamilyInstanceParameterValueRows())
                    {
                        if (!string.IsNullOrWhiteSpace(parameterValue.ValueAsString))
                        {
                            value = parameterValue.ValueAsString;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (var parameterValue in parameterDefinition.GetProjectFamilyTypeParameterValueRows())
                {
                    if (!string.IsNullOrWhiteSpace(parameterValue.ValueAsString))
                    {
                        value = parameterValue.ValueAsString;
                        break;
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(value))
            {
                value = @"(" + parameterDefinition.Name + @") not available for view/sheet";
            }

            return value;
        }
        #endregion
        #region Project Data

        /// <summary>
        /// Loads project data once and caches it. The data is limited to a single built-in category
        /// and includes family definitions, types, instances, parameter definitions, their values
        /// and views. Sheet lookups use GetProjectReferenceData instead.
        /// </summary>
        internal DashboardDS GetProjectData()
        {
            if (_projectDS == null)
            {
                var getProjDataFilters = new GetProjectDataFilters();
                getProjDataFilters.IncludeAllValues(false);
                getProjDataFilters.FindElementsForBuiltInCategories = true;

                getProjDataFilters.FilterProjectFamiliesByBuiltInCategories.Add(unchecked((BuiltInCategory)(-2000279)));

                getProjDataFilters.IncludeProjectFamilyDefinitions = true;
                getProjDataFilters.IncludeProjectFamilyTypes = true;
                getProjDataFilters.IncludeProjectFamilyInstances = true;
                getProjDataFilters.IncludeProjectFamilyParameterDefinitions = true;
                getProjDataFilters.IncludeProjectFamilyParameterValues = true;
                getProjDataFilters.IncludeProjectFamilyTypeParameterValues = true;
                getProjDataFilters.IncludeProjectFamilyInstanceParameterValues = true;
                getProjDataFilters.IncludeLastPhaseParameterValueAsInstanceValue = true;
                getProjDataFilters.IncludeAllVirtualParameterValues = false;
                getProjDataFilters.IncludeProjectViews = true;

                
                var projectAccessor = new ProjectDataAccessor(Common.DashboardProjectDAL(), _doc);
                // In local-model mode the accessor gets a title and the top owner window;
                // otherwise it gets an empty title and a null owner.
                if (_checkingForLocalModel)
                {
                    _projectDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, true, false , @"Building Project", _iWin32Owners.Peek());
                }
                else
                {
                    _projectDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, false, false, string.Empty, null);
                }
            }

            return _projectDS;
        }

        /// <summary>
        /// Loads reference data for sheets once and caches it. First a data set for one category is
        /// loaded. If it has any family, a second data set for another category is loaded, and its
        /// instances are matched to document elements. Three parameter definitions are added to the
        /// first family of the reference data. Values from each matched instance are then copied
        /// onto the reference instance row whose element ID equals that instance's owner view ID.
        /// </summary>
        internal DashboardDS GetProjectReferenceData()
        {
            if (_projectReferenceDS == null)
            {
                var getProjDataFilters = new GetProjectDataFilters();
                getProjDataFilters.IncludeAllValues(false);
                getProjDataFilters.FindElementsForBuiltInCategories = true;

                getProjDataFilters.FilterProjectFamiliesByBuiltInCategories.Add(unchecked((BuiltInCategory)(-2003100)));

                getProjDataFilters.IncludeProjectFamilyDefinitions = true;
                getProjDataFilters.IncludeProjectFamilyTypes = true;
                getProjDataFilters.IncludeProjectFamilyInstances = true;
                getProjDataFilters.IncludeProjectFamilyParameterDefinitions = true;
                getProjDataFilters.IncludeProjectFamilyParameterValues = true;
                getProjDataFilters.IncludeProjectFamilyTypeParameterValues = true;
                getProjDataFilters.IncludeProjectFamilyInstanceParameterValues = true;
                getProjDataFilters.IncludeLastPhaseParameterValueAsInstanceValue = true;
                getProjDataFilters.IncludeAllVirtualParameterValues = false;
                getProjDataFilters.IncludeProjectViews = true;

                var projectAccessor = new ProjectDataAccessor(Common.DashboardProjectDAL(), _doc);

                if (_checkingForLocalModel)
                {
                    _projectReferenceDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, true, false, @"Building Project", _iWin32Owners.Peek());
                }
                else
                {
                    _projectReferenceDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, false, false, string.Empty, null);
                }

                // With no family rows there is no ProjectFamily[0] to attach the extra definitions
                // to, so the whole extension step is skipped.
                if (_projectReferenceDS.ProjectFamily.Count > 0)
                {
                    getProjDataFilters.FilterProjectFamiliesByBuiltInCategories.Clear();
                    getProjDataFilters.FilterProjectFamiliesByBuiltInCategories.Add(unchecked((BuiltInCategory)(-2000280)));

                    // The second load keeps the same switches except this one, which stays on for
                    // the first load.
                    getProjDataFilters.IncludeLastPhaseParameterValueAsInstanceValue = false;

                    DashboardDS projectViewDS = null;
                    if (_checkingForLocalModel)
                    {
                        projectViewDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, false, false, @"Family Instances On Sheets" , _iWin32Owners.Peek());
                    }
                    else
                    {
                        projectViewDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, false, false, string.Empty, null);
                    }

                    // Document elements of the second category, used to map each instance row of
                    // the second data set to its owner view by element ID.
                    IList<Autodesk.Revit.DB.Element> viewInstancesOnSheet = new List<Autodesk.Revit.DB.Element>();
                    var viewInstancesOnSheetCol = new FilteredElementCollector(_doc);
                    viewInstancesOnSheetCol.OfClass(typeof(FamilyInstance));
                    viewInstancesOnSheetCol.OfCategory(unchecked((BuiltInCategory)(-2000280)));

                    viewInstancesOnSheet = viewInstancesOnSheetCol.ToElements();

                    // Every added definition and value row uses the first snapshot's ID, which the
                    // Find lookups below also use.
                    var uniqueID = _projectReferenceDS.ProjectFileSnapshot[0].ID;

                    string labelFor = null;
                    int builtInParameterGroupID = -1;
                    int parameterTypeID = -1;
                    int builtInParameterID = -1;
                    
                    // The first added definition takes its label from LabelUtils.GetLabelFor.
                    // Values from the second data set's rows carrying this built-in ID are copied
                    // under its ElementID.
                    labelFor = LabelUtils.GetLabelFor(unchecked((BuiltInParameter)(-1007410)));
                    builtInParameterGroupID = -5000100;
                    parameterTypeID = 4;
                    builtInParameterID = -1007410;
                    // Any of these lookups may find nothing. A missing ParameterTypeId row leaves
                    // parameterTypeId null in the new definition.
                    var specTypeIdRow = _projectReferenceDS.SpecTypeId.FindByLegacyParameterTypeEnumValue(parameterTypeID);
                    var groupTypeIdRow = _projectReferenceDS.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(builtInParameterGroupID);
                    var parameterTypeIdRow = _projectReferenceDS.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(builtInParameterID);
                    string parameterTypeId = null;
                    if (parameterTypeIdRow != null)
                    {
                        parameterTypeId = parameterTypeIdRow.TypeId;
                    }
                    var sheetNoProjectFamilyParameterDefinitionRow = _projectReferenceDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(builtInParameterID, uniqueID, _projectReferenceDS.ProjectFamily[0].ElementID, labelFor, _projectReferenceDS.ParameterGroup.FindByID(builtInParameterGroupID), _projectReferenceDS.ParameterType.FindByID(parameterTypeID), _projectReferenceDS.StorageType.FindByID(2), true, false, true, true, false, false, false, string.Empty, builtInParameterID, -1, null, string.Empty, true, specTypeIdRow, groupTypeIdRow, parameterTypeId);
                    sheetNoProjectFamilyParameterDefinitionRow.SetVirtualParameterIDNull();
                    
                    // The second added definition uses the same built-in lookups but is named
                    // BaseDrawingElementIdParamName instead of taking the built-in label.
                    labelFor = LabelUtils.GetLabelFor(unchecked((BuiltInParameter)(-1007411)));
                    builtInParameterGroupID = -5000100;
                    parameterTypeID = 4;
                    builtInParameterID = -1007411;
                    specTypeIdRow = _projectReferenceDS.SpecTypeId.FindByLegacyParameterTypeEnumValue(parameterTypeID);
                    groupTypeIdRow = _projectReferenceDS.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(builtInParameterGroupID);
                    parameterTypeIdRow = _projectReferenceDS.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(builtInParameterID);
                    parameterTypeId = null;
                    if (parameterTypeIdRow != null)
                    {
                        parameterTypeId = parameterTypeIdRow.TypeId;
                    }
                    var refDrawingNameProjectFamilyParameterDefinitionRow = _projectReferenceDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(builtInParameterID, uniqueID, _projectReferenceDS.ProjectFamily[0].ElementID, BaseDrawingElementIdParamName, _projectReferenceDS.ParameterGroup.FindByID(builtInParameterGroupID), _projectReferenceDS.ParameterType.FindByID(parameterTypeID), _projectReferenceDS.StorageType.FindByID(2), true, false, true, true, false, false, false, string.Empty, builtInParameterID, -1, null, string.Empty, true, specTypeIdRow, groupTypeIdRow, parameterTypeId);
                    refDrawingNameProjectFamilyParameterDefinitionRow.SetVirtualParameterIDNull();

                    // The third definition, named AutoCalloutSheetNumberParamName, has no label
                    // lookup. It stores the placed element's name as text.
                    builtInParameterGroupID = -5000100;
                    parameterTypeID = 1;
                    builtInParameterID = -2147482439;
                    specTypeIdRow = _projectReferenceDS.SpecTypeId.FindByLegacyParameterTypeEnumValue(parameterTypeID);
                    groupTypeIdRow = _projectReferenceDS.GroupTypeId.FindByLegacyBuiltInParameterGroupEnumValue(builtInParameterGroupID);
                    parameterTypeIdRow = _projectReferenceDS.ParameterTypeId.FindByLegacyBuiltInParameterEnumValue(builtInParameterID);
                    parameterTypeId = null;
                    if (parameterTypeIdRow != null)
                    {
                        parameterTypeId = parameterTypeIdRow.TypeId;
                    }
                    var refDrawingAutoSheetNumberProjectFamilyParameterDefinitionRow = _projectReferenceDS.ProjectFamilyParameterDefinition.AddProjectFamilyParameterDefinitionRow(builtInParameterID, uniqueID, _projectReferenceDS.ProjectFamily[0].ElementID, AutoCalloutSheetNumberParamName, _projectReferenceDS.ParameterGroup.FindByID(builtInParameterGroupID), _projectReferenceDS.ParameterType.FindByID(parameterTypeID), _projectReferenceDS.StorageType.FindByID(3), true, false, true, false, false, true, false, string.Empty, builtInParameterID, -1, null, string.Empty, true, specTypeIdRow, groupTypeIdRow, parameterTypeId);

                    refDrawingAutoSheetNumberProjectFamilyParameterDefinitionRow.SetVirtualParameterIDNull();

                    int projectFamilyInstanceElementID = -1;

                    DashboardDS.ProjectFamilyInstanceParameterValueRow autoCalloutSheetNumberParamRow = null;
                    DashboardDS.ProjectFamilyInstanceParameterValueRow baseDrawingElementIdParamRow = null;

                    Autodesk.Revit.DB.Element actualElement = null;

                    double valueInSystemUnits = 0;
                    double valueInDisplayUnits = 0;
                    string disUnitsSymbol = null;
                    bool disUnitsSymbolIsPrefixed = false;

                    // For each instance row of the second data set: find its document element and
                    // owner view, pick out its two built-in value rows, then copy them onto the
                    // owner view's instance row in reference data.
                    foreach (var projectFamilyInstanceRow in projectViewDS.ProjectFamilyInstance)
                    {
                        projectFamilyInstanceElementID = -1;
                        autoCalloutSheetNumberParamRow = null;
                        baseDrawingElementIdParamRow = null;

                        actualElement = null;

                        // This is a linear search. An instance with no element in the collector
                        // keeps ID -1 and is skipped below.
                        foreach (var viewElement in viewInstancesOnSheet)
                        {
                            if (projectFamilyInstanceRow.ElementID == viewElement.Id.IntegerValue)
                            {
                                actualElement = viewElement;
                                projectFamilyInstanceElementID = viewElement.OwnerViewId.IntegerValue;
                                break;
                            }
                        }

                        // When several value rows carry the same built-in ID, the last one seen is
                        // used.
                        foreach (DashboardDS.ProjectFamilyInstanceParameterValueRow projectFamilyInstanceParameterValueRow in projectFamilyInstanceRow.GetProjectFamilyInstanceParameterValueRows())
                        {
                            if (!projectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsBuiltInParameterIDNull())
                            {
                                if (projectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.BuiltInParameterID == -1007410)
                                {
                                    autoCalloutSheetNumberParamRow = projectFamilyInstanceParameterValueRow;
                                }
                            }

                            if (!projectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.IsBuiltInParameterIDNull())
                            {
                                if (projectFamilyInstanceParameterValueRow.ProjectFamilyParameterDefinitionRowParent.BuiltInParameterID == -1007411)
                                {
                                    baseDrawingElementIdParamRow = projectFamilyInstanceParameterValueRow;
                                }
                            }
                        }

                        DashboardDS.ProjectFamilyInstanceRow actualProjectFamilyInstance = null;
                        DashboardDS.ProjectFamilyInstanceParameterValueRow actualProjectFamilyInstanceParameterValue = null;
                        DashboardDS.ProjectFamilyInstanceParameterValueRow newProjectFamilyInstanceParameterValue = null;

                        // Also skipped when the owner view has no instance row in the reference
                        // data.
                        if (projectFamilyInstanceElementID != -1)
                        {
                            actualProjectFamilyInstance = _projectReferenceDS.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(projectFamilyInstanceElementID, _projectReferenceDS.ProjectFileSnapshot[0].ID);
                            if (actualProjectFamilyInstance != null)
                            {
                                if (autoCalloutSheetNumberParamRow != null)
                                {
                                    // A null numeric value counts as 0 in the comparison and the
                                    // copy below.
                                    if (autoCalloutSheetNumberParamRow.IsValueInSystemUnitsNull())
                                    {
                                        valueInSystemUnits = 0;
                                    }
                                    else
                                    {
                                        valueInSystemUnits = autoCalloutSheetNumberParamRow.ValueInSystemUnits;
                                    }

                                    if (autoCalloutSheetNumberParamRow.IsValueInDisplayUnitsNull())
                                    {
                                        valueInDisplayUnits = 0;
                                    }
                                    else
                                    {
                                        valueInDisplayUnits = autoCalloutSheetNumberParamRow.ValueInDisplayUnits;
                                    }
                                    
                                    actualProjectFamilyInstanceParameterValue = _projectReferenceDS.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(sheetNoProjectFamilyParameterDefinitionRow.ElementID, uniqueID, actualProjectFamilyInstance.ElementID);
                                    
                                    // The first instance found for this view adds a new value row.
                                    // Its display-unit symbol comes from the explicit symbol
                                    // fields when both are set, and otherwise from UnitSymbolRow.
                                    if (actualProjectFamilyInstanceParameterValue == null)
                                    {
                                        
                                        disUnitsSymbol = null;
                                        disUnitsSymbolIsPrefixed = false;

                                        if (!autoCalloutSheetNumberParamRow.IsDisplayUnitsSymbolNull() && !autoCalloutSheetNumberParamRow.IsDisplayUnitsSymbolIsPrefixedNull())
                                        {
                                            disUnitsSymbol = autoCalloutSheetNumberParamRow.DisplayUnitsSymbol;
                                            disUnitsSymbolIsPrefixed = autoCalloutSheetNumberParamRow.DisplayUnitsSymbolIsPrefixed;
                                        }
                                        else if (autoCalloutSheetNumberParamRow.UnitSymbolRow != null)
                                        {
                                            disUnitsSymbol = autoCalloutSheetNumberParamRow.UnitSymbolRow.Symbol;
                                            disUnitsSymbolIsPrefixed = autoCalloutSheetNumberParamRow.UnitSymbolRow.IsPrefixed;
                                        }
                                        newProjectFamilyInstanceParameterValue = _projectReferenceDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(sheetNoProjectFamilyParameterDefinitionRow.ElementID, uniqueID, actualProjectFamilyInstance.ElementID, actualProjectFamilyInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, true, true, -1, autoCalloutSheetNumberParamRow.ValueAsString, valueInSystemUnits, valueInDisplayUnits, autoCalloutSheetNumberParamRow.UnitSymbolRow, disUnitsSymbol, disUnitsSymbolIsPrefixed);
                                        // When the source has neither a unit row nor a prefix
                                        // flag, the new row's prefix flag is set to null instead
                                        // of false.
                                        if (autoCalloutSheetNumberParamRow.UnitSymbolRow == null && autoCalloutSheetNumberParamRow.IsDisplayUnitsSymbolIsPrefixedNull())
                                        {
                                            newProjectFamilyInstanceParameterValue.SetDisplayUnitsSymbolIsPrefixedNull();
                                        }
                                        newProjectFamilyInstanceParameterValue.SetValueAsElementIDNull();
                                    }
                                    else
                                    {
                                        // A later instance on the same view replaces the value
                                        // only when it is larger in system units, so the view
                                        // keeps the maximum. Example: with 3 stored, a new 5
                                        // replaces it, while a new 2 leaves 3.
                                        if (valueInSystemUnits > actualProjectFamilyInstanceParameterValue.ValueInSystemUnits)
                                        {
                                            actualProjectFamilyInstanceParameterValue.ValueInSystemUnits = valueInSystemUnits;
                                            actualProjectFamilyInstanceParameterValue.ValueAsString = autoCalloutSheetNumberParamRow.ValueAsString;
                                            actualProjectFamilyInstanceParameterValue.ValueInDisplayUnits = valueInDisplayUnits;
                                            if (autoCalloutSheetNumberParamRow.UnitSymbolRow != null)
                                            {
                                                // The unit symbol row is looked up by ID in the
                                                // target row's own data set, because rows from the
                                                // second data set belong to a different DataSet.
                                                actualProjectFamilyInstanceParameterValue.UnitSymbolRow = ((DashboardDS)actualProjectFamilyInstanceParameterValue.Table.DataSet).UnitSymbol.FindByID(autoCalloutSheetNumberParamRow.UnitSymbolRow.ID);
                                            }
                                        }
                                    }
                                }

                                // The second built-in value goes through the same
                                // add-or-keep-the-maximum steps.
                                if (baseDrawingElementIdParamRow != null)
                                {
                                    if (baseDrawingElementIdParamRow.IsValueInSystemUnitsNull())
                                    {
                                        valueInSystemUnits = 0;
                                    }
                                    else
                                    {
                                        valueInSystemUnits = baseDrawingElementIdParamRow.ValueInSystemUnits;
                                    }

                                    if (baseDrawingElementIdParamRow.IsValueInDisplayUnitsNull())
                                    {
                                        valueInDisplayUnits = 0;
                                    }
                                    else
                                    {
                                        valueInDisplayUnits = baseDrawingElementIdParamRow.ValueInDisplayUnits;
                                    }

                                    actualProjectFamilyInstanceParameterValue = _projectReferenceDS.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(refDrawingNameProjectFamilyParameterDefinitionRow.ElementID, uniqueID, actualProjectFamilyInstance.ElementID);
                                    
                                    if (actualProjectFamilyInstanceParameterValue == null)
                                    {
                                        disUnitsSymbol = null;
                                        disUnitsSymbolIsPrefixed = false;
                                        if (!baseDrawingElementIdParamRow.IsDisplayUnitsSymbolNull() && !baseDrawingElementIdParamRow.IsDisplayUnitsSymbolIsPrefixedNull())
                                        {
                                            disUnitsSymbol = baseDrawingElementIdParamRow.DisplayUnitsSymbol;
                                            disUnitsSymbolIsPrefixed = baseDrawingElementIdParamRow.DisplayUnitsSymbolIsPrefixed;
                                        }
                                        else if (baseDrawingElementIdParamRow.UnitSymbolRow != null)
                                        {
                                            disUnitsSymbol = baseDrawingElementIdParamRow.UnitSymbolRow.Symbol;
                                            disUnitsSymbolIsPrefixed = baseDrawingElementIdParamRow.UnitSymbolRow.IsPrefixed;
                                        }
                                        newProjectFamilyInstanceParameterValue = _projectReferenceDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(refDrawingNameProjectFamilyParameterDefinitionRow.ElementID, uniqueID, actualProjectFamilyInstance.ElementID, actualProjectFamilyInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, true, true, -1, baseDrawingElementIdParamRow.ValueAsString, valueInSystemUnits, valueInDisplayUnits, baseDrawingElementIdParamRow.UnitSymbolRow, disUnitsSymbol, disUnitsSymbolIsPrefixed);
                                        if (baseDrawingElementIdParamRow.UnitSymbolRow == null && baseDrawingElementIdParamRow.IsDisplayUnitsSymbolIsPrefixedNull())
                                        {
                                            newProjectFamilyInstanceParameterValue.SetDisplayUnitsSymbolIsPrefixedNull();
                                        }
                                        newProjectFamilyInstanceParameterValue.SetValueAsElementIDNull();
                                    }
                                    else
                                    {
                                        if (valueInSystemUnits > actualProjectFamilyInstanceParameterValue.ValueInSystemUnits)
                                        {
                                            actualProjectFamilyInstanceParameterValue.ValueInSystemUnits = valueInSystemUnits;
                                            actualProjectFamilyInstanceParameterValue.ValueAsString = baseDrawingElementIdParamRow.ValueAsString;
                                            actualProjectFamilyInstanceParameterValue.ValueInDisplayUnits = valueInDisplayUnits;
                                            if (baseDrawingElementIdParamRow.UnitSymbolRow != null)
                                            {
                                                actualProjectFamilyInstanceParameterValue.UnitSymbolRow = ((DashboardDS)actualProjectFamilyInstanceParameterValue.Table.DataSet).UnitSymbol.FindByID(baseDrawingElementIdParamRow.UnitSymbolRow.ID);
                                            }
                                        }
                                    }
                                }

                                // The element's name is stored as text with null numeric fields.
                                // Once a value exists for this view it is not replaced, so the
                                // name of the first matched instance stays.
                                if (actualElement != null)
                                {
                                    actualProjectFamilyInstanceParameterValue = _projectReferenceDS.ProjectFamilyInstanceParameterValue.FindByProjectFamilyParameterDefinitionElementIDProjectFileSnapshotIDProjectFamilyInstanceElementID(refDrawingAutoSheetNumberProjectFamilyParameterDefinitionRow.ElementID, uniqueID, actualProjectFamilyInstance.ElementID);
                                    if (actualProjectFamilyInstanceParameterValue == null)
                                    {
                                        newProjectFamilyInstanceParameterValue = _projectReferenceDS.ProjectFamilyInstanceParameterValue.AddProjectFamilyInstanceParameterValueRow(refDrawingAutoSheetNumberProjectFamilyParameterDefinitionRow.ElementID, uniqueID, actualProjectFamilyInstance.ElementID, actualProjectFamilyInstance.ProjectFamilyTypeRowParent.ProjectFamilyRowParent.ElementID, true, true, -1, actualElement.Name, -1, -1, null, null, false);
                                        newProjectFamilyInstanceParameterValue.SetValueAsElementIDNull();
                                        newProjectFamilyInstanceParameterValue.SetValueInSystemUnitsNull();
                                        newProjectFamilyInstanceParameterValue.SetValueInDisplayUnitsNull();
                                        newProjectFamilyInstanceParameterValue.SetDisplayUnitsSymbolIsPrefixedNull();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return _projectReferenceDS;

        }

        /// <summary>
        /// Loads once and caches a data set holding only project-information parameters.
        /// GetFileNamingStandardProjectInfoParameters reads it. Local-model mode passes a title and
        /// the top owner window, as the other loaders do.
        /// </summary>
        internal DashboardDS GetProjectInfoParameters()
        {
            if (_projectInfoDS == null)
            {
                var getProjDataFilters = new GetProjectDataFilters();
                getProjDataFilters.IncludeAllValues(false);
                getProjDataFilters.IncludeProjectInfoParameters = true;

                var projectAccessor = new ProjectDataAccessor(Common.DashboardProjectDAL(), _doc);

                if (_checkingForLocalModel)
                {
                    _projectInfoDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, true, false , @"Project Info Parameters", _iWin32Owners.Peek());
                }
                else
                {
                    _projectInfoDS = projectAccessor.GetProjectData(_doc, getProjDataFilters, string.Empty, false, false, string.Empty, null);
                }
            }

            return _projectInfoDS;
        }

        #endregion
        #endregion

    }
}
