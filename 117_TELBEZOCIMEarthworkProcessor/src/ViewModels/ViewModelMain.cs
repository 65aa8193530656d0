/*
 * Backs a WPF window that lists earthwork sets, each with proposed and existing surfaces, regions,
 * factors and calculated cut, fill, net and stripping values, and sums those values into a totals
 * row. The sets live in EarthworkSets as wrappers around their models; SelectedEarthworkSet drives
 * the single-set commands such as delete, copy, move, save and region selection, while the
 * multi-selection SelectedEarthworkSets drives export and write. Calculation, region hiding,
 * drawing regeneration and export go through static EarthworkProcessor calls, after which
 * ReSetColumnsVisibilty rebuilds the surface lookup and raises a change for every property so the
 * computed totals are read again. InitializeViewModelSettings must run licensing before analytics,
 * because a missing license throws and stops the call. Export and write first pass through
 * IsValidEarthwork, which can calculate sets still showing "N/A" and report bad surfaces or
 * regions before any file is produced.
 */
#region Namespaces
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.UserControls.Services;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
#endregion

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal partial class ViewModelMain : TELBEZO.C3D.Shared.ViewModels.CivilMainViewModelBase
    {
        #region Fields

        /// <summary>
        /// Owner window for the dialogs this view model opens; export and write close it after they
        /// succeed.
        /// </summary>
        private readonly System.Windows.Window _window;
        /// <summary>
        /// Read only by SaveEarthworkSets: when true and at least one set exists, the sets are
        /// written to model space and their surfaces are created before the data provider saves
        /// them.
        /// </summary>
        internal bool CreateSurfacesOnSave;
        /// <summary>
        /// Persists the current list of set models in SaveEarthworkSets; the field is readonly, so
        /// it can only be assigned in a constructor.
        /// </summary>
        private readonly EarthworkSetDataProvider _earthworkSetDataProvider;
        /// <summary>
        /// Backing store for ColumnInfos; replacing the whole collection through the property
        /// raises a change, but edits inside the collection rely on ObservableCollection's own
        /// notifications.
        /// </summary>
        private ObservableCollection<ColumnInfo> mColumnInfos;
        /// <summary>
        /// Each width below backs a ColumnWidth_ property whose setter also notifies the matching
        /// _Nested property, so both stay in step.
        /// </summary>
        private System.Windows.Controls.DataGridLength _columnWidthName;
        private System.Windows.Controls.DataGridLength _columnWidthProposedSurface;
        private System.Windows.Controls.DataGridLength _columnWidthExistingSurface;
        private System.Windows.Controls.DataGridLength _columnWidthSubgradeRegions;
        private System.Windows.Controls.DataGridLength _columnWidthSubgradeDepth;
        private System.Windows.Controls.DataGridLength _columnWidthCutFactor;
        private System.Windows.Controls.DataGridLength _columnWidthFillFactor;
        private System.Windows.Controls.DataGridLength _columnWidthCut;
        private System.Windows.Controls.DataGridLength _columnWidthFill;
        private System.Windows.Controls.DataGridLength _columnWidthNet;
        private System.Windows.Controls.DataGridLength _columnWidthStrippingDepth;
        private System.Windows.Controls.DataGridLength _columnWidthStrippingVolume;
        private System.Windows.Controls.DataGridLength _columnWidthLabel;
        /// <summary>
        /// The shade width has no _Nested counterpart, so its setter raises only its own change.
        /// </summary>
        private System.Windows.Controls.DataGridLength _columnWidthShade;
        /// <summary>
        /// Every total, the run-all check and the name-uniqueness helpers enumerate this
        /// collection, so it must be assigned before any of them is read.
        /// </summary>
        private ObservableCollection<EarthworkSetWrapper> _earthworkSets;
        /// <summary>
        /// Target of the single-set commands; delete, move, region selection and save dereference
        /// it without their own null check.
        /// </summary>
        private EarthworkSetWrapper _selectedEarthworkSet;
        /// <summary>
        /// Multi-selection from the grid as an untyped list; export and write cast every item to
        /// EarthworkSetWrapper, so it must hold only wrappers.
        /// </summary>
        private IList _selectedEarthworkSets;
        /// <summary>
        /// Width of the first column of the totals row; RefreshTotalRowPosition sets it to a fixed
        /// 32 pixels.
        /// </summary>
        private System.Windows.GridLength _totalRowFirstCol;

        #endregion

        #region Properties/Enums

        /// <summary>
        /// Main window of the view model.
        /// </summary>
        public System.Windows.Window Window
        {
            get
            {
                // Read-only access; the window is the owner passed to message dialogs and the one
                // disabled, enabled or closed by export and write.
                return _window;
            }
        }

        /// <summary>
        /// Column information.
        /// </summary>
        public ObservableCollection<ColumnInfo> ColumnInfos
        {
            get
            {
                return mColumnInfos;
            }
            set
            {
                // Replacing the collection raises the change for ColumnInfos; adding or removing
                // items inside it does not pass through this setter.
                mColumnInfos = value;
                RaisePropertyChanged(nameof(ColumnInfos));
            }
        }

        /// <summary>
        /// Fixed header texts bound by the grid; they have no setters and never raise a change of
        /// their own.
        /// </summary>
        public string ColumnHeader_Name { get { return "Name"; } }
        public string ColumnHeader_Proposed_Surface { get { return "Proposed Surface"; } }
        public string ColumnHeader_Existing_Surface { get { return "Existing Surface"; } }
        public string ColumnHeader_Subgrade_Regions { get { return "Subgrade Regions"; } }
        public string ColumnHeader_Subgrade_Depth { get { return "Subgrade Depth"; } }
        public string ColumnHeader_Cut_Factor { get { return "Cut Factor"; } }
        public string ColumnHeader_Fill_Factor { get { return "Fill Factor"; } }
        /// <summary>
        /// The volume unit is read from EarthworkProcessor on every get, so a unit change shows
        /// only after a change for this header, or for all properties, is raised.
        /// </summary>
        public string ColumnHeader_Cut { get { return "Cut " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.VolumeUnit; } }
        public string ColumnHeader_Fill { get { return "Fill " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.VolumeUnit; } }
        public string ColumnHeader_Net { get { return "Net " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.VolumeUnit; } }
        public string ColumnHeader_Stripping_Depth { get { return "Stripping Depth"; } }
        public string ColumnHeader_Stripping_Volume { get { return "Stripping Volume " + TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.VolumeUnit; } }

        public string ColumnHeader_Label { get { return "Label"; } }
        public string ColumnHeader_Shade { get { return "Shade"; } }

        public System.Windows.Controls.DataGridLength ColumnWidth_Name
        {
            get { return _columnWidthName; }
            set
            {
                // Raising the _Nested name as well makes any nested grid bound to it re-read the
                // width together with the outer column.
                _columnWidthName = value;
                RaisePropertyChanged(nameof(ColumnWidth_Name));
                RaisePropertyChanged(nameof(ColumnWidth_Name_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Name_Nested
        {
            get
            {
                // DisplayValue is NaN until the column has been measured; once it is known the
                // nested width becomes a fixed pixel width equal to what the outer column shows,
                // for example a star column displayed at 140 pixels yields a plain 140-pixel
                // width.
                if (!double.IsNaN(ColumnWidth_Name.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Name.DisplayValue);
                // Before measurement the original length, star or auto, is passed through
                // unchanged so the nested column sizes by the same rule.
                return ColumnWidth_Name;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Proposed_Surface
        {
            get { return _columnWidthProposedSurface; }
            set
            {
                _columnWidthProposedSurface = value;
                RaisePropertyChanged(nameof(ColumnWidth_Proposed_Surface));
                RaisePropertyChanged(nameof(ColumnWidth_Proposed_Surface_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Proposed_Surface_Nested
        {
            get
            {
                // Same rule as the name column: a measured display width becomes a pixel width,
                // and an unmeasured width is returned as it stands.
                if (!double.IsNaN(ColumnWidth_Proposed_Surface.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Proposed_Surface.DisplayValue);
                return ColumnWidth_Proposed_Surface;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Existing_Surface
        {
            get { return _columnWidthExistingSurface; }
            set
            {
                _columnWidthExistingSurface = value;
                RaisePropertyChanged(nameof(ColumnWidth_Existing_Surface));
                RaisePropertyChanged(nameof(ColumnWidth_Existing_Surface_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Existing_Surface_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Existing_Surface.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Existing_Surface.DisplayValue);
                return ColumnWidth_Existing_Surface;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Subgrade_Regions
        {
            get { return _columnWidthSubgradeRegions; }
            set
            {
                _columnWidthSubgradeRegions = value;
                RaisePropertyChanged(nameof(ColumnWidth_Subgrade_Regions));
                RaisePropertyChanged(nameof(ColumnWidth_Subgrade_Regions_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Subgrade_Regions_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Subgrade_Regions.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Subgrade_Regions.DisplayValue);
                return ColumnWidth_Subgrade_Regions;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Subgrade_Depth
        {
            get { return _columnWidthSubgradeDepth; }
            set
            {
                _columnWidthSubgradeDepth = value;
                RaisePropertyChanged(nameof(ColumnWidth_Subgrade_Depth));
                RaisePropertyChanged(nameof(ColumnWidth_Subgrade_Depth_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Subgrade_Depth_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Subgrade_Depth.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Subgrade_Depth.DisplayValue);
                return ColumnWidth_Subgrade_Depth;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Cut_Factor
        {
            get { return _columnWidthCutFactor; }
            set
            {
                _columnWidthCutFactor = value;
                RaisePropertyChanged(nameof(ColumnWidth_Cut_Factor));
                RaisePropertyChanged(nameof(ColumnWidth_Cut_Factor_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Cut_Factor_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Cut_Factor.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Cut_Factor.DisplayValue);
                return ColumnWidth_Cut_Factor;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Fill_Factor
        {
            get { return _columnWidthFillFactor; }
            set
            {
                _columnWidthFillFactor = value;
                RaisePropertyChanged(nameof(ColumnWidth_Fill_Factor));
                RaisePropertyChanged(nameof(ColumnWidth_Fill_Factor_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Fill_Factor_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Fill_Factor.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Fill_Factor.DisplayValue);
                return ColumnWidth_Fill_Factor;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Cut
        {
            get { return _columnWidthCut; }
            set
            {
                _columnWidthCut = value;
                RaisePropertyChanged(nameof(ColumnWidth_Cut));
                RaisePropertyChanged(nameof(ColumnWidth_Cut_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Cut_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Cut.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Cut.DisplayValue);
                return ColumnWidth_Cut;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Fill
        {
            get { return _columnWidthFill; }
            set
            {
                _columnWidthFill = value;
                RaisePropertyChanged(nameof(ColumnWidth_Fill));
                RaisePropertyChanged(nameof(ColumnWidth_Fill_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Fill_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Fill.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Fill.DisplayValue);
                return ColumnWidth_Fill;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Net
        {
            get { return _columnWidthNet; }
            set
            {
                _columnWidthNet = value;
                RaisePropertyChanged(nameof(ColumnWidth_Net));
                RaisePropertyChanged(nameof(ColumnWidth_Net_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Net_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Net.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Net.DisplayValue);
                return ColumnWidth_Net;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Stripping_Depth
        {
            get { return _columnWidthStrippingDepth; }
            set
            {
                _columnWidthStrippingDepth = value;
                RaisePropertyChanged(nameof(ColumnWidth_Stripping_Depth));
                RaisePropertyChanged(nameof(ColumnWidth_Stripping_Depth_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Stripping_Depth_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Stripping_Depth.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Stripping_Depth.DisplayValue);
                return ColumnWidth_Stripping_Depth;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Stripping_Volume
        {
            get { return _columnWidthStrippingVolume; }
            set
            {
                _columnWidthStrippingVolume = value;
                RaisePropertyChanged(nameof(ColumnWidth_Stripping_Volume));
                RaisePropertyChanged(nameof(ColumnWidth_Stripping_Volume_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Stripping_Volume_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Stripping_Volume.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Stripping_Volume.DisplayValue);
                return ColumnWidth_Stripping_Volume;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Label
        {
            get { return _columnWidthLabel; }
            set
            {
                _columnWidthLabel = value;
                RaisePropertyChanged(nameof(ColumnWidth_Label));
                RaisePropertyChanged(nameof(ColumnWidth_Label_Nested));
            }
        }
        public System.Windows.Controls.DataGridLength ColumnWidth_Label_Nested
        {
            get
            {
                // A measured display width becomes a pixel width; NaN falls back to the original
                // length.
                if (!double.IsNaN(ColumnWidth_Label.DisplayValue))
                    return new System.Windows.Controls.DataGridLength(ColumnWidth_Label.DisplayValue);
                return ColumnWidth_Label;
            }
        }

        public System.Windows.Controls.DataGridLength ColumnWidth_Shade
        {
            get { return _columnWidthShade; }
            set
            {
                _columnWidthShade = value;
                RaisePropertyChanged(nameof(ColumnWidth_Shade));
            }
        }

        public ObservableCollection<EarthworkSetWrapper> EarthworkSets
        {
            get
            {
                return _earthworkSets;
            }
            set
            {
                // Replacing the collection raises only the EarthworkSets change; the totals are
                // computed from it but are not notified here.
                _earthworkSets = value;
                RaisePropertyChanged(nameof(EarthworkSets));
            }
        }
        public EarthworkSetWrapper SelectedEarthworkSet
        {
            get { return _selectedEarthworkSet; }
            set
            {
                // RedrawGrid assigns null and then the same wrapper again so that two changes are
                // raised and the grid refreshes its selection.
                _selectedEarthworkSet = value;
                RaisePropertyChanged(nameof(SelectedEarthworkSet));
            }
        }
        public IList SelectedEarthworkSets
        {
            get
            {
                return _selectedEarthworkSets;
            }
            set
            {
                // The grid can hand over a different list instance; CanExportEarthworkSet reads
                // its Count each time the command state is queried.
                _selectedEarthworkSets = value;
                RaisePropertyChanged(nameof(SelectedEarthworkSets));

            }
        }

        public System.Windows.GridLength TotalRowFirstCol
        {
            get
            {
                return _totalRowFirstCol;
            }
            set
            {
                // Only RefreshTotalRowPosition assigns this, with a fixed 32-pixel width.
                _totalRowFirstCol = value;
                RaisePropertyChanged(nameof(TotalRowFirstCol));
            }
        }

        /// <summary>
        /// Computed on every read with no cache, so the shown value changes only when a change for
        /// TotalCut or for all properties is raised.
        /// </summary>
        public string TotalCut
        {
            get
            {

                // The two flags separate three results: an empty string when no set passes
                // IsValid, including an empty list, "N/A" when valid sets exist but none has a Cut
                // that parses as a number, and the sum otherwise.
                bool foundCut = false;
                bool foundValidCut = false;
                double totalCut = 0;
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(x => x.IsValid()))
                    {
                        foundValidCut = true;
                    }
                    // Only valid sets are summed, and a Cut that does not parse is skipped without
                    // failing; for example valid sets with Cut "10.5", "N/A" and "4" give 14.5.
                    foreach (var earthworkSet in EarthworkSets.Where(x => x.IsValid()))
                    {
                        // TryParse and the later ToString both use the current culture, so a
                        // decimal separator that does not match the culture makes the value be
                        // skipped.
                        if (double.TryParse(earthworkSet.Cut, out var tempCut))
                        {
                            totalCut += tempCut;
                            foundCut = true;
                        }
                    }
                }

                //Returns string.Empty if there are no valid Earthwork Sets
                if (!foundValidCut)
                {
                    return string.Empty;
                }
                //Returns N/A if User has not calculated Surface Pairs
                if (!foundCut)
                {
                    return "N/A";
                }

                //Found Values of Cut for a valid Surface Pair
                return totalCut.ToString();
            }
        }

        /// <summary>
        /// Follows the same three-way rule as TotalCut, applied to each valid set's Fill text.
        /// </summary>
        public string TotalFill
        {
            get
            {
                bool foundFill = false;
                bool foundValidFill = false;
                double totalFill = 0;
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(x => x.IsValid()))
                    {
                        foundValidFill = true;
                    }
                    // For example valid sets with Fill "3" and "N/A" give "3"; if both were "N/A"
                    // the result would be "N/A".
                    foreach (var earthworkSet in EarthworkSets.Where(x => x.IsValid()))
                    {
                        if (double.TryParse(earthworkSet.Fill, out var tempFill))
                        {
                            totalFill += tempFill;
                            foundFill = true;
                        }
                    }
                }

                //Returns string.Empty if there are no valid Earthwork Sets
                if (!foundValidFill)
                {
                    return string.Empty;
                }
                //Returns N/A if User has not calculated Surface Pairs
                if (!foundFill)
                {
                    return "N/A";
                }

                //Found Values of Fill for a valid Surface Pair
                return totalFill.ToString();
            }
        }

        /// <summary>
        /// Follows the same three-way rule as TotalCut, applied to each valid set's Net text; a
        /// negative Net that parses is added with its sign.
        /// </summary>
        public string TotalNet
        {
            get
            {

                bool foundNet = false;
                bool foundValidNet = false;
                double totalNet = 0;
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(x => x.IsValid()))
                    {
                        foundValidNet = true;
                    }
                    // For example Net values "12" and "-5" sum to 7; a set outside IsValid adds
                    // nothing even when its Net parses.
                    foreach (var earthworkSet in EarthworkSets.Where(x => x.IsValid()))
                    {
                        if (double.TryParse(earthworkSet.Net, out var tempNet))
                        {
                            totalNet += tempNet;
                            foundNet = true;
                        }
                    }
                }

                //Returns string.Empty if there are no valid Earthwork Sets
                if (!foundValidNet)
                {
                    return string.Empty;
                }
                //Returns N/A if User has not calculated Surface Pairs
                if (!foundNet)
                {
                    return "N/A";
                }

                //Found Values of Net for a valid Surface Pair
                return totalNet.ToString();
            }
        }

        /// <summary>
        /// Follows the same three-way rule as TotalCut, applied to each valid set's StrippingVolume
        /// text.
        /// </summary>
        public string TotalStrippingVolume
        {
            get
            {

                bool foundStripping = false;
                bool foundValidStripping = false;
                double totalStripping = 0;
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(x => x.IsValid()))
                    {
                        foundValidStripping = true;
                    }
                    // Any stripping volume that parses is summed, so a single calculated set is
                    // enough to move the total off "N/A".
                    foreach (var earthworkSet in EarthworkSets.Where(x => x.IsValid()))
                    {
                        if (double.TryParse(earthworkSet.StrippingVolume, out var tempStripping))
                        {
                            totalStripping += tempStripping;
                            foundStripping = true;
                        }
                    }
                }

                //Returns string.Empty if there are no valid Earthwork Sets
                if (!foundValidStripping)
                {
                    return string.Empty;
                }
                //Returns N/A if User has not calculated Surface Pairs
                if (!foundStripping)
                {
                    return "N/A";
                }

                //Found Values of Stripping for a valid Surface Pair
                return totalStripping.ToString();
            }
        }

        /// <summary>
        /// Returns true or false, will only be false if the user has turned off the visibility of the totals row.
        /// </summary>
        public bool DisplayTotalRow
        {
            get
            {
                // Read from the current user settings on each get; a change in the settings shows
                // only after a change for this property, or for all properties, is raised.
                return UserSettings.Current.EarthworkProcessorSettings.DisplayTotalRow;
            }
        }

        /// <summary>
        /// Lookup List of available Surfaces
        /// </summary>
        public IEnumerable<TELBEZO.CIM.EarthworkProcessor.DataProvider.LookupItem> SurfacesLookupProvider
        { get; private set; }

        /// <summary>
        /// Command for show the filter dialog window.
        /// </summary>
        public ICommand SubgradeRegionFilterCommand
        { get; private set; }

        /// <summary>
        /// Command for Run All operation.
        /// </summary>
        public ICommand RunAllEarthworkSetCommand
        { get; private set; }

        /// <summary>
        /// Command for Add Earthwork Set operation.
        /// </summary>
        public ICommand AddEarthworkSetCommand
        { get; private set; }

        /// <summary>
        /// Command for Delete Earthwork Set operation.
        /// </summary>
        public ICommand DeleteSelectedESCommand
        { get; private set; }

        /// <summary>
        /// Command for Copy Earthwork Set operation.
        /// </summary>
        public ICommand CopySelectedESCommand
        { get; private set; }

        /// <summary>
        /// Command for move selected Earthwork Set up.
        /// </summary>
        public ICommand MoveSelectedESUpCommand
        { get; private set; }

        /// <summary>
        ///  Command for move selected Earthwork Set down.
        /// </summary>
        public ICommand MoveSelectedESDownCommand
        { get; private set; }

        /// <summary>
        /// Command for Save Earthwork Set operation
        /// </summary>
        public ICommand SaveSelectedESCommand
        { get; private set; }

        /// <summary>
        /// Command for Load Earthwork Set operation
        /// </summary>
        public ICommand LoadSelectedESCommand
        { get; private set; }


        /// <summary>
        /// Command for write Earthwork Set operation.
        /// </summary>
        public ICommand WriteEarthworkSetCommand
        { get; private set; }

        /// <summary>
        /// Command for export Earthwork Set operation.
        /// </summary>
        public ICommand ExportEarthworkSetCommand
        { get; private set; }

        /// <summary>
        /// Command for Delete All Earthwork Set operation.
        /// </summary>
        public ICommand DeleteAllEarthworkSetCommand
        { get; private set; }
        #endregion

        #region Private or Protected methods

        /// <summary>
        /// Calls the Help window
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="eventArgs"></param>
        private void OnHelp(object parameter, System.Windows.Input.ExecutedRoutedEventArgs eventArgs)
        {
            // show help window
            Help(null);
        }

        #endregion

        #region Custom Methods
        /// <summary>
        /// Licensing runs first: InitializeLicensing throws when no license is acquired, which ends
        /// this call before any analytics session starts.
        /// </summary>
        internal void InitializeViewModelSettings()
        {
            // The license request uses WindowHandle, so the window must be available before this
            // call.
            InitializeLicensing();
            InitializeAnalyticsSession();
        }

        /// <summary>
        /// Raises the property changed event for the given property.
        /// </summary>
        /// <param name="propertyName"></param>
        public void NotifyPropertyChanged(string propertyName = null)
        {
            // Gives callers outside the class a way to raise a change; the default null asks
            // bindings to re-read every property.
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Initializes Analytics.
        /// </summary>
        private void InitializeAnalyticsSession()
        {
            // The version, tool, product and host details are gathered before the user lookup so
            // that a failing lookup still leaves an app description to start the session with.
            var addInVersion = TELBEZO.Util.DebugTools.ProductInformation.GetInstalledTELBEZOProductVersion(AddIn.Environment.AddInAssemblyDirectory);
            var telbezoAppInfo = new TELBEZO.Analytics.Shared.Models.TelbezoAppInfo(AddIn.Environment.ToolId, AddIn.Environment.ApplicationDisplayName, addInVersion);
            var telbezoProductInfo = new TELBEZO.Analytics.Shared.Models.TelbezoProductInfo(AddIn.Environment.ProductData.Id, AddIn.Environment.ProductData.Name, addInVersion);
            var autodeskAppInfo = new TELBEZO.Analytics.Shared.Models.AutodeskAppInfo(AddIn.AutodeskEnvironment.VersionNumber, AddIn.AutodeskEnvironment.SubVersionNumber, AddIn.AutodeskEnvironment.VersionBuild, AddIn.AutodeskEnvironment.Language);

            TELBEZO.Analytics.Shared.Models.TelbezoUserInfo telbezoUserInfo;
            try
            {
                // Any failure while reading the signed-in user leaves the user info null, and the
                // session is still started with the null user.
                var addInAuthentication = new TELBEZO.Authentication.AddIns.AddInAuthentication(Common.GetProductName(), TELBEZO.Authentication.Shared.AuthenticationEnvironment.Production);
                var signedInUser = addInAuthentication.GetSignedInUser();
                var telbezoOrg = new TELBEZO.Analytics.Shared.Models.TelbezoOrganizationInfo(signedInUser.OrganizationId, signedInUser.OrganizationName);
                telbezoUserInfo = new TELBEZO.Analytics.Shared.Models.TelbezoUserInfo(signedInUser.Id, signedInUser.Email, signedInUser.DisplayName, telbezoOrg);
            }
            catch
            {
                telbezoUserInfo = null;
            }
            // Errors from starting the session are swallowed, so a failing analytics start never
            // stops initialization.
            try
            {
                StartAnalyticsSession(telbezoAppInfo, telbezoProductInfo, autodeskAppInfo, telbezoUserInfo);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes Licensing
        /// </summary>
        private void InitializeLicensing()
        {
            // initialize licensing
            var request = new TELBEZO.Wpf.Shared.Licensing.InitializeLicensingRequest(
                AddIn.AutodeskEnvironment.Language,
                AddIn.AutodeskEnvironment.VersionBuild,
                AddIn.AutodeskEnvironment.VersionNumber,
                System.Reflection.Assembly.GetExecutingAssembly(),
                WindowHandle,
                AddIn.Environment.AddInAssemblyDirectory,
                AddIn.Environment.ToolId,
                true,
                true,
                true);

            // A result without an acquired license throws a LicenseNotFoundException; the caller
            // does not catch it here, so it propagates out of InitializeViewModelSettings.
            var result = InitializeLicensing(request);
            if (result.LicenseAcquired == false)
            {
                throw new TELBEZO.Licensing.Client2.LicenseNotFoundException();
            }
        }

        /// <summary>
        /// Drives whether the Run All command is enabled; the list is scanned again each time the
        /// command state is queried.
        /// </summary>
        private bool CanRunAllEarthworkSet(object obj)
        {
            //Returns true if there are valid Earthwork Sets.
            return EarthworkSets.Count(earthworkSet => earthworkSet.IsValid()) > 0;
        }
        /// <summary>
        /// Runs the calculation for every valid set after the user confirms; sets that fail IsValid
        /// are neither calculated nor listed.
        /// </summary>
        private void ExecuteRunAllEarthworkSet(object obj)
        {
            // The list is taken once so the dialog, the hiding, the calculation and the validation
            // all work on the same sets.
            var validEarthworkSets = EarthworkSets.Where(x => x.IsValid()).ToList();
            if (validEarthworkSets.Count == 0)
                return;


            // Each dialog line reads like "Earthwork Set 1, regions: 3."; the count in the message
            // is the number of valid sets.
            var earthworkSetNameList = validEarthworkSets.Select(x => x.Name + ", regions: " + x.Regions.Count + ".").ToList();
            // The region total counts every set without errors, which can include sets left out of
            // the valid list, so it may differ from the sum of the listed region counts.
            var regionsCount = EarthworkSets.Where(x => !x.HasErrors).Select(x => x.Regions.Count).Sum();
            var messageService = new MessageDialogService();

            // No is passed as the default result, so only an explicit Yes starts the calculation.
            if (messageService.Show(Window, "Information",
                string.Format("Overall {0} Earthwork Sets with {1} regions are not visible or already contain calculation results.", earthworkSetNameList.Count, regionsCount), earthworkSetNameList, MessageDialogResult.No) == MessageDialogResult.Yes)
            {
                // The regions are hidden before any set is calculated, then each set is calculated
                // in list order.
                EarthworkProcessor.HideRegions(validEarthworkSets);
                foreach (var earthworkSetWrapper in validEarthworkSets)
                {
                    // Reset before each calculation so CalculateLabels runs with the flag cleared
                    // for that set.
                    earthworkSetWrapper.ForceUpdateESCutFillNet = false;
                    EarthworkProcessor.CalculateLabels(earthworkSetWrapper, false);
                }

                // After calculation the surface lookup is rebuilt and every property change is
                // raised so the grid and totals show the new values, then the drawing is
                // regenerated and any problems are reported.
                ReSetColumnsVisibilty();
                TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.ThisDrawing().Regen();
                ValidateEarthworkSets(validEarthworkSets);
            }
        }

        /// <summary>
        /// Reports surfaces without data, surfaces that do not overlap and illegal regions.
        /// </summary>
        /// <param name="earthworkSetWrappers"></param>
        /// <returns>True if anything was reported.</returns>
        internal bool ValidateEarthworkSets(List<EarthworkSetWrapper> earthworkSetWrappers)
        {
            // Gathers every problem across all given sets first, so each kind of issue is shown in
            // one report instead of one dialog per set.
            var surfacesWithoutData = new List<string>();
            var surfacesWithoutOverlap = new List<ListViewLookup>();
            var regionReports = new List<RegionReport>();
            foreach (var earthworkSet in earthworkSetWrappers)
            {
                // One set can add two entries here, one per surface; two sets using the same
                // surface add its name twice.
                if (!earthworkSet.IsProposedSurfaceHasData)
                {
                    surfacesWithoutData.Add(earthworkSet.ProposedSurface.DisplayValue);
                }
                if (!earthworkSet.IsExistingSurfaceHasData)
                {
                    surfacesWithoutData.Add(earthworkSet.ExistingSurface.DisplayValue);
                }
                // Overlap entries keep the set name so the report shows which set each
                // non-overlapping surface belongs to.
                if (!earthworkSet.IsProposedSurfaceOverlap)
                {
                    surfacesWithoutOverlap.Add(new ListViewLookup { Name = earthworkSet.ProposedSurface.DisplayValue, SetName = earthworkSet.Name });
                }
                if (!earthworkSet.IsExistingSurfaceOverlap)
                {
                    surfacesWithoutOverlap.Add(new ListViewLookup { Name = earthworkSet.ExistingSurface.DisplayValue, SetName = earthworkSet.Name });
                }
                // Only sets with at least one illegal bounded polygon region add reports, and
                // GetRegionReports adds one report per such region.
                if (earthworkSet.Regions.Any(r => r.IsIllegalBoundedPolygon))
                {
                    regionReports.AddRange(GetRegionReports(earthworkSet));
                }
            }

            // The reports are shown in a fixed order: surfaces without data, then surfaces without
            // overlap, then illegal regions.
            if (surfacesWithoutData.Count > 0)
            {
                EarthworkProcessor.ShowListReport(surfacesWithoutData, "The following surfaces have no data:");
            }
            if (surfacesWithoutOverlap.Count > 0)
            {
                EarthworkProcessor.ShowListReport(surfacesWithoutOverlap, "The following surfaces do not overlap:");
            }
            if (regionReports.Count > 0)
            {
                ShowRegionReport(regionReports);
            }

            // IsValidEarthwork negates this result, so any reported problem blocks the export or
            // write.
            return surfacesWithoutData.Count > 0 || surfacesWithoutOverlap.Count > 0 || regionReports.Count > 0;
        }

        /// <summary>
        /// SelectedEarthworkSet must not be null here; its filter option picks between picking
        /// regions in the drawing and applying the filter dialog.
        /// </summary>
        private void ExecuteSelectRegionCommand(object obj)
        {
            if (SelectedEarthworkSet.SelectedFilterOption == FilterSelectionEnum.BySelection)
            {
                AddRegionsByProfileSelection();
            }
            else
            {
                // Every option other than BySelection goes to the filter dialog.
                AddRegionsByFilterCriteria();
            }

            // Have the region pane open
            SelectedEarthworkSet.IsExpanded = true;
        }

        /// <summary>
        /// The new set gets the plain name "Earthwork Set" or the first free numbered name, and
        /// becomes the selection.
        /// </summary>
        private void ExecuteAddEarthworkSet(object obj)
        {
            //Create New Earthwork Set/Wrapper and add it to the Collection
            EarthworkSets.Add(new EarthworkSetWrapper(new EarthworkSet
            {
                Name = GetEarthworkSetName("Earthwork Set")
            }));
            // The new wrapper is always the last item, so selecting by the last index selects it.
            SelectedEarthworkSet = EarthworkSets[EarthworkSets.Count - 1];
            // Without a force flag this only acts when the list has just gone from empty to one
            // set.
            RefreshTotalRowPosition();
        }
        /// <summary>
        /// Lays out the totals row once the grid has rows: with one set, or when forced by a load
        /// that may add several sets at once, the first column is set to 32 pixels and every
        /// property change is raised.
        /// </summary>
        private void RefreshTotalRowPosition(bool forceRefresh = false)
        {
            //Refresh Stackpanel position only when first ES is added
            if (EarthworkSets.Count == 1 || forceRefresh)
            {
                TotalRowFirstCol = new System.Windows.GridLength(32, System.Windows.GridUnitType.Pixel);
                // A null name asks WPF bindings to re-read all properties, which also refreshes
                // the computed totals and DisplayTotalRow.
                RaisePropertyChanged(null);
            }
        }
        /// <summary>
        /// Gets a valid earthwork set name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetEarthworkSetName(string name)
        {
            // Returns the name as given when it is free; otherwise it counts up from 1, for
            // example with "Earthwork Set" and "Earthwork Set 1" taken it tries "Earthwork Set 1"
            // and returns "Earthwork Set 2".
            var earthworkSetName = name;
            var earthWorkSetsContainsNewName = EarthworkSets.Any(x => x.Name.Equals(earthworkSetName));

            if (earthWorkSetsContainsNewName)
            {
                var tempCount = 0;
                do
                {
                    tempCount++;
                    // The numbered names always start with "Earthwork Set", whatever name was
                    // passed in, so a loaded set named "Grading" that clashes becomes "Earthwork
                    // Set 1" or the next free number.
                    earthworkSetName = "Earthwork Set " + tempCount.ToString();
                    // The comparison is exact and case-sensitive, so "earthwork set" does not
                    // clash with "Earthwork Set".
                    earthWorkSetsContainsNewName = EarthworkSets.Any(x => x.Name.Equals(earthworkSetName));
                } while (earthWorkSetsContainsNewName);
            }

            return earthworkSetName;
        }

        /// <summary>
        /// Drives whether the delete commands are enabled; both delete methods dereference the
        /// selection without checking it themselves.
        /// </summary>
        private bool CanDeleteSelectedES(object obj)
        {
            return SelectedEarthworkSet != null;
        }

        private void ExecuteDeleteSelectedES(object obj)
        {
            var messageService = new MessageDialogService();


            // Cancel is the default result. Yes saves the set to a file first and No deletes
            // without saving; the set is kept when the save dialog is cancelled or fails.
            var result = messageService.Show(Window, "Information", "Delete " + SelectedEarthworkSet.Name + "?", MessageDialogResult.Cancel);

            if (result == MessageDialogResult.Cancel)
                return;

            // CheckIfSaveFileDialog returns false both when the dialog is cancelled and when
            // writing fails, and in either case the set is kept.
            if (result == MessageDialogResult.Yes)
            {
                if (!CheckIfSaveFileDialog())
                    return;
            }

            // Reached on No, or on Yes after a successful save.
            DeleteEarthworkSet();
        }

        /// <summary>
        /// Like ExecuteDeleteSelectedES, but the set's drawing objects are removed by its Id and
        /// Name before the set leaves the list.
        /// </summary>
        private void ExecuteDeleteSelectedESWithObjects(object obj)
        {
            var messageService = new MessageDialogService();

            // Cancel is the default result; Yes saves to a file first, No deletes without saving.
            var result = messageService.Show(Window, "Information", "Delete " + SelectedEarthworkSet.Name + " and all its objects?", MessageDialogResult.Cancel);

            if (result == MessageDialogResult.Cancel)
                return;

            if (result == MessageDialogResult.Yes)
            {
                if (!CheckIfSaveFileDialog())
                    return;
            }
            // The drawing objects go first because DeleteEarthworkSet clears the selection these
            // arguments are read from.
            EarthworkProcessor.DeleteEarthworkSetObjects(SelectedEarthworkSet.Id, SelectedEarthworkSet.Name);
            DeleteEarthworkSet();
        }

        /// <summary>
        /// A set with errors is not copied; the copy is built from a cloned model so edits to it do
        /// not go through the original wrapper.
        /// </summary>
        private void ExecuteCopySelectedES(object obj)
        {
            if (SelectedEarthworkSet == null || SelectedEarthworkSet.HasErrors)
                return;

            // The copy name is the original plus " - Copy", extended until no set has that name.
            var copyName = GetFileNameSaveFileDialogForJson(SelectedEarthworkSet.Name, " - Copy");
            var copy = new EarthworkSetWrapper(SelectedEarthworkSet.CloneModel(true))
            {
                Name = copyName
            };
            // The copy is appended at the end of the list and becomes the selection.
            EarthworkSets.Add(copy);
            SelectedEarthworkSet = copy;
        }

        /// <summary>
        /// Removes the selected earthwork set and selects its neighbour.
        /// </summary>
        private void DeleteEarthworkSet()
        {
            // The index is taken before removal so the neighbour can be picked: with three sets,
            // removing index 1 selects the set that moved into index 1, removing index 2 selects
            // index 1, and removing the only set selects null.
            var index = EarthworkSets.IndexOf(SelectedEarthworkSet);
            EarthworkSets.RemoveAt(index);
            SelectedEarthworkSet = index + 1 <= EarthworkSets.Count
                ? EarthworkSets[index]
                : index - 1 == -1 ? null : EarthworkSets[index - 1];
            // Raises every property change so the totals and the command states reflect the
            // shorter list.
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Appends the suffix to the name until it is unique among the earthwork sets.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="copy"></param>
        /// <returns></returns>
        private string GetFileNameSaveFileDialogForJson(string fileName, string copy)
        {
            // Repeats the suffix rather than numbering: with "A - Copy" taken the result is "A -
            // Copy - Copy", and with that taken as well it is "A - Copy - Copy - Copy".
            var earthworkSetName = fileName + copy;
            var earthWorkSetNameContainFileName = EarthworkSets.Any(x => x.Name.Equals(earthworkSetName));
            if (earthWorkSetNameContainFileName)
            {
                do
                {
                    earthworkSetName = earthworkSetName + copy;
                    earthWorkSetNameContainFileName = EarthworkSets.Any(x => x.Name.Equals(earthworkSetName));
                } while (earthWorkSetNameContainFileName);
            }
            return earthworkSetName;
        }

        /// <summary>
        /// Saves the selected set to a JSON file the user picks; true only when the user confirmed
        /// and the file was written, false on cancel or on any error, which is shown to the user.
        /// </summary>
        private bool CheckIfSaveFileDialog()
        {
            try
            {
                var saveFileDialog = new Microsoft.Win32.SaveFileDialog
                {
                    DefaultExt = ".json",
                    Filter = "JSON (.json)|*.json" //Determines which File Type
                };
                //Checks if Default Path is not Null and Not White Space
                if (!string.IsNullOrWhiteSpace(UserSettings.Current.EarthworkProcessorSettings.EarthworkSetsDefaultPath))
                {
                    saveFileDialog.InitialDirectory = UserSettings.Current.EarthworkProcessorSettings.EarthworkSetsDefaultPath;
                }
                var jsonFilePath = saveFileDialog.ShowDialog();
                if (jsonFilePath == true)
                {
                    //Encapsulating ES in List.
                    var earthworkSetJson = new List<EarthworkSet>()
                    {
                        SelectedEarthworkSet.Model
                    };
                    // An existing file at the chosen path is replaced; the model is serialized
                    // with indentation.
                    File.WriteAllText(saveFileDialog.FileName, JsonConvert.SerializeObject(earthworkSetJson, Newtonsoft.Json.Formatting.Indented));
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Error:", WindowHandle);
            }
            return false;
        }

        /// <summary>
        /// Opens Browse File Dialog
        /// </summary>
        /// <param name="obj"></param>
        private void ExecuteLoadSelectedES(object obj)
        {
            // Load the earthwork set from a file
            try
            {
                // Loads every set in the chosen JSON file; an error part way through keeps the
                // sets already added and shows the error.
                var openFileDialog = new Microsoft.Win32.OpenFileDialog
                {
                    DefaultExt = ".json",
                    Filter = "JSON (.json)|*.json" //Determines which File Type
                };

                //Checks if Default Path is not Null and Not White Space
                if (!string.IsNullOrWhiteSpace(UserSettings.Current.EarthworkProcessorSettings.EarthworkSetsDefaultPath))
                {
                    openFileDialog.InitialDirectory = UserSettings.Current.EarthworkProcessorSettings.EarthworkSetsDefaultPath;
                }
                var result = openFileDialog.ShowDialog();

                if (result == true)
                {
                    // The file must hold a JSON list of sets, which is the shape
                    // CheckIfSaveFileDialog writes.
                    var models = JsonConvert.DeserializeObject<List<TELBEZO.CIM.EarthworkProcessor.Models.EarthworkSet>>(System.IO.File.ReadAllText(openFileDialog.FileName));
                    // A file whose JSON is null gives a null list, and nothing is added.
                    if (models == null)
                        return;
                    foreach (var set in models)
                    {
                        // Both surfaces are resolved again against the current drawing before
                        // validation, since the file may come from another drawing.
                        set.ProposedSurface = TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.EstablishSurface(set.ProposedSurface, false, out var surfaceStyleIsNotAssigned);

                        set.ExistingSurface = TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.EstablishSurface(set.ExistingSurface, false, out surfaceStyleIsNotAssigned);

                        // Validation runs on the model before the name check and the style checks;
                        // its first output is discarded.
                        TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.ValidateEarthworkInputs(set, out _, false, false, true);


                        //Renames Earthwork set when name of ES in Data Source already exists.
                        set.Name = GetEarthworkSetName(set.Name);

                        //Validate surface style assigned to label styles are still available.
                        var collection = new TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups.SurfaceStylesLookupProvider().GetLookup();
                        // Fallback style value used for any stored style handle that the current
                        // drawing's surface style lookup does not contain.
                        var nullElement = TELBEZO.CIM.EarthworkProcessor.EarthworkProcessor.GetSurfaceStyleObjectId().Value;
                        // Each of the six style slots is checked on its own, so a set can keep
                        // some stored styles and have others replaced by the fallback.
                        set.SurfacesStyles.SubgradeDepthSurface = collection.Any(s => s.Handle.Value.Equals(set.SurfacesStyles.SubgradeDepthSurface)) ? set.SurfacesStyles.SubgradeDepthSurface : nullElement;
                        set.SurfacesStyles.SubgradeTINSurface = collection.Any(s => s.Handle.Value.Equals(set.SurfacesStyles.SubgradeTINSurface)) ? set.SurfacesStyles.SubgradeTINSurface : nullElement;
                        set.SurfacesStyles.SubgradeVolSurface = collection.Any(s => s.Handle.Value.Equals(set.SurfacesStyles.SubgradeVolSurface)) ? set.SurfacesStyles.SubgradeVolSurface : nullElement;
                        set.SurfacesStyles.StrippingDepthSurface = collection.Any(s => s.Handle.Value.Equals(set.SurfacesStyles.StrippingDepthSurface)) ? set.SurfacesStyles.StrippingDepthSurface : nullElement;
                        set.SurfacesStyles.StrippingVolSurface = collection.Any(s => s.Handle.Value.Equals(set.SurfacesStyles.StrippingVolSurface)) ? set.SurfacesStyles.StrippingVolSurface : nullElement;
                        set.SurfacesStyles.EarthworkSurface = collection.Any(s => s.Handle.Value.Equals(set.SurfacesStyles.EarthworkSurface)) ? set.SurfacesStyles.EarthworkSurface : nullElement;

                        // A clone of the checked model is wrapped and added, and the selection
                        // moves to each new set, ending on the last one loaded.
                        EarthworkSets.Add(new EarthworkSetWrapper(set.Clone(true)));
                        SelectedEarthworkSet = EarthworkSets[EarthworkSets.Count - 1];
                    }

                    // Forced because a load can raise the count past one in a single call, where
                    // the unforced check would skip the totals row layout.
                    RefreshTotalRowPosition(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Loading Earthwork Set(s) error:", WindowHandle);
            }
        }
        /// <summary>
        /// Drives whether export and write are enabled: a multi-selection must exist and hold at
        /// least one item.
        /// </summary>
        private bool CanExportEarthworkSet(object obj)
        {
            return SelectedEarthworkSets != null && SelectedEarthworkSets.Count > 0;
        }


        /// <summary>
        /// The window is disabled for the whole export so the user cannot edit sets while results
        /// are calculated and exported.
        /// </summary>
        private void ExecuteExportEarthworkSet(object obj)
        {
            Window.IsEnabled = false;

            try
            {
                // The selection is copied into a typed list so later selection changes do not
                // affect the running export.
                var selectedEarthworkSets = SelectedEarthworkSets.Cast<EarthworkSetWrapper>().ToList();

                if (IsValidEarthwork(selectedEarthworkSets))
                {
                    // On success the window is enabled again before it closes; on failure the
                    // lookup and all bindings are refreshed and the window stays open.
                    if (EarthworkProcessor.ExportEarthworkSets(selectedEarthworkSets))
                    {
                        Window.IsEnabled = true;
                        Window.Close();
                    }
                    else
                    {
                        ReSetColumnsVisibilty();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Export Error:", WindowHandle);
            }
            // Runs on every path, including after an exception or a failed validation, so the
            // window never stays disabled.
            Window.IsEnabled = true;
        }



        /// <summary>
        /// Gate used by export and write: it returns false after showing a message when no data
        /// column is displayed, when any set fails IsValid, or when the user declines calculation;
        /// otherwise it calculates sets still at "N/A" and returns false if ValidateEarthworkSets
        /// reports anything.
        /// </summary>
        private bool IsValidEarthwork(List<EarthworkSetWrapper> earthworkSetWrappers)
        {
            try
            {
                // Show a warning if no data export option is enabled
                if (!UserSettings.Current.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns.Exists(dc => dc.IsDisplayed))
                {
                    System.Windows.MessageBox.Show("You must enable at least one data export option.\n\nOptions can be customized under File -> Profiles...",
                        "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return false;
                }
                // Checked before any calculation, so one invalid set blocks the whole list without
                // changing anything.
                if (earthworkSetWrappers.Exists(x => !x.IsValid()))
                {
                    System.Windows.MessageBox.Show("Earthwork nesting is applied. Exporting is currently not applicable.",
                        "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return false;
                }

                // A Net of exactly "N/A" marks a set that has no calculated results yet.
                var notCalculated = earthworkSetWrappers.Where(es => es.Net.Equals("N/A")).ToList();
                if (notCalculated.Count > 0)
                {
                    if (System.Windows.MessageBox.Show("Calculate Cut/Fill/Net for Earthwork Sets not calculated?" + Environment.NewLine + "This will continue to ignore the grading rule for these Earthwork Sets.",
                        "Information", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Exclamation) == System.Windows.MessageBoxResult.Cancel)
                    {
                        return false;
                    }

                    // The uncalculated sets' regions are hidden before calculating, and Ready is
                    // set to false while the progress state shows.
                    EarthworkProcessor.HideRegions(notCalculated);
                    UpdateProgressState(-1, "Calculating Earthwork Sets", "Please wait...", false, false);
                    Ready = false;

                    foreach (var earthworkSet in notCalculated)
                    {
                        earthworkSet.ForceUpdateESCutFillNet = false;
                        EarthworkProcessor.CalculateLabels(earthworkSet, false);
                    }

                    // The retry loop starts only from sets without illegal bounded polygon
                    // regions, but each later pass re-reads every set still at "N/A", so the loop
                    // ends when all of them have a calculated Net or a pass makes no progress.
                    var remaining = earthworkSetWrappers.Where(es => es.Net.Equals("N/A") && !es.Regions.Any(r => r.IsIllegalBoundedPolygon)).ToList();
                    // Each pass calculates the remaining sets again; the loop exits when no
                    // set reports "N/A" or the number of such sets does not drop.
                    while (remaining.Count > 0)
                    {
                        // The count is taken over all given sets before each pass; for example 3
                        // sets at "N/A" before a pass and 1 after continue with that 1, and if a
                        // later pass still leaves 1 the loop stops.
                        var notCalculatedCount = earthworkSetWrappers.Count(es => es.Net.Equals("N/A"));
                        foreach (var earthworkSet in remaining)
                        {
                            earthworkSet.ForceUpdateESCutFillNet = false;
                            EarthworkProcessor.CalculateLabels(earthworkSet, false);
                        }
                        var stillNotCalculated = earthworkSetWrappers.Where(es => es.Net.Equals("N/A")).ToList();
                        // Stopping when the count does not drop keeps sets that can never be
                        // calculated from looping forever.
                        if (stillNotCalculated.Count >= notCalculatedCount)
                            break;
                        remaining = stillNotCalculated;
                    }

                    // Valid sets in the window that are not being exported are refreshed as well,
                    // once the selected sets have been calculated.
                    var otherEarthworkSets = EarthworkSets.Except(earthworkSetWrappers).Where(es => es.IsValid()).ToList();
                    if (otherEarthworkSets.Count > 0)
                    {
                        EarthworkProcessor.RefreshEarthworkSets(otherEarthworkSets);
                    }

                    FinishProgress();
                    // Reports are shown only on this path; when every selected set was already
                    // calculated the method returns true without checking surfaces or regions.
                    return !ValidateEarthworkSets(earthworkSetWrappers);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Validation Error:", WindowHandle);
                return false;
            }

            // Reached when no set needed calculating; only the column and validity checks have
            // run.
            return true;
        }

        /// <summary>
        /// Ready is false for the whole write and is set back on every exit, including the
        /// overwrite refusal and any exception.
        /// </summary>
        private void ExecuteWriteEarthworkSet(object obj)
        {
            Ready = false;

            try
            {
                var selectedEarthworkSets = SelectedEarthworkSets.Cast<EarthworkSetWrapper>().ToList();

                if (IsValidEarthwork(selectedEarthworkSets))
                {
                    // The dialog offers XLSX only and proposes "Earthwork Sets" as the file name.
                    var dialog = new Microsoft.Win32.SaveFileDialog() { Filter = "XLSX Files (*.xlsx)|*.xlsx", FileName = "Earthwork Sets" };

                    if (dialog.ShowDialog() == true)
                    {
                        var fileName = dialog.FileName;

                        // When the file already exists, answering No stops the write and leaves
                        // the window open.
                        if (File.Exists(fileName) && System.Windows.MessageBox.Show("Overwrite existing file?", "Confirm", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation) == System.Windows.MessageBoxResult.No)
                        {
                            Ready = true;
                            return;
                        }

                        // On success the window closes; on failure the lookup and bindings are
                        // refreshed and the window stays open for another try.
                        if (EarthworkProcessor.WriteEarthworkSets(selectedEarthworkSets, fileName))
                        {
                            Ready = true;
                            Window.Close();
                        }
                        else
                        {
                            ReSetColumnsVisibilty();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Error:", WindowHandle);
            }
            Ready = true;

        }

        /// <summary>
        /// Re-Sets data-grids and updates columns visible.
        /// </summary>
        internal void ReSetColumnsVisibilty()
        {
            // The surface lookup is rebuilt from the current drawing, since calculation can create
            // or change surfaces, and a change for every property refreshes the grid, the totals
            // and the total row flag.
            SurfacesLookupProvider = new SurfacesLookupProvider().GetLookup();
            RaisePropertyChanged(null);
        }

        /// <summary>
        /// Adds the regions the user selects in the drawing.
        /// </summary>
        private void AddRegionsByProfileSelection()
        {
            // Works inside one drawing transaction that is committed only after the selected
            // regions are added to the set.
            try
            {
                var database = EarthworkProcessor.ActiveDocument().Database;
                using (var transaction = database.TransactionManager.StartTransaction())
                {
                    // Regions the set already holds are passed in, and the provider reports
                    // through the out flag whether any picked object was skipped.
                    var regions = new RegionInfoDataProvider().SelectRegions(database, transaction, SelectedEarthworkSet.Model.Regions, out var hasSkippedRegions);
                    // The notice is shown before the null check, so it can appear even when no
                    // region is returned.
                    if (hasSkippedRegions)
                    {
                        System.Windows.MessageBox.Show("Some selected objects could not be added as regions.",
                            "Information", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    }
                    // Returning here leaves the transaction uncommitted, and disposing it at the
                    // end of the using block discards it.
                    if (regions == null)
                        return;

                    foreach (var region in regions)
                    {
                        SelectedEarthworkSet.Regions.Add(new RegionWrapper(region));
                    }
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Selecting Region Error:", WindowHandle);
            }
        }

        /// <summary>
        /// Applies the filter dialog's result as the new region list of the selected set: regions
        /// outside the result are removed and new ones appended, while the existing wrappers of
        /// matching regions are kept.
        /// </summary>
        private void AddRegionsByFilterCriteria()
        {
            try
            {
                var subgradeFilterVm = new FilterViewModel(SelectedEarthworkSet.Model.FilterSettings);

                if (FilterDialogWindow.ShowFilterDialog(subgradeFilterVm, out var filterSettings, out var filterSelectedRegions))
                {
                    // The filter settings are stored whenever the dialog is confirmed, even when
                    // it returns no region list.
                    SelectedEarthworkSet.Model.FilterSettings = filterSettings;

                    if (filterSelectedRegions == null)
                    {
                        return;
                    }
                    // The list is copied first so regions can be removed while iterating; regions
                    // are matched by Handle, so for existing A and B and a result of B and C, A is
                    // removed.
                    foreach (var invalidRegionWrapper in SelectedEarthworkSet.Regions.Where(s => !filterSelectedRegions.Any(f => f.Handle == s.Handle)).ToList())
                    {
                        SelectedEarthworkSet.Regions.Remove(invalidRegionWrapper);
                    }

                    // Drops from the result every region the set still holds, so in the A, B, C
                    // example only C is added and the set ends as B, C.
                    filterSelectedRegions.RemoveAll(IsRegionInSelectedEarthworkSet);


                    foreach (var item in filterSelectedRegions)
                    {
                        SelectedEarthworkSet.Regions.Add(new RegionWrapper(item));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Filtering Error:", WindowHandle);
            }
        }

        /// <summary>
        /// Matches by Handle only, the same key used when pruning the set's existing regions.
        /// </summary>
        private bool IsRegionInSelectedEarthworkSet(Region region)
        {
            return SelectedEarthworkSet.Regions.Any(s => s.Handle == region.Handle);
        }

        /// <summary>
        /// The first set stays where it is; the grid selection is refreshed either way.
        /// </summary>
        private void ExecuteMoveSelectedESUp(object obj)
        {
            var index = EarthworkSets.IndexOf(SelectedEarthworkSet);

            // Do not execute if earthwork set is the first in the list
            if (index != 0)
                EarthworkSets.Move(index, index - 1);
            //Refresh this current selection.
            RedrawGrid();
        }

        /// <summary>
        /// The last set stays where it is; the grid selection is refreshed either way.
        /// </summary>
        private void ExecuteMoveSelectedESDown(object obj)
        {
            var index = EarthworkSets.IndexOf(SelectedEarthworkSet);

            // Do not execute if earthwork set is the last in the list
            if (index != EarthworkSets.Count - 1)
                EarthworkSets.Move(index, index + 1);
            //Refresh this current selection.
            RedrawGrid();
        }

        /// <summary>
        /// Clearing and restoring the same selection raises two changes, so the grid re-selects the
        /// row at its new position after a move.
        /// </summary>
        private void RedrawGrid()
        {
            var selectedEarthworkSet = SelectedEarthworkSet;
            SelectedEarthworkSet = null;
            SelectedEarthworkSet = selectedEarthworkSet;
        }

        /// <summary>
        /// The result of the save is ignored here; a cancelled dialog or a failed write leaves
        /// nothing to undo.
        /// </summary>
        private void ExecuteSaveSelectedES(object obj)
        {
            CheckIfSaveFileDialog();
        }

        /// <summary>
        /// Surfaces are created only when the flag is set and at least one set exists; the data
        /// provider save runs even for an empty list.
        /// </summary>
        internal void SaveEarthworkSets()
        {
            try
            {
                // Only the models are passed on, in the list's current order.
                var earthworkSets = EarthworkSets.Select(s => s.Model).ToList();
                if (earthworkSets.Count > 0 && CreateSurfacesOnSave)
                {
                    // An exception while writing to model space skips the data provider save, and
                    // the error is shown.
                    EarthworkProcessor.WriteEarthworkSetsToModelSpaceAndCreateSurfaces(earthworkSets);
                }
                _earthworkSetDataProvider.SaveEarthworkSets(earthworkSets);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Show(ex, "Error:", WindowHandle);
            }
        }

        /// <summary>
        /// Creates a report entry for every illegal bounded polygon region of the earthwork set.
        /// </summary>
        /// <param name="earthworkSet"></param>
        /// <returns></returns>
        private List<RegionReport> GetRegionReports(EarthworkSetWrapper earthworkSet)
        {
            // One report per illegal bounded polygon region, each carrying the region's handle,
            // names, layer, extents and the owning set's name.
            var regionReports = new List<RegionReport>();
            foreach (var region in earthworkSet.Regions.Where(re => re.IsIllegalBoundedPolygon).ToList())
            {
                var report = new RegionReport
                {
                    Handle = region.Handle,
                    DisplayName = region.DisplayName,
                    LayerName = region.LayerName,
                    ObjectName = region.Name
                };
                // Extents come from the region model, and the set name is added so the report
                // shows which set the region belongs to.
                report.SetExtents(region.Model.Extents);
                report.SetName = earthworkSet.Name;
                regionReports.Add(report);
            }
            return regionReports;
        }

        private void ShowRegionReport(List<RegionReport> regionReports)
        {
            // The report is shown as a modal dialog, so the next line runs only after it closes.
            RegionReportWindow.ShowDialog(new RegionReportViewModel(regionReports)
            {
                LabelText = "Regions with illegal bounded polygons:"
            });
            // After the report closes the main window is put back in its normal state.
            Window.WindowState = System.Windows.WindowState.Normal;
        }
        #endregion
    }
}
