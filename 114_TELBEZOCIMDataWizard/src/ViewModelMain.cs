/*
 * A WPF view model for a multi-step wizard running inside AutoCAD that collects drawing objects
 * into object-type filters and exports them as an AutoCAD table, a spreadsheet, or both. Nearly
 * every bound property reads or writes one DataWizardSettings instance held in mSettings, which
 * SetSettings can replace as a whole. The commands call static DataWizard methods, and
 * mNeedsRefresh marks the collected source data as stale: it is set at construction and on
 * deactivation and cleared by RefreshSourceData, so CreateTables and ZoomHighlighted collect first
 * when needed. Export is the outward entry point: it confirms an overwrite, optionally refreshes,
 * asks for an insertion point in the editor, then runs ExportCommand.
 */
using Acad = Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.Analytics;
using TELBEZO.Analytics.Shared;
using TELBEZO.RET.AppLicensing;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.UserControls;
using TELBEZO.Util.WPF;
using Microsoft.Win32;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.DataWizard
{
    internal partial class ViewModelMain : ViewModelBase
    {
        /// <summary>
        /// Single settings object behind almost every property; always read through GetSettings so
        /// a swap made by SetSettings is seen everywhere.
        /// </summary>
        private DataWizardSettings mSettings;
        public RelayCommand RefreshSourceDataCommand { get; set; }
        public RelayCommand ExportCommand { get; set; }
        public RelayCommand ZoomHighlightedCommand { get; set; }

        /// <summary>
        /// Source for XrefNames; the XrefDrawings setter raises XrefNames because that list is
        /// rebuilt from this one.
        /// </summary>
        private List<DatabaseInfo> mXrefDrawings;
        /// <summary>
        /// Readonly so bindings keep the same collection instance; the Layouts setter refills it in
        /// place instead of replacing it.
        /// </summary>
        private readonly ObservableCollection<string> mLayouts;
        /// <summary>
        /// Lazy caches where null means not fetched yet; any of the three getters fills all three
        /// with one GetSourceNames call. DeactivateViewModel resets mPointGroups and mSites to
        /// null, and mTableStyles is left as it is.
        /// </summary>
        private List<string> mPointGroups = null;
        private List<string> mSites = null;
        private List<string> mTableStyles = null;
        /// <summary>
        /// True when the object-type data in the settings must be collected again before it is
        /// used.
        /// </summary>
        private bool mNeedsRefresh;
        /// <summary>
        /// Current wizard page index; step 3 and above is the final page, where Proceed becomes
        /// Create Tables.
        /// </summary>
        private int mStep;
        /// <summary>
        /// Width of the Object column, starting at 260 pixels; ColumnWidth_Object_Nested derives
        /// its width from this value.
        /// </summary>
        public DataGridLength StyleColumnWidth;
        private DataGridLength mGraphicColumnWidth;
        private DataGridLength mLayerNameColumnWidth;
        private DataGridLength mLayerDescriptionColumnWidth;
        private DataGridLength mCustomDescriptionColumnWidth;
        private DataGridLength mRawDescriptionColumnWidth;
        private DataGridLength mFullDescriptionColumnWidth;
        private DataGridLength mStyleNameColumnWidth;
        private DataGridLength mStyleDescriptionColumnWidth;
        private DataGridLength mAreaColumnWidth;
        private DataGridLength mLinetypeNameColumnWidth;
        private DataGridLength m2DLengthColumnWidth;
        private DataGridLength m3DLengthColumnWidth;
        private DataGridLength mHatchPatternNameColumnWidth;
        private DataGridLength mCountColumnWidth;

        internal DataWizardSettings GetSettings()
        {
            return mSettings;
        }

        /// <summary>
        /// Initializes the sorted object types on the incoming settings before notifying, then
        /// raises a change with a null name so bindings re-read every property from the new
        /// instance.
        /// </summary>
        internal void SetSettings(DataWizardSettings Settings)
        {
            mSettings = Settings;
            mSettings.InitializeSortedObjectTypes();
            NotifyPropertyChanged(null);
        }

        public ViewModelMain()
        {
            mSettings = new DataWizardSettings();
            mXrefDrawings = new List<DatabaseInfo>();
            mLayouts = new ObservableCollection<string>();

            // The double converts implicitly to a pixel-unit DataGridLength of 260.
            StyleColumnWidth = 260;
            // All other columns start at 30 star units, so they share the remaining width equally.
            mGraphicColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mLayerNameColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mLayerDescriptionColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mCustomDescriptionColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mRawDescriptionColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mFullDescriptionColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mStyleNameColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mStyleDescriptionColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mAreaColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mLinetypeNameColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            m2DLengthColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            m3DLengthColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mHatchPatternNameColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);
            mCountColumnWidth  = new DataGridLength(30, DataGridLengthUnitType.Star);

            RefreshSourceDataCommand = new RelayCommand(this, "Refresh Source Data", false, false, RefreshSourceData);
            ExportCommand = new RelayCommand(this, "Create Tables", false, false, CreateTables);
            ZoomHighlightedCommand = new RelayCommand(this, "ZoomHighlighted", false, false, ZoomHighlighted);
            // The same OnProgress handler is subscribed to both the general and the time-entry
            // progress events.
            AddinHelper.AddProgressEventHandler(new ProgressEventHandler(OnProgress));
            AddinHelper.AddTimeEntryProgressEventHandler(new ProgressEventHandler(OnProgress));
            // Starts stale so the first activation collects source data.
            mNeedsRefresh = true;
        }


        /// <summary>
        /// Collects object types into the settings through DataWizard, clears the stale flag and
        /// refreshes every binding; Argument is ignored.
        /// </summary>
        private void RefreshSourceData(object Argument)
        {
            DataWizard.CollectObjectTypes(GetSettings(), new ProgressEventArgs(true, false));
            mNeedsRefresh = false;
            NotifyPropertyChanged(null);
        }

        private void CreateTables(object Argument)
        {
            // Makes sure the object data has been collected before exporting it.
            if (mNeedsRefresh)
                RefreshSourceData(null);
            // Argument is unboxed as a Point3d; Export passes the picked insertion point, or the
            // origin when no table is placed, and any other type throws InvalidCastException.
            DataWizard.ExportData(GetSettings(), (Acad.Geometry.Point3d)Argument);
            NotifyPropertyChanged(null);
        }

        private void ZoomHighlighted(object Argument)
        {
            // When the data is stale it is collected again and the view is zoomed to extents with
            // highlighting before zooming to the single object.
            if (mNeedsRefresh)
            {
                RefreshSourceData(null);
                GetSettings().ZoomExtentsAndHighlight();
            }
            // Argument is unboxed as the ObjectId of the object to zoom to.
            DataWizard.ZoomHighlighted(GetSettings(), (ObjectId)Argument);
            NotifyPropertyChanged(null);
        }

        /// <summary>
        /// Returns false when the user declines to overwrite the spreadsheet or cancels the point
        /// prompt, and true after the export command has run.
        /// </summary>
        internal bool Export(IAutoCADAddinWindow Owner, bool RefreshData)
        {
            // Asks only when spreadsheet export is on and the target file already exists.
            if (ExportSpreadsheet && File.Exists(SpreadsheetFilePath))
            {
                if (MessageBox.Show("Replace existing file?", "Overwrite", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    return false;
            }

            // RefreshData forces a fresh collection even when the data is not stale; without it
            // CreateTables collects only when mNeedsRefresh is set.
            if (RefreshData)
                RefreshSourceDataCommand.Execute(null);

            Acad.Geometry.Point3d insertionPoint = Acad.Geometry.Point3d.Origin;
            bool canceled = false;

            // The point is asked for only when a table is placed in the drawing; otherwise
            // insertionPoint stays at the origin and the export still runs. The lambda writes the
            // captured insertionPoint and canceled locals, which decide what follows.
            if (ExportTable)
                ControlsHelpers.toggleAutocadAndExecute(Owner, () =>
                {
                    var result = Acad.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetPoint("Select insert point:");
                    // Any status other than OK, such as Cancel or None, counts as a cancel and
                    // stops the export.
                    if (result.Status == PromptStatus.OK)
                        insertionPoint = result.Value;
                    else
                        canceled = true;
                });

            if (!canceled)
                ExportCommand.Execute(insertionPoint);

            return !canceled;
        }

        /// <summary>
        /// Refreshes when the data is stale or when any filter is checked but not yet filtered;
        /// RefreshSourceData raises its own full notification, so the early return avoids a second
        /// one.
        /// </summary>
        internal void ActivateViewModel(object obj)
        {
            // IsChecked is compared to true, so false and null both count as unchecked.
            if (mNeedsRefresh || GetSettings().ObjectTypeFilters.Any(x => x.IsChecked == true && !x.IsFiltered))
            {
                RefreshSourceDataCommand.Execute(null);
                return;
            }
            NotifyPropertyChanged(null);
        }

        /// <summary>
        /// Drops the cached point groups and sites and marks the data stale, so the next activation
        /// or command collects again.
        /// </summary>
        internal void DeactivateViewModel()
        {
            mPointGroups = null;
            mSites = null;
            mNeedsRefresh = true;
        }

        /// <summary>
        /// Reruns DataWizard.UpdateObjectTypeFilters with true on the current settings; each
        /// Exclude layer setter calls this.
        /// </summary>
        internal void ApplyLayerFilters()
        {
            DataWizard.UpdateObjectTypeFilters(GetSettings(), true);
        }

        /// <summary>
        /// Returns the loaded file's name, or an empty string when the dialog is cancelled.
        /// Single() throws unless exactly one file came back, which the false multiselect argument
        /// is passed to ensure.
        /// </summary>
        internal string ImportSettings()
        {
            string[] files;
            if (ControlsHelpers.openFileDialog("Settings Files|*.*", false, out files))
            {
                // Loaded through SetSettings so the sorted types are initialized and all bindings
                // refresh from the new object.
                SetSettings(DataWizardSettings.ReadFromFile(files.Single()));
                return Path.GetFileName(files.Single());
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the current settings to a chosen file and returns its name, or an empty string on
        /// cancel; a blank suggested name falls back to Settings.
        /// </summary>
        internal string ExportSettings(string FileName)
        {
            var dialog = new SaveFileDialog
            {
                Filter = "Settings Files|*.*",
                FileName = string.IsNullOrWhiteSpace(FileName) ? "Settings" : FileName
            };
            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmed.
            if (dialog.ShowDialog() == true)
            {
                GetSettings().WriteToFile(dialog.FileName);
                return Path.GetFileName(dialog.FileName);
            }
            return string.Empty;
        }

        /// <summary>
        /// Stores the path through the SpreadsheetFilePath property so CanCreateTables is raised
        /// again; returns just the file name, or an empty string on cancel.
        /// </summary>
        internal string BrowseSpreadsheetFile()
        {
            var dialog = new SaveFileDialog
            {
                Filter = "Excel Files (*.xlsx)|*.xlsx",
                FileName = "Data"
            };
            if (dialog.ShowDialog() == true)
            {
                SpreadsheetFilePath = dialog.FileName;
                return Path.GetFileName(dialog.FileName);
            }
            return string.Empty;
        }

        /// <summary>
        /// Steps 0 to 2 can always go forward; from step 3 on, Proceed is allowed only when the
        /// export settings are complete.
        /// </summary>
        public bool CanProceed
        {
            get { return Step < 3 || CanCreateTables; }
        }

        /// <summary>
        /// Needs at least one output, a non-blank path when a spreadsheet is written, and a
        /// non-blank table style when a table is placed. For example, spreadsheet on with path
        /// a.xlsx and table off gives true, table on with a blank style gives false, and both off
        /// gives false.
        /// </summary>
        public bool CanCreateTables
        {
            get
            {
                if (GetSettings().ExportSpreadsheet || GetSettings().ExportTable)
                {
                    if (GetSettings().ExportSpreadsheet && string.IsNullOrWhiteSpace(GetSettings().SpreadsheetFilePath))
                        return false;
                    return !GetSettings().ExportTable || !string.IsNullOrWhiteSpace(GetSettings().TableStyle);
                }
                return false;
            }
        }

        public int Step
        {
            get { return mStep; }
            // Each property that depends on Step is raised here, so its bindings update when the
            // page changes.
            set
            {
                mStep = value;
                NotifyPropertyChanged("CanProceed");
                NotifyPropertyChanged("CanCreateTables");
                NotifyPropertyChanged("ProceedName");
                NotifyPropertyChanged("GoBackVisibility");
            }
        }

        public string ProceedName { get { return Step >= 3 ? "Create Tables" : "Next"; } }
        /// <summary>
        /// Hidden rather than Collapsed on the first page, so the button keeps its layout space.
        /// </summary>
        public Visibility GoBackVisibility { get { return Step > 0 ? Visibility.Visible : Visibility.Hidden; } }

        /// <summary>
        /// A new copy on every read, so changes to the returned collection do not reach the
        /// settings list.
        /// </summary>
        internal ObservableCollection<DataColumn> DataColumns { get { return new ObservableCollection<DataColumn>(GetSettings().DataColumns); } }

        /// <summary>
        /// Built anew on each read from the sorted displayed columns, with Objects inserted at
        /// index 0 for the leading column.
        /// </summary>
        public ObservableCollection<string> DisplayedColumnHeaders
        {
            get
            {
                var headers = new ObservableCollection<string>(GetSettings().SortedDisplayedColumns);
                headers.Insert(0, "Objects");
                return headers;
            }
        }

        internal List<DatabaseInfo> XrefDrawings
        {
            get { return mXrefDrawings; }
            set
            {
                mXrefDrawings = value;
                NotifyPropertyChanged("XrefNames");
            }
        }

        public ObservableCollection<string> Layouts
        {
            get { return mLayouts; }
            // Copies the new names into the existing collection, then selects the first layout
            // when the current one is empty or no longer present; First() throws if the new list
            // is empty.
            set
            {
                mLayouts.Clear();
                foreach (string s in value)
                    mLayouts.Add(s);

                if (string.IsNullOrEmpty(SelectedLayout) || !mLayouts.Contains(SelectedLayout))
                    SelectedLayout = mLayouts.First();
            }
        }

        /// <summary>
        /// Keeps IncludedXRefNames in step with one xref checkbox; the Contains checks keep a name
        /// from being added twice or removed when absent.
        /// </summary>
        private void Xref_Inclusion_PropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                CheckedListItem<string> Item = (CheckedListItem<string>)Sender;

                if (Item.IsChecked && !GetSettings().SourceSettings.IncludedXRefNames.Contains(Item.Item))
                    GetSettings().SourceSettings.IncludedXRefNames.Add(Item.Item);
                else if (!Item.IsChecked && GetSettings().SourceSettings.IncludedXRefNames.Contains(Item.Item))
                    GetSettings().SourceSettings.IncludedXRefNames.Remove(Item.Item);
            }
        }

        /// <summary>
        /// Fetched on first read together with sites and table styles, then served from the cache
        /// until reset.
        /// </summary>
        public List<string> PointGroups
        {
            get
            {
                if (mPointGroups == null)
                    DataWizard.GetSourceNames(GetSettings(), out mTableStyles, out mSites, out mPointGroups);
                return mPointGroups;
            }
        }

        public List<string> Sites
        {
            get
            {
                if (mSites == null)
                    DataWizard.GetSourceNames(GetSettings(), out mTableStyles, out mSites, out mPointGroups);
                return mSites;
            }
        }

        /// <summary>
        /// Besides the lazy fetch, snaps TableStyle to the first available style when the current
        /// one is not in the list. Setting it through the property raises TableStyle and
        /// CanCreateTables. An empty list leaves TableStyle as it is.
        /// </summary>
        public List<string> TableStyles
        {
            get
            {
                if (mTableStyles == null)
                    DataWizard.GetSourceNames(GetSettings(), out mTableStyles, out mSites, out mPointGroups);
                if (!mTableStyles.Contains(TableStyle) && mTableStyles.Count > 0)
                    TableStyle = mTableStyles.First();
                return mTableStyles;
            }
        }

        public bool SortObjectGroups { get { return GetSettings().SortObjectGroups; } set { GetSettings().SortObjectGroups = value; } }

        public string ViewportName
        {
            get { return GetSettings().SourceSettings.ViewportName; }
            set
            {
                GetSettings().SourceSettings.ViewportName = value;
                NotifyPropertyChanged("ViewportName");
            }
        }

        /// <summary>
        /// Builds new checkbox items on every read, each checked when its name is already in
        /// IncludedXRefNames and each wired to Xref_Inclusion_PropertyChanged.
        /// </summary>
        public ObservableCollection<CheckedListItem<string>> XrefNames
        {
            get
            {
                var items = new ObservableCollection<CheckedListItem<string>>();
                foreach (DatabaseInfo info in XrefDrawings)
                {
                    // IsChecked is set in the initializer, before the handler is attached, so the
                    // starting value does not run the handler.
                    var item = new CheckedListItem<string>(info.Name, false) { IsChecked = GetSettings().SourceSettings.IncludedXRefNames.Contains(info.Name) };
                    item.PropertyChanged += Xref_Inclusion_PropertyChanged;
                    items.Add(item);
                }
                return items;
            }
        }

        public string SelectedLayout
        {
            get { return GetSettings().SourceSettings.LayoutName; }
            set
            {
                GetSettings().SourceSettings.LayoutName = value;
                NotifyPropertyChanged("SelectedLayout");
            }
        }

        public bool IncludeCurrentDrawingDirectly { get { return GetSettings().SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects; } set { GetSettings().SourceSettings.IncludeCurrentDrawingDirectlyHostedObjects = value; } }
        public bool IncludeExternalReferences { get { return GetSettings().SourceSettings.IncludeXRefs; } set { GetSettings().SourceSettings.IncludeXRefs = value; } }

        /// <summary>
        /// LimitToLayout and IncludeOtherDrawings are two views over the single SearchMethod value.
        /// Setting one true raises the other so its control clears, and setting one false falls
        /// back to Normal. For example, from IncludeOtherDrawings, LimitToLayout = true stores
        /// LimitToLayout and IncludeOtherDrawings then reads false.
        /// </summary>
        public bool LimitToLayout
        {
            get { return GetSettings().SourceSettings.SearchMethod == SearchMethod.LimitToLayout; }
            set
            {
                if (value)
                {
                    GetSettings().SourceSettings.SearchMethod = SearchMethod.LimitToLayout;
                    NotifyPropertyChanged("IncludeOtherDrawings");
                    return;
                }
                GetSettings().SourceSettings.SearchMethod = SearchMethod.Normal;
            }
        }

        public bool IncludePartiallyVisible { get { return GetSettings().SourceSettings.LayoutPartiallyVisibleObjects; } set { GetSettings().SourceSettings.LayoutPartiallyVisibleObjects = value; } }

        /// <summary>
        /// Mirror of LimitToLayout: true stores IncludeOtherDrawings and raises LimitToLayout, and
        /// false stores Normal.
        /// </summary>
        public bool IncludeOtherDrawings
        {
            get { return GetSettings().SourceSettings.SearchMethod == SearchMethod.IncludeOtherDrawings; }
            set
            {
                if (value)
                {
                    GetSettings().SourceSettings.SearchMethod = SearchMethod.IncludeOtherDrawings;
                    NotifyPropertyChanged("LimitToLayout");
                    return;
                }
                GetSettings().SourceSettings.SearchMethod = SearchMethod.Normal;
            }
        }

        /// <summary>
        /// The setter replaces the settings collection itself rather than copying items into it.
        /// </summary>
        public ObservableCollection<string> AdditionalDrawings { get { return GetSettings().SourceSettings.IncludedOtherDrawings; } set { GetSettings().SourceSettings.IncludedOtherDrawings = value; } }

        public ObservableCollection<ObjectTypeFilter> ObjectTypeFilters { get { return GetSettings().ObjectTypeFilters; } }

        /// <summary>
        /// Each layer exclusion setter stores its flag, reapplies the layer filters and then
        /// notifies, so the filter list reflects the new flag.
        /// </summary>
        public bool ExcludeLockedLayers { get { return GetSettings().ExcludeLockedLayers; } set { GetSettings().ExcludeLockedLayers = value; ApplyLayerFilters(); NotifyPropertyChanged("ExcludeLockedLayers"); } }
        public bool ExcludeNoPlotLayers { get { return GetSettings().ExcludeNoPlotLayers; } set { GetSettings().ExcludeNoPlotLayers = value; ApplyLayerFilters(); NotifyPropertyChanged("ExcludeNoPlotLayers"); } }
        public bool ExcludeOffLayers { get { return GetSettings().ExcludeOffLayers; } set { GetSettings().ExcludeOffLayers = value; ApplyLayerFilters(); NotifyPropertyChanged("ExcludeOffLayers"); } }
        public bool ExcludeFrozenLayers { get { return GetSettings().ExcludeFrozenLayers; } set { GetSettings().ExcludeFrozenLayers = value; ApplyLayerFilters(); NotifyPropertyChanged("ExcludeFrozenLayers"); } }


        /// <summary>
        /// Looks a column up by its display name; a missing column, a null result or one not
        /// displayed gives Collapsed, which takes no space in the grid.
        /// </summary>
        private Visibility GetColumnVisibility(string property)
        {
            var column = GetSettings().GetColumnByName(property);
            if (column?.IsDisplayed != true)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }

        public Visibility ColumnVisibility_Graphic { get { return GetColumnVisibility("Graphic"); } }
        public Visibility ColumnVisibility_LayerName { get { return GetColumnVisibility("Layer"); } }
        public Visibility ColumnVisibility_LayerDescription { get { return GetColumnVisibility("Layer Description"); } }
        public Visibility ColumnVisibility_RawDescription { get { return GetColumnVisibility("Raw Description"); } }
        public Visibility ColumnVisibility_FullDescription { get { return GetColumnVisibility("Full Description"); } }
        public Visibility ColumnVisibility_StyleName { get { return GetColumnVisibility("Style"); } }
        public Visibility ColumnVisibility_StyleDescription { get { return GetColumnVisibility("Style Description"); } }
        public Visibility ColumnVisibility_Area { get { return GetColumnVisibility("Area"); } }
        public Visibility ColumnVisibility_LinetypeName { get { return GetColumnVisibility("Linetype"); } }
        public Visibility ColumnVisibility_2DLength { get { return GetColumnVisibility("2D Length"); } }
        public Visibility ColumnVisibility_3DLength { get { return GetColumnVisibility("3D Length"); } }
        public Visibility ColumnVisibility_HatchPatternName { get { return GetColumnVisibility("Hatch Pattern"); } }
        public Visibility ColumnVisibility_Material { get { return GetColumnVisibility("Material"); } }
        public Visibility ColumnVisibility_Volume { get { return GetColumnVisibility("Volume"); } }
        public Visibility ColumnVisibility_Northing { get { return GetColumnVisibility("Northing"); } }
        public Visibility ColumnVisibility_Easting { get { return GetColumnVisibility("Easting"); } }
        public Visibility ColumnVisibility_Elevation { get { return GetColumnVisibility("Elevation"); } }
        public Visibility ColumnVisibility_Perimeter { get { return GetColumnVisibility("Perimeter"); } }
        public Visibility ColumnVisibility_ParcelNumber { get { return GetColumnVisibility("Parcel Number"); } }
        public Visibility ColumnVisibility_SiteName { get { return GetColumnVisibility("Site Name"); } }
        public Visibility ColumnVisibility_RotationAngle { get { return GetColumnVisibility("Rotation Angle"); } }
        public Visibility ColumnVisibility_ObjectName { get { return GetColumnVisibility("Object Name"); } }
        public Visibility ColumnVisibility_Count { get { return GetColumnVisibility("Count"); } }
        public Visibility ColumnVisibility_AdditionalData { get { return GetColumnVisibility("Additional Data"); } }
        public Visibility ColumnVisibility_CustomDescription { get { return GetColumnVisibility("Custom Description"); } }
        /// <summary>
        /// Flattens the custom description of every object info group in every filter, removes
        /// duplicates and sorts with the default string comparer. A null description would appear
        /// once and sort first.
        /// </summary>
        public IEnumerable<string> CustomDescriptions { get { return (from listOft in mSettings.ObjectTypeFilters from oig in listOft.ObjectInfoGroups select oig.AdditionalData.CustomDescription).Distinct().OrderBy(x => x); } }

        public string ColumnHeader_Object { get { return "Object"; } }
        public string ColumnHeader_Graphic { get { return "Graphic"; } }
        public string ColumnHeader_LayerName { get { return "Layer"; } }
        public string ColumnHeader_LayerDescription { get { return "Layer Description"; } }
        public string ColumnHeader_RawDescription { get { return "Raw Description"; } }
        public string ColumnHeader_FullDescription { get { return "Full Description"; } }
        public string ColumnHeader_StyleName { get { return "Style"; } }
        public string ColumnHeader_StyleDescription { get { return "Style Description"; } }
        public string ColumnHeader_Area { get { return "Area"; } }
        public string ColumnHeader_LinetypeName { get { return "Linetype"; } }
        public string ColumnHeader_2DLength { get { return "2D Length"; } }
        public string ColumnHeader_3DLength { get { return "3D Length"; } }
        public string ColumnHeader_HatchPatternName { get { return "Hatch Pattern"; } }
        public string ColumnHeader_Material { get { return "Material"; } }
        public string ColumnHeader_Volume { get { return "Volume"; } }
        public string ColumnHeader_Northing { get { return "Northing"; } }
        public string ColumnHeader_Easting { get { return "Easting"; } }
        public string ColumnHeader_Elevation { get { return "Elevation"; } }
        public string ColumnHeader_Count { get { return "Count"; } }
        public string ColumnHeader_AdditionalData { get { return "Additional Data"; } }
        public string ColumnHeader_CustomDescription { get { return "Custom Description"; } }
        public string ColumnHeader_Perimeter { get { return "Perimeter"; } }
        public string ColumnHeader_ParcelNumber { get { return "Parcel Number"; } }
        public string ColumnHeader_SiteName { get { return "Site Name"; } }
        public string ColumnHeader_RotationAngle { get { return "Rotation Angle"; } }
        public string ColumnHeader_ObjectName { get { return "Object Name"; } }

        /// <summary>
        /// Wraps the public StyleColumnWidth field so the Object column width can be bound two
        /// ways.
        /// </summary>
        public DataGridLength ColumnWidth_Object { get { return StyleColumnWidth; } set { StyleColumnWidth = value; NotifyPropertyChanged("ColumnWidth_Object"); } }
        /// <summary>
        /// Nested grids get a fixed pixel width taken from the outer column's displayed width, 30
        /// less for the Object column; a displayed width of 260 gives 230.
        /// </summary>
        public DataGridLength ColumnWidth_Object_Nested { get { return new DataGridLength(StyleColumnWidth.DisplayValue - 30); } }
        public DataGridLength ColumnWidth_Graphic { get { return mGraphicColumnWidth; } set { mGraphicColumnWidth = value; NotifyPropertyChanged("ColumnWidth_Graphic"); } }
        /// <summary>
        /// Converts the outer column's displayed width into a pixel length so nested rows line up
        /// with the outer column.
        /// </summary>
        public DataGridLength ColumnWidth_Graphic_Nested { get { return new DataGridLength((double)mGraphicColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_LayerName { get { return mLayerNameColumnWidth; } set { mLayerNameColumnWidth = value; NotifyPropertyChanged("ColumnWidth_LayerName"); } }
        public DataGridLength ColumnWidth_LayerName_Nested { get { return new DataGridLength((double)mLayerNameColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_LayerDescription { get { return mLayerDescriptionColumnWidth; } set { mLayerDescriptionColumnWidth = value; NotifyPropertyChanged("ColumnWidth_LayerDescription"); } }
        public DataGridLength ColumnWidth_LayerDescription_Nested { get { return new DataGridLength((double)mLayerDescriptionColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_RawDescription { get { return mRawDescriptionColumnWidth; } set { mRawDescriptionColumnWidth = value; NotifyPropertyChanged("ColumnWidth_RawDescription"); } }
        public DataGridLength ColumnWidth_RawDescription_Nested { get { return new DataGridLength((double)mRawDescriptionColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_FullDescription { get { return mFullDescriptionColumnWidth; } set { mFullDescriptionColumnWidth = value; NotifyPropertyChanged("ColumnWidth_FullDescription"); } }
        public DataGridLength ColumnWidth_FullDescription_Nested { get { return new DataGridLength((double)mFullDescriptionColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_StyleName { get { return mStyleNameColumnWidth; } set { mStyleNameColumnWidth = value; NotifyPropertyChanged("ColumnWidth_StyleName"); } }
        public DataGridLength ColumnWidth_StyleName_Nested { get { return new DataGridLength((double)mStyleNameColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_StyleDescription { get { return mStyleDescriptionColumnWidth; } set { mStyleDescriptionColumnWidth = value; NotifyPropertyChanged("ColumnWidth_StyleDescription"); } }
        public DataGridLength ColumnWidth_StyleDescription_Nested { get { return new DataGridLength((double)mStyleDescriptionColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_Area { get { return mAreaColumnWidth; } set { mAreaColumnWidth = value; NotifyPropertyChanged("ColumnWidth_Area"); } }
        public DataGridLength ColumnWidth_Area_Nested { get { return new DataGridLength((double)mAreaColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_LinetypeName { get { return mLinetypeNameColumnWidth; } set { mLinetypeNameColumnWidth = value; NotifyPropertyChanged("ColumnWidth_LinetypeName"); } }
        public DataGridLength ColumnWidth_LinetypeName_Nested { get { return new DataGridLength((double)mLinetypeNameColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_2DLength { get { return m2DLengthColumnWidth; } set { m2DLengthColumnWidth = value; NotifyPropertyChanged("ColumnWidth_2DLength"); } }
        public DataGridLength ColumnWidth_2DLength_Nested { get { return new DataGridLength((double)m2DLengthColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_3DLength { get { return m3DLengthColumnWidth; } set { m3DLengthColumnWidth = value; NotifyPropertyChanged("ColumnWidth_3DLength"); } }
        public DataGridLength ColumnWidth_3DLength_Nested { get { return new DataGridLength((double)m3DLengthColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_HatchPatternName { get { return mHatchPatternNameColumnWidth; } set { mHatchPatternNameColumnWidth = value; NotifyPropertyChanged("ColumnWidth_HatchPatternName"); } }
        public DataGridLength ColumnWidth_HatchPatternName_Nested { get { return new DataGridLength((double)mHatchPatternNameColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_Count { get { return mCountColumnWidth; } set { mCountColumnWidth = value; NotifyPropertyChanged("ColumnWidth_Count"); } }
        public DataGridLength ColumnWidth_Count_Nested { get { return new DataGridLength((double)mCountColumnWidth.DisplayValue); } }
        public DataGridLength ColumnWidth_CustomDescription { get { return mCustomDescriptionColumnWidth; } set { mCustomDescriptionColumnWidth = value; NotifyPropertyChanged("ColumnWidth_CustomDescription"); } }
        public DataGridLength ColumnWidth_CustomDescription_Nested { get { return new DataGridLength((double)mCustomDescriptionColumnWidth.DisplayValue); } }

        /// <summary>
        /// Inverse view of MinimizeColumns for the paired option; writing one writes the other's
        /// stored flag.
        /// </summary>
        public bool PreserveColumns { get { return !GetSettings().MinimizeColumns; } set { GetSettings().MinimizeColumns = !value; NotifyPropertyChanged("MinimizeColumns"); } }
        public bool MinimizeColumns { get { return GetSettings().MinimizeColumns; } set { GetSettings().MinimizeColumns = value; NotifyPropertyChanged("MinimizeColumns"); } }

        /// <summary>
        /// Radio-style options over one Capitalization value; only a true write stores anything,
        /// because the false write comes from the option being left while the newly chosen option
        /// stores its own value.
        /// </summary>
        public bool CapitalizationNone { get { return GetSettings().Capitalization == Capitalization.None; } set { if (value) GetSettings().Capitalization = Capitalization.None; } }
        public bool CapitalizationUpper { get { return GetSettings().Capitalization == Capitalization.UpperCase; } set { if (value) GetSettings().Capitalization = Capitalization.UpperCase; } }
        public bool CapitalizationLower { get { return GetSettings().Capitalization == Capitalization.LowerCase; } set { if (value) GetSettings().Capitalization = Capitalization.LowerCase; } }
        public bool CapitalizationSentence { get { return GetSettings().Capitalization == Capitalization.Sentence; } set { if (value) GetSettings().Capitalization = Capitalization.Sentence; } }
        public bool CapitalizationTitle { get { return GetSettings().Capitalization == Capitalization.Title; } set { if (value) GetSettings().Capitalization = Capitalization.Title; } }

        /// <summary>
        /// Both output switches raise CanCreateTables, since its result depends on which outputs
        /// are on.
        /// </summary>
        public bool ExportSpreadsheet { get { return GetSettings().ExportSpreadsheet; } set { GetSettings().ExportSpreadsheet = value; NotifyPropertyChanged("CanCreateTables"); } }
        public bool ExportTable { get { return GetSettings().ExportTable; } set { GetSettings().ExportTable = value; NotifyPropertyChanged("CanCreateTables"); } }
        public string SpreadsheetFilePath { get { return GetSettings().SpreadsheetFilePath; } set { GetSettings().SpreadsheetFilePath = value; NotifyPropertyChanged("SpreadsheetFilePath"); NotifyPropertyChanged("CanCreateTables"); } }
        public string TableStyle { get { return GetSettings().TableStyle; } set { GetSettings().TableStyle = value; NotifyPropertyChanged("TableStyle"); NotifyPropertyChanged("CanCreateTables"); } }
        /// <summary>
        /// A positive number is stored in its ToString form, so 2.50 becomes 2.5. Blank, null or
        /// any part of auto such as a or au stores auto. Anything else, such as 0, -1 or xyz, keeps
        /// the old value but still notifies, so the bound box shows the stored value again. Parsing
        /// uses the current culture.
        /// </summary>
        public string ColumnWidth { get { return GetSettings().ColumnWidth; } set { double number; if (double.TryParse(value, out number) && number > 0) GetSettings().ColumnWidth = number.ToString(); else if (string.IsNullOrWhiteSpace(value) || "auto".Contains(value.ToLower())) GetSettings().ColumnWidth = "auto"; NotifyPropertyChanged("ColumnWidth"); } }
        /// <summary>
        /// Same parsing rule as ColumnWidth, applied to the symbol object height.
        /// </summary>
        public string SymbolHeight { get { return GetSettings().SymbolObjectHeight; }            set { double number; if (double.TryParse(value, out number) && number > 0) GetSettings().SymbolObjectHeight = number.ToString(); else if (string.IsNullOrWhiteSpace(value) || "auto".Contains(value.ToLower())) GetSettings().SymbolObjectHeight = "auto";      NotifyPropertyChanged("SymbolHeight"); } }
        /// <summary>
        /// Same parsing rule as ColumnWidth, applied to the symbol scale.
        /// </summary>
        public string SymbolScale { get { return GetSettings().SymbolScale; }                    set { double number; if (double.TryParse(value, out number) && number > 0) GetSettings().SymbolScale = number.ToString(); else if (string.IsNullOrWhiteSpace(value) || "auto".Contains(value.ToLower())) GetSettings().SymbolScale = "auto";                NotifyPropertyChanged("SymbolScale"); } }
        /// <summary>
        /// Same parsing rule as ColumnWidth, applied to the linetype scale.
        /// </summary>
        public string LinetypeScale { get { return GetSettings().LinetypeScale; }                set { double number; if (double.TryParse(value, out number) && number > 0) GetSettings().LinetypeScale = number.ToString(); else if (string.IsNullOrWhiteSpace(value) || "auto".Contains(value.ToLower())) GetSettings().LinetypeScale = "auto";            NotifyPropertyChanged("LinetypeScale"); } }
        /// <summary>
        /// Same parsing rule as ColumnWidth, applied to the hatch scale.
        /// </summary>
        public string HatchScale { get { return GetSettings().HatchScale; }                      set { double number; if (double.TryParse(value, out number) && number > 0) GetSettings().HatchScale = number.ToString(); else if (string.IsNullOrWhiteSpace(value) || "auto".Contains(value.ToLower())) GetSettings().HatchScale = "auto";                  NotifyPropertyChanged("HatchScale"); } }

        /// <summary>
        /// These table-layout options are plain pass-throughs to the settings and raise no change
        /// notification.
        /// </summary>
        public bool IncludeTitleRow { get { return GetSettings().IncludeTitleRow; } set { GetSettings().IncludeTitleRow = value; } }
        public bool IncludeHeaderRow { get { return GetSettings().IncludeHeaderRow; } set { GetSettings().IncludeHeaderRow = value; } }
        public bool IncludeObjectsColumn { get { return GetSettings().IncludeObjectsColumn; } set { GetSettings().IncludeObjectsColumn = value; } }
        public bool IncludeLegendTitle { get { return GetSettings().IncludeLegendTitle; } set { GetSettings().IncludeLegendTitle = value; } }
        public string LegendTitle { get { return GetSettings().LegendTitle; } set { GetSettings().LegendTitle = value; } }

        /// <summary>
        /// Returns the settings' list of all selected attributes.
        /// </summary>
        internal List<string> GetAdditionalInfoList()
        {
            return mSettings.GetAllSelectedAttributes();
        }
    }
}
