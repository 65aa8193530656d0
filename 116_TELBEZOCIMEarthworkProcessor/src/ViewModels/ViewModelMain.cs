/*
 * View model behind the earthwork set window. At construction it loads earthwork sets from a data
 * provider, fills the surface lookup and builds one command object per grid action. The grid binds
 * to EarthworkSets, the column widths and the running totals. Single-row actions (delete, copy,
 * move, save, subgrade filtering) work on SelectedEarthworkSet. Write and export work on the
 * multi-selection SelectedEarthworkSets and run ViewModelMain_checkSelection first. Calculation,
 * drawing output, export and surface checks go through EarthworkProcessor. Single sets move to and
 * from disk as JSON lists, and the whole collection is persisted through SaveEarthworkSets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.CIM.EarthworkProcessor.Commands.EarthworkProcessorCommands;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.DataProvider.Lookups;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.UserControls.Services;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Microsoft.Win32;
using Newtonsoft.Json;
using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.AppLicensingUtils.Classes;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    class ViewModelMain : LicenseControlledViewModelBase
    {
        /// <summary>
        /// Read by SaveEarthworkSets: only when true, and the collection is non-empty, are the sets
        /// also written into the drawing before the data provider saves them.
        /// </summary>
        internal bool saveToDrawing;

        /// <summary>
        /// Hold the View object reference
        /// </summary>
        readonly Window _window;

        /// <summary>
        /// Returns the window passed to the constructor, which serves as the owner of the
        /// confirmation dialogs raised below.
        /// </summary>
        public Window VM_GET_WINDOW()
        {
            return _window;
        } // end Get Window

        /// <summary>
        /// One provider instance does both jobs: it supplies the initial sets in the constructor,
        /// and SaveEarthworkSets hands the collection back to it.
        /// </summary>
        readonly EarthworkSetDataProvider _earthworkSetDataProvider = new EarthworkSetDataProvider();
        /// <summary>
        /// Event getters and setters
        /// </summary>
        ObservableCollection<ColumnInfo> _columnInformation = UserSettings.Settings.ColumnInformation;

        public ObservableCollection<ColumnInfo> ColumnInfos
        {
            get
            {
                return _columnInformation;
            }
            set
            {
                _columnInformation = value;
                NotifyPropertyChanged();
            }
        } // End col info

        /// <summary>
        /// Default widths for the outer grid columns. Star values are proportional weights: Name at
        /// 37 against Cut at 50 gets 37/50 of Cut's share of the leftover width. Label and Shade
        /// are fixed pixel widths.
        /// </summary>
        DataGridLength _colName = new DataGridLength(37, DataGridLengthUnitType.Star);
        DataGridLength _colProposed = new DataGridLength(47.3, DataGridLengthUnitType.Star);
        DataGridLength _colExisting = new DataGridLength(47.3, DataGridLengthUnitType.Star);
        DataGridLength _colSubRegion = new DataGridLength(78.3, DataGridLengthUnitType.Star);
        DataGridLength _colSubDepth = new DataGridLength(40, DataGridLengthUnitType.Star);
        DataGridLength _colCutFactor = new DataGridLength(28, DataGridLengthUnitType.Star);
        DataGridLength _colFillFactor = new DataGridLength(28, DataGridLengthUnitType.Star);
        DataGridLength _colCut = new DataGridLength(50, DataGridLengthUnitType.Star);
        DataGridLength _colFill = new DataGridLength(50, DataGridLengthUnitType.Star);
        DataGridLength _colNet = new DataGridLength(50, DataGridLengthUnitType.Star);
        DataGridLength _colStripDepth = new DataGridLength(38, DataGridLengthUnitType.Star);
        DataGridLength _colStripVol = new DataGridLength(50, DataGridLengthUnitType.Star);
        DataGridLength _colLabel = new DataGridLength(40, DataGridLengthUnitType.Pixel);
        DataGridLength _colShade = new DataGridLength(54, DataGridLengthUnitType.Pixel);
        ObservableCollection<EarthworkSetWrapper> _earthworkSets;
        EarthworkSetWrapper _earthworkSet;
        IList _selectedEarthworkSets;
        /// <summary>
        /// Width of the first cell in the totals row; ViewModelMain_ToggleTotalRowHeader resets it
        /// to this same 32 pixels.
        /// </summary>
        GridLength _totalRowFirstCol = new GridLength(32, GridUnitType.Pixel);
        IEnumerable<LookupItem> _surfacesLookupProvider;
        ICommand _subgradeRegionFilterCommand;
        ICommand _runAllEarthworkSetCommand;
        ICommand _addEarthworkSetCommand;
        ICommand _deleteSelectedEsCommand;
        ICommand _copySelectedEsCommand;
        ICommand _moveSelectedEsUpCommand;
        ICommand _moveSelectedEsDownCommand;
        ICommand _saveSelectedEsCommand;
        ICommand _loadSelectedEsCommand;
        ICommand _writeEarthworkSetCommand;
        ICommand _exportEarthworkSetCommand;
        ICommand _deleteAllEaethworkSetCommand;
        public string ColumnHeader_Name { get { return "Name:"; } }

        public string ColumnHeader_Proposed_Surface { get { return "Proposed Surface:"; } }

        public string ColumnHeader_Existing_Surface { get { return "Existing Surface:"; } }

        public string ColumnHeader_Subgrade_Regions { get { return "Subgrade Regions:"; } }

        public string ColumnHeader_Subgrade_Depth { get { return "Subgrade Depth:"; } }

        public string ColumnHeader_Cut_Factor { get { return "Cut Factor:"; } }

        public string ColumnHeader_Fill_Factor { get { return "Fill Factor:"; } }

        /// <summary>
        /// The volume unit comes from EarthworkProcessor on every read, so the header follows a
        /// unit change once a full property refresh is raised.
        /// </summary>
        public string ColumnHeader_Cut { get { return "Cut (" + EarthworkProcessor.VolumeUnit; } }

        public string ColumnHeader_Fill { get { return "Fill (" + EarthworkProcessor.VolumeUnit; } }

        public string ColumnHeader_Net { get { return "Net (" + EarthworkProcessor.VolumeUnit; } }

        public string ColumnHeader_Stripping_Depth { get { return "Stripping Depth:"; } }

        public string ColumnHeader_Stripping_Volume { get { return "Stripping Volume (" + EarthworkProcessor.VolumeUnit; } }

        public string ColumnHeader_Label { get { return "Label:"; } }
        public string ColumnHeader_Shade { get { return "Shade:"; } }

        /// <summary>
        /// Each width setter also raises the matching _Nested property. That property is computed
        /// from this one and has no setter of its own, so without this notification bindings to it
        /// would keep the old value.
        /// </summary>
        public DataGridLength ColumnWidth_Name { get { return _colName; } set { _colName = value; NotifyPropertyChanged("ColumnWidth_Name_Nested"); NotifyPropertyChanged("ColumnWidth_Name"); } }
        /// <summary>
        /// Before layout the star width has a NaN DisplayValue, and the star length is passed on
        /// unchanged. Once rendered, the actual size is turned into a plain pixel length. For
        /// example, star 37 drawn at 150 pixels becomes DataGridLength(150), so an inner grid can
        /// match the outer column exactly.
        /// </summary>
        public DataGridLength ColumnWidth_Name_Nested { get { return double.IsNaN(ColumnWidth_Name.DisplayValue) ? ColumnWidth_Name : new DataGridLength(ColumnWidth_Name.DisplayValue); } }
        public DataGridLength ColumnWidth_Proposed_Surface { get { return _colProposed; } set { _colProposed = value; NotifyPropertyChanged("ColumnWidth_Proposed_Surface_Nested"); NotifyPropertyChanged("ColumnWidth_Proposed_Surface"); } }
        public DataGridLength ColumnWidth_Proposed_Surface_Nested { get { return double.IsNaN(ColumnWidth_Proposed_Surface.DisplayValue) ? ColumnWidth_Proposed_Surface : new DataGridLength(ColumnWidth_Proposed_Surface.DisplayValue); } }
        public DataGridLength ColumnWidth_Existing_Surface { get { return _colExisting; } set { _colExisting = value; NotifyPropertyChanged("ColumnWidth_Existing_Surface_Nested"); NotifyPropertyChanged("ColumnWidth_Existing_Surface"); } }
        public DataGridLength ColumnWidth_Existing_Surface_Nested { get { return double.IsNaN(ColumnWidth_Existing_Surface.DisplayValue) ? ColumnWidth_Existing_Surface : new DataGridLength(ColumnWidth_Existing_Surface.DisplayValue); } }
        public DataGridLength ColumnWidth_Subgrade_Regions { get { return _colSubRegion; } set { _colSubRegion = value; NotifyPropertyChanged("ColumnWidth_Subgrade_Regions_Nested"); NotifyPropertyChanged("ColumnWidth_Subgrade_Regions"); } }
        public DataGridLength ColumnWidth_Subgrade_Regions_Nested { get { return double.IsNaN(ColumnWidth_Subgrade_Regions.DisplayValue) ? ColumnWidth_Subgrade_Regions : new DataGridLength(ColumnWidth_Subgrade_Regions.DisplayValue); } }
        public DataGridLength ColumnWidth_Subgrade_Depth { get { return _colSubDepth; } set { _colSubDepth = value; NotifyPropertyChanged("ColumnWidth_Subgrade_Depth_Nested"); NotifyPropertyChanged("ColumnWidth_Subgrade_Depth"); } }
        public DataGridLength ColumnWidth_Subgrade_Depth_Nested { get { return double.IsNaN(ColumnWidth_Subgrade_Depth.DisplayValue) ? ColumnWidth_Subgrade_Depth : new DataGridLength(ColumnWidth_Subgrade_Depth.DisplayValue); } }
        public DataGridLength ColumnWidth_Cut_Factor { get { return _colCutFactor; } set { _colCutFactor = value; NotifyPropertyChanged("ColumnWidth_Cut_Factor_Nested"); NotifyPropertyChanged("ColumnWidth_Cut_Factor"); } }
        public DataGridLength ColumnWidth_Cut_Factor_Nested { get { return double.IsNaN(ColumnWidth_Cut_Factor.DisplayValue) ? ColumnWidth_Cut_Factor : new DataGridLength(ColumnWidth_Cut_Factor.DisplayValue); } }
        public DataGridLength ColumnWidth_Fill_Factor { get { return _colFillFactor; } set { _colFillFactor = value; NotifyPropertyChanged("ColumnWidth_Fill_Factor_Nested"); NotifyPropertyChanged("ColumnWidth_Fill_Factor"); } }
        public DataGridLength ColumnWidth_Fill_Factor_Nested { get { return double.IsNaN(ColumnWidth_Fill_Factor.DisplayValue) ? ColumnWidth_Fill_Factor : new DataGridLength(ColumnWidth_Fill_Factor.DisplayValue); } }
        public DataGridLength ColumnWidth_Cut { get { return _colCut; } set { _colCut = value; NotifyPropertyChanged("ColumnWidth_Cut_Nested"); NotifyPropertyChanged("ColumnWidth_Cut"); } }
        public DataGridLength ColumnWidth_Cut_Nested { get { return double.IsNaN(ColumnWidth_Cut.DisplayValue) ? ColumnWidth_Cut : new DataGridLength(ColumnWidth_Cut.DisplayValue); } }
        public DataGridLength ColumnWidth_Fill { get { return _colFill; } set { _colFill = value; NotifyPropertyChanged("ColumnWidth_Fill_Nested"); NotifyPropertyChanged("ColumnWidth_Fill"); } }
        public DataGridLength ColumnWidth_Fill_Nested { get { return double.IsNaN(ColumnWidth_Fill.DisplayValue) ? ColumnWidth_Fill : new DataGridLength(ColumnWidth_Fill.DisplayValue); } }
        public DataGridLength ColumnWidth_Net { get { return _colNet; } set { _colNet = value; NotifyPropertyChanged("ColumnWidth_Net_Nested"); NotifyPropertyChanged("ColumnWidth_Net"); } }
        public DataGridLength ColumnWidth_Net_Nested { get { return double.IsNaN(ColumnWidth_Net.DisplayValue) ? ColumnWidth_Net : new DataGridLength(ColumnWidth_Net.DisplayValue); } }
        public DataGridLength ColumnWidth_Stripping_Depth { get { return _colStripDepth; } set { _colStripDepth = value; NotifyPropertyChanged("ColumnWidth_Stripping_Depth_Nested"); NotifyPropertyChanged("ColumnWidth_Stripping_Depth"); } }
        public DataGridLength ColumnWidth_Stripping_Depth_Nested { get { return double.IsNaN(ColumnWidth_Stripping_Depth.DisplayValue) ? ColumnWidth_Stripping_Depth : new DataGridLength(ColumnWidth_Stripping_Depth.DisplayValue); } }
        public DataGridLength ColumnWidth_Stripping_Volume { get { return _colStripVol; } set { _colStripVol = value; NotifyPropertyChanged("ColumnWidth_Stripping_Volume_Nested"); NotifyPropertyChanged("ColumnWidth_Stripping_Volume"); } }
        public DataGridLength ColumnWidth_Stripping_Volume_Nested { get { return double.IsNaN(ColumnWidth_Stripping_Volume.DisplayValue) ? ColumnWidth_Stripping_Volume : new DataGridLength(ColumnWidth_Stripping_Volume.DisplayValue); } }
        public DataGridLength ColumnWidth_Label { get { return _colLabel; } set { _colLabel = value; NotifyPropertyChanged("ColumnWidth_Label_Nested"); NotifyPropertyChanged("ColumnWidth_Label"); } }
        public DataGridLength ColumnWidth_Label_Nested { get { return double.IsNaN(ColumnWidth_Label.DisplayValue) ? ColumnWidth_Label : new DataGridLength(ColumnWidth_Label.DisplayValue); } }
        /// <summary>
        /// Shade has no _Nested counterpart, so its setter raises only its own name.
        /// </summary>
        public DataGridLength ColumnWidth_Shade { get { return _colShade; } set { _colShade = value; NotifyPropertyChanged("ColumnWidth_Shade"); } }

        /// <summary>
        /// Replacing the whole collection notifies the grid. Adding, removing or moving items
        /// relies on the ObservableCollection's own events instead.
        /// </summary>
        public ObservableCollection<EarthworkSetWrapper> EarthworkSets
        {
            get
            {
                return _earthworkSets;
            }
            set
            {
                _earthworkSets = value;
                NotifyPropertyChanged();
            }
        } // End earthworkSets

        /// <summary>
        /// Most single-row commands act on this value. Their can-execute checks only test that it
        /// is not null.
        /// </summary>
        public EarthworkSetWrapper SelectedEarthworkSet
        {
            get
            {
                return _earthworkSet;
            }
            set
            {
                _earthworkSet = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Multi-row selection pushed from the view. Write and export cast every item to
        /// EarthworkSetWrapper, so the view must fill it with wrapper items only.
        /// </summary>
        public IList SelectedEarthworkSets
        {
            get { return _selectedEarthworkSets; }
            set { _selectedEarthworkSets = value; NotifyPropertyChanged();}
        }

        public GridLength TotalRowFirstCol
        {
            get
            {
                return _totalRowFirstCol;
            }

            set
            {
                _totalRowFirstCol = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Adds up the Cut text of each set that reports data, skipping any text that does not
        /// parse. Example: "120.5" and "30" give "150.5"; "120.5" and "-" give "120.5". It returns
        /// an empty string when no set has data, and "-" when sets have data but none of their
        /// values parse.
        /// </summary>
        public string TotalCut
        {
            get
            {
                bool anyData = false;
                bool validData = false;
                double cutSum = 0.0;

                // The Count check and Any call only decide between the empty-string result and the
                // others; the sum itself comes from the filtered loop.
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(es => es.ESHasData()))
                    {
                        anyData = true;
                    }

                    foreach (var es in EarthworkSets.Where(es => es.ESHasData()))
                    {
                        double dblCut;
                        if (double.TryParse(es.Cut, out dblCut))
                        {
                            cutSum += dblCut;
                            validData = true;
                        }
                    }
                }
                if (!anyData)
                {
                    return string.Empty;
                }

                return !validData ? "-" : cutSum.ToString();
            }
        }

        /// <summary>
        /// Same rules as TotalCut, applied to each set's Fill text: empty when no set has data, "-"
        /// when nothing parses, otherwise the sum.
        /// </summary>
        public string TotalFill
        {
            get
            {
                bool anyData = false;
                bool validData = false;
                double fillSum = 0.0;
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(es => es.ESHasData()))
                    {
                        anyData = true;
                    }

                    foreach (var es in EarthworkSets.Where(es => es.ESHasData()))
                    {
                        double dblFill;
                        if (double.TryParse(es.Fill, out dblFill))
                        {
                            fillSum += dblFill;
                            validData = true;
                        }
                    }
                }

                if (!anyData)
                {
                    return string.Empty;
                }

                return !validData ? "-" : fillSum.ToString();
            }
        }

        /// <summary>
        /// Same rules as TotalCut, applied to Net. Negative net values parse and are added, so
        /// positive and negative sets can cancel out in the total.
        /// </summary>
        public string TotalNet
        {
            get
            {
                bool anyData = false;
                bool validData = false;
                double netSum = 0.0;
                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(es => es.ESHasData()))
                    {
                        anyData = true;
                    }

                    foreach (var es in EarthworkSets.Where(es => es.ESHasData()))
                    {
                        double dblNet;
                        if (double.TryParse(es.Net, out dblNet))
                        {
                            netSum += dblNet;
                            validData = true;
                        }
                    }
                }
                if (!anyData)
                {
                    return string.Empty;
                }

                return !validData ? "-" : netSum.ToString();
            }
        }

        /// <summary>
        /// Same rules as TotalCut, applied to each set's StrippingVolume text.
        /// </summary>
        public string TotalStrippingVolume
        {
            get
            {
                bool anyData = false;
                bool validData = false;
                double strippingSum = 0.0;

                if (EarthworkSets.Count > 0)
                {
                    if (EarthworkSets.Any(es => es.ESHasData()))
                    {
                        anyData = true;
                    }

                    foreach (var es in EarthworkSets.Where(es => es.ESHasData()))
                    {
                        double dblStripping;
                        if (double.TryParse(es.StrippingVolume, out dblStripping))
                        {
                            strippingSum += dblStripping;
                            validData = true;
                        }
                    }
                }
                if (!anyData)
                {
                    return string.Empty;
                }

                return !validData ? "-" : strippingSum.ToString();
            }
        }

        /// <summary>
        /// Read live from user settings on every get; there is no backing field, so a settings
        /// change shows only when a refresh notification is raised.
        /// </summary>
        public bool DisplayTotalRow
        {
            get { return UserSettings.Settings.EarthworkProcessorSettings.DisplayTotalRow; }
        }

        /// <summary>
        /// The private setter raises no notification. UpdateSurfacesLookupProvider follows each
        /// assignment with a refresh of all properties instead.
        /// </summary>
        public IEnumerable<LookupItem> SurfacesLookupProvider
        {
            get { return _surfacesLookupProvider; }
            private set
            {
                _surfacesLookupProvider = value;
            }
        }
        #region Commands
        public ICommand SubgradeRegionFilterCommand
        {
            get { return _subgradeRegionFilterCommand; }
            private set { _subgradeRegionFilterCommand = value; }
        }


        /// <summary>
        /// VM command to run all earthwork sets
        /// LICENSED COMMAND
        /// </summary>
        public ICommand RunAllEarthworkSetCommand
        {
            get { return _runAllEarthworkSetCommand; }
            private set { _runAllEarthworkSetCommand = value; }
        }


        /// <summary>
        /// VM command to add EarthworkSet
        /// </summary>
        public ICommand AddEarthworkSetCommand
        {
            get { return _addEarthworkSetCommand; }
            private set { _addEarthworkSetCommand = value; }
        }


        /// <summary>
        /// VM command to delete selected earthwork set
        /// </summary>
        public ICommand DeleteSelectedESCommand
        {
            get { return _deleteSelectedEsCommand; }
            private set { _deleteSelectedEsCommand = value; }
        }


        /// <summary>
        /// VM command to copy selected earthwork set
        /// </summary>
        public ICommand CopySelectedESCommand
        {
            get { return _copySelectedEsCommand; }
            private set { _copySelectedEsCommand = value; }
        }

        /// <summary>
        /// VM command to move selected earthwork set up
        /// </summary>
        public ICommand MoveSelectedESUpCommand
        {
            get { return _moveSelectedEsUpCommand; }
            private set { _moveSelectedEsUpCommand = value; }
        }

        /// <summary>
        /// VM command to move selected earthwork set down
        /// </summary>
        public ICommand MoveSelectedESDownCommand
        {
            get { return _moveSelectedEsDownCommand; }
            private set { _moveSelectedEsDownCommand = value; }
        }


        /// <summary>
        /// VM command to save a selected earthwork set to a file
        /// </summary>
        public ICommand SaveSelectedESCommand
        {
            get { return _saveSelectedEsCommand; }
            private set { _saveSelectedEsCommand = value; }
        }

        /// <summary>
        /// VM command to load an earthwork set from a file
        /// </summary>
        public ICommand LoadSelectedESCommand
        {
            get { return _loadSelectedEsCommand; }
            private set { _loadSelectedEsCommand = value; }
        }

        /// <summary>
        /// VM command to write earthwork set volumes
        /// </summary>
        public ICommand WriteEarthworkSetCommand
        {
            get { return _writeEarthworkSetCommand; }
            private set { _writeEarthworkSetCommand = value; }
        }

        /// <summary>
        /// VM command to export earthwork sets to an Excel file
        /// LICENSED COMMAND
        /// </summary>
        public ICommand ExportEarthworkSetCommand
        {
            get { return _exportEarthworkSetCommand; }
            private set { _exportEarthworkSetCommand = value; }
        }

        /// <summary>
        /// VM command to delete the selected earthwork set together with its stored data
        /// LICENSED COMMAND
        /// </summary>
        public ICommand DeleteAllEarthworkSetCommand
        {
            get { return _deleteAllEaethworkSetCommand; }
            private set { _deleteAllEaethworkSetCommand = value; }
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the ViewModelMain class.
        /// <param name="window">The window linked to this view model.</param>
        /// </summary>
        public ViewModelMain(Window window)
        {
            // Stored before anything else, because the dialogs opened by the commands take their
            // owner from this field.
            _window = window;

            // Hook events: 
            AddinHelper.EarthworkProgress += AddinHelper_EarthworkProgress;
            // Both progress events share one handler.
            AddinHelper.EarthworkSetProgress += AddinHelper_EarthworkProgress;

            // The surface lookup is filled and the stored sets are loaded only after this
            // initialization call has run.
            EarthworkProcessor.StartInitialization();
            UpdateSurfacesLookupProvider();

            EarthworkSets = _earthworkSetDataProvider.GetEarthworkSets();

            // The licensed commands are built with this view model, a feature name and a flag, on
            // top of the usual execute and can-execute delegates.
            RunAllEarthworkSetCommand = new LicensedRelayCommand(this, "RunAllEarthworkSets", false, (e) => run_all_earth_work_set(), (e) => ViewModelMain_RunAllEarthworkSetCommand_enableCheck(e));

            // No can-execute delegate is given, so this command stays enabled even when no set is
            // selected.
            SubgradeRegionFilterCommand = new RelayCommand((e) => ViewModelMain_SubgradeFilter(e));

            AddEarthworkSetCommand = new RelayCommand((e) => ViewModelMain_AddEarthworkSet(e));

            DeleteSelectedESCommand = new RelayCommand((e) => ViewModelMain_DeleteSelectedES(e), (e) => ViewModelMain_SelectedObject_enableCheck(e));

            CopySelectedESCommand = new RelayCommand((e) => ViewModelMain_CopySelectedES(e), (e) => ViewModelMain_SelectedObject_enableCheck(e));

            MoveSelectedESUpCommand = new RelayCommand((e) => ViewModelMain_MoveSelectedESUp(e), (e) => ViewModelMain_SelectedObject_enableCheck(e));

            MoveSelectedESDownCommand = new RelayCommand((e) => ViewModelMain_MoveSelectedESDown(e), (e) => ViewModelMain_SelectedObject_enableCheck(e));

            SaveSelectedESCommand = new RelayCommand((e) => ViewModelMain_SaveSelectedES(e), (e) => ViewModelMain_SelectedObject_enableCheck(e));

            LoadSelectedESCommand = new RelayCommand((e) => ViewModelMain_LoadSelectedES(e));

            // Write and export share one enable check: at least one row must be in the
            // multi-selection.
            WriteEarthworkSetCommand = new RelayCommand((e) => ViewModelMain_WriteEarthworkSet(e), (e) => ViewModelMain_WriteEarthworkSetCommand_enableCheck(e));

            ExportEarthworkSetCommand = new LicensedRelayCommand(this, "ExportEarthworkSets", false, (e) => ViewModelMain_ExportEarthworkSet(e), (e) => ViewModelMain_WriteEarthworkSetCommand_enableCheck(e));

            DeleteAllEarthworkSetCommand = new LicensedRelayCommand(this, "DeleteAllEarthworkSets", false, (e) => run_deleteall_earth_work_set(), (e) => ViewModelMain_SelectedObject_enableCheck(e));
        } // End constructor

        /// <summary>
        /// Enables Run All only when at least one set reports data; sets without data are never
        /// run.
        /// </summary>
        bool ViewModelMain_RunAllEarthworkSetCommand_enableCheck(object obj)
        {
            if (EarthworkSets.Where(es => es.ESHasData()).Count() <= 0)
                return false;

            return true;
        }

        void run_all_earth_work_set()
        {
            // Only sets that report data are run; the list is taken once, so the confirmation and
            // the loop see the same sets.
            var earthWorkSetsChecked = EarthworkSets.Where(es => es.ESHasData()).ToList();
            if (earthWorkSetsChecked.Count == 0) return;

            // Each line of the confirmation list shows a set name and its region count, for
            // example "Pad A Regions: 4".
            var esNames = earthWorkSetsChecked.Select(es => es.Name + " Regions: " + es.Regions.Count.ToString() + "\n").ToList();
            // This region total sums over every set without errors in the collection, not only
            // over the sets listed above.
            int numRegions = EarthworkSets.Where(es => !es.HasErrors).Sum(r => r.Regions.Count());
            if (new MessageDialogService().ShowMessageDialog(VM_GET_WINDOW(), "Confirm", $"Are you sure you want to run the following Earthwork Sets? (Total Count: {esNames.Count}, Total Regions: {numRegions})", esNames, MessageDialogResult.Yes) == MessageDialogResult.Yes)
            {
                // All chosen sets are prepared together before any single set is calculated.
                EarthworkProcessor.PrepareEarthworkSets(earthWorkSetsChecked);
                foreach (var es in earthWorkSetsChecked)
                {
                    // The flag is cleared before each set is recalculated.
                    es.ForceUpdateESCutFillNet = false;
                    EarthworkProcessor.CalculateEarthworkSet(es, false);
                } // end foreach

                // Calculation can change surfaces, so the lookup is rebuilt and the editor
                // regenerated once after the loop instead of after every set.
                UpdateSurfacesLookupProvider();
                EarthworkProcessor.GetEditor().Regen();
            } // end if
        } // end function

        /// <summary>
        /// Picks the region source from the selected set's filter option. BySelection picks regions
        /// in the drawing; any other option opens the filter dialog. Either way the row is expanded
        /// afterwards so the region list shows.
        /// </summary>
        void ViewModelMain_SubgradeFilter(object obj)
        {
            if (SelectedEarthworkSet.SelectedFilterOption == FilterSelectionEnum.BySelection)
                SubgradeFilterSelection();
            else
                SubgradeFilterRegionSet();
            SelectedEarthworkSet.IsExpanded = true;
        } // end function

        void ViewModelMain_AddEarthworkSet(object obj)
        {
            // The new set gets the first free name and is added at the end, then selected.
            EarthworkSets.Add(new EarthworkSetWrapper(new EarthworkSet() { Name = newEarthworkName("EarthworkSet") }));
            SelectedEarthworkSet = EarthworkSets[EarthworkSets.Count - 1];
            // Passing false means the total row header is reset only when this new set is the only
            // one in the collection.
            ViewModelMain_ToggleTotalRowHeader(false);
        } // end function

        /// <summary>
        /// Resets the first totals cell to 32 pixels and refreshes every binding when there is
        /// exactly one set or the caller forces it. The | operator evaluates both operands, which
        /// changes nothing here since both are plain values.
        /// </summary>
        void ViewModelMain_ToggleTotalRowHeader(bool forcedFirstRun = false)
        {
            if(EarthworkSets.Count == 1 | forcedFirstRun)
            {
                TotalRowFirstCol = new GridLength(32, GridUnitType.Pixel);
                NotifyPropertyChanged(null);
            }       
        }

        /// <summary>
        /// Returns s when no set has that name. After a collision the candidates are
        /// "EarthworkSet1", "EarthworkSet2" and so on, whatever s was. A loaded set named "Grading"
        /// that clashes therefore becomes "EarthworkSet1" if that name is free. Names are compared
        /// case-sensitively.
        /// </summary>
        string newEarthworkName(string s)
        {
            string name = s;
            int i = 0;
            bool anyEWSMatch = EarthworkSets.Any(es => es.Name.Equals(name));
            while (anyEWSMatch)
            {
                i++;
                name = "EarthworkSet" + i.ToString();
                anyEWSMatch = EarthworkSets.Any(es => es.Name.Equals(name));
            } // end while
            return name;
        } // end function

        /// <summary>
        /// Appends the suffix again until the name is unused. For "Pad" with "_COPY": "Pad_COPY" is
        /// tried first; if taken, "Pad_COPY_COPY"; and so on.
        /// </summary>
        string newCopyName(string s, string suffix)
        {
            string name = s + suffix;
            bool anyEWSMatch = EarthworkSets.Any(es => es.Name.Equals(name));
            while (anyEWSMatch)
            {
                name = name + suffix;
                anyEWSMatch = EarthworkSets.Any(es => es.Name.Equals(name));
            } // end while
            return name;
        } // end function

        /// <summary>
        /// Shared can-execute check for the single-row commands; it checks only that some set is
        /// selected.
        /// </summary>
        bool ViewModelMain_SelectedObject_enableCheck(object obj)
        {
            return (SelectedEarthworkSet != null);
        } // end function

        /// <summary>
        /// The dialog defaults to Cancel. Cancel aborts. Yes offers to save the set to a file
        /// before removing it. Any other answer removes it without saving. The set is kept when
        /// the save dialog is dismissed or the save fails.
        /// </summary>
        void ViewModelMain_DeleteSelectedES(object obj)
        {
            // The message names the selected set, so this handler expects SelectedEarthworkSet to
            // be set. The command's enable check ensures that.
            var shouldDelete = new MessageDialogService().ShowMessageDialog(VM_GET_WINDOW(), "Confirm", $"Are you sure you want to delete {SelectedEarthworkSet.Name}?", MessageDialogResult.Cancel);
            if (shouldDelete == MessageDialogResult.Cancel)
            {
                return;
            }
            if (shouldDelete == MessageDialogResult.Yes)
            {
                if (!SaveEarthworkSetDialog())
                    return;
            }
            // Reached on any answer other than Cancel, and after a successful save when the answer
            // was Yes.
            DeleteSelectedEarthworkSet();
            
        } // end function
        
        /// <summary>
        /// Same confirm-and-optional-save sequence as ViewModelMain_DeleteSelectedES. After that,
        /// the selected set's Id and Name go to EarthworkProcessor.DeleteEarthworkSet before the
        /// row leaves the collection.
        /// </summary>
        void run_deleteall_earth_work_set()
        {
            // get user confirmation
            var shouldDelete = new MessageDialogService().ShowMessageDialog(VM_GET_WINDOW(), "Confirm", $"Are you sure you want to delete ALL {SelectedEarthworkSet.Name} Earthwork Sets?", MessageDialogResult.Cancel);
            if (shouldDelete == MessageDialogResult.Cancel)
            {
                return;
            }
            if (shouldDelete == MessageDialogResult.Yes)
            {
                if (!SaveEarthworkSetDialog())
                    return;
            }
            // This runs before DeleteSelectedEarthworkSet because that call changes
            // SelectedEarthworkSet, and the Id and Name read here would then belong to another
            // set.
            EarthworkProcessor.DeleteEarthworkSet(SelectedEarthworkSet.Id, SelectedEarthworkSet.Name);
            DeleteSelectedEarthworkSet();
        } // end function

        void ViewModelMain_CopySelectedES(object obj)
        {
            // Sets with validation errors are not copied.
            if (SelectedEarthworkSet == null || SelectedEarthworkSet.HasErrors)
                return;

            string newName = newCopyName(SelectedEarthworkSet.Name, "_COPY");
            // The copy comes from CloneModel(true) and is wrapped anew. The unique name is set on
            // the wrapper, so the source set's name stays as it was.
            var earthworkSet = SelectedEarthworkSet.CloneModel(true);
            var newEarthwork = new EarthworkSetWrapper(earthworkSet) { Name = newName };
            EarthworkSets.Add(newEarthwork);
            SelectedEarthworkSet = newEarthwork;
        } // end function

        void ViewModelMain_MoveSelectedESUp(object obj)
        {
            // IndexOf returns 0 for the first row, so the top row does not move. The refresh still
            // runs so nested bindings re-read their values.
            var i = EarthworkSets.IndexOf(SelectedEarthworkSet);
            if (i != 0)
                EarthworkSets.Move(i, i - 1);
            ViewModelMain_ForceNestedDisplayRefresh();
        } // end function

        void ViewModelMain_MoveSelectedESDown(object obj)
        {
            var i = EarthworkSets.IndexOf(SelectedEarthworkSet);
            // The last row stays in place; any other row swaps with its lower neighbour.
            if (i != EarthworkSets.Count - 1)
                EarthworkSets.Move(i, i + 1);
            ViewModelMain_ForceNestedDisplayRefresh();
        } // end function

        /// <summary>
        /// The result of the save dialog is not needed here, only in the delete flows.
        /// </summary>
        void ViewModelMain_SaveSelectedES(object obj)
        {
            SaveEarthworkSetDialog();
        } // end function

        void ViewModelMain_LoadSelectedES(object obj)
        {
            try
            {
                // Uses the same extension and filter as SaveEarthworkSetDialog, so files written
                // there can be picked here.
                var dlg = new OpenFileDialog()
                {
                    DefaultExt = ".EarthworkSet",
                    Filter = "Earthwork Set Files (.EarthworkSet)|*.EarthworkSet"
                };

                // A blank or missing default path leaves the dialog's own starting folder.
                if (!string.IsNullOrWhiteSpace(UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath))
                {
                    dlg.InitialDirectory = UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath;
                }

                // ShowDialog returns a nullable bool, and only an explicit true means a file was
                // chosen.
                var res = dlg.ShowDialog();
                if (res == true)
                {
                    // The file holds a JSON list of sets, so one file can bring in several. A file
                    // that deserializes to null adds nothing.
                    var es = JsonConvert.DeserializeObject<List<EarthworkSet>>(File.ReadAllText(dlg.FileName));
                    if (es == null)
                        return;

                    foreach (var e in es)
                    {
                        bool success;
                        // Each surface reference is replaced with what GetValidSurface returns.
                        // The success flag is not used, so the returned value is kept either way.
                        e.ProposedSurface = EarthworkProcessor.GetValidSurface(e.ProposedSurface, false, out success);
                        e.ExistingSurface = EarthworkProcessor.GetValidSurface(e.ExistingSurface, false, out success);

                        bool validSS;
                        EarthworkProcessor.ValidateSurfaceStyles(e, out validSS, false, false, true);

                        // Renamed on arrival so it cannot clash with a set already in the grid;
                        // see newEarthworkName for the naming rule.
                        e.Name = newEarthworkName(e.Name);

                        // The style lookup is fetched again for each loaded set.
                        var styles = new SurfaceStylesLookupProvider()
                            .GetLookupItems();

                        var defAutoStyle = EarthworkProcessor.GetDefaultSurfaceStyle().Value;

                        // Each style handle stays only if it matches a handle in the lookup;
                        // otherwise the default style value replaces it. A file from another
                        // drawing can hold handles that are not present here, and those fall back
                        // to the default.
                        e.SurfacesStyles.SubgradeDepthSurface = styles.Any(s => s.Handle.Value.Equals(e.SurfacesStyles.SubgradeDepthSurface)) ? e.SurfacesStyles.SubgradeDepthSurface : defAutoStyle;
                        e.SurfacesStyles.SubgradeTINSurface =styles.Any(s => s.Handle.Value.Equals(e.SurfacesStyles.SubgradeTINSurface)) ? e.SurfacesStyles.SubgradeTINSurface : defAutoStyle;
                        e.SurfacesStyles.SubgradeVolSurface = styles.Any(s => s.Handle.Value.Equals(e.SurfacesStyles.SubgradeVolSurface)) ? e.SurfacesStyles.SubgradeVolSurface : defAutoStyle;
                        e.SurfacesStyles.StrippingDepthSurface = styles.Any(s => s.Handle.Value.Equals(e.SurfacesStyles.StrippingDepthSurface)) ? e.SurfacesStyles.StrippingDepthSurface : defAutoStyle;
                        e.SurfacesStyles.StrippingVolSurface = styles.Any(s => s.Handle.Value.Equals(e.SurfacesStyles.StrippingVolSurface)) ? e.SurfacesStyles.StrippingVolSurface : defAutoStyle;
                        e.SurfacesStyles.EarthworkSurface = styles.Any(s => s.Handle.Value.Equals(e.SurfacesStyles.EarthworkSurface)) ? e.SurfacesStyles.EarthworkSurface : defAutoStyle;

                        // A clone of the loaded set is wrapped and added, and the selection
                        // follows the newest row, so after the loop the last loaded set is
                        // selected.
                        EarthworkSets.Add(new EarthworkSetWrapper(e.Clone(true)));
                        SelectedEarthworkSet = EarthworkSets[EarthworkSets.Count - 1];
                    } // end foreach
                    // Forced, because several sets may have been added and the count-equals-one
                    // test would then miss the reset.
                    ViewModelMain_ToggleTotalRowHeader(true);
                } // end if
            }
            catch (Exception ex)
            {
                // Bad JSON or a file read error ends here; sets added before the error stay in the
                // collection.
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't load Earthwork Set.", null);
            } // end try
        } // end function

        bool ViewModelMain_WriteEarthworkSetCommand_enableCheck(object obj)
        {
            if (SelectedEarthworkSets == null || SelectedEarthworkSets.Count <= 0)
                return false;

            return true;
        } // end function

        void ViewModelMain_WriteEarthworkSet(object obj)
        {
            // The window is disabled so the grid cannot be edited while the write runs; it is
            // enabled again on every path out of this method.
            _window.IsEnabled = false;
            try
            {
                // Cast throws if any selected item is not an EarthworkSetWrapper, and that
                // exception is handled below.
                List<EarthworkSetWrapper> esw = SelectedEarthworkSets.Cast<EarthworkSetWrapper>().ToList();

                if (ViewModelMain_checkSelection(esw))
                {
                    // On success the window is enabled and then closed. On failure it stays open
                    // and the surface lookup is rebuilt, since the write may have changed
                    // surfaces.
                    if (EarthworkProcessor.WriteEarthworkSets(esw))
                    {
                        _window.IsEnabled = true;
                        _window.Close();
                    }
                    else
                    {
                        UpdateSurfacesLookupProvider();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, "ViewModelMain_WriteEarthworkSet - Error: Couldn't write Earthwork Set.", null);
            }

            _window.IsEnabled = true;
        } // end function

        /// <summary>
        /// Gate used before both write and export. It returns false when no table column is
        /// displayed, when any selected set lacks data, when the user cancels the zero-surface
        /// warning, or when an exception occurs. Before returning true, it may recalculate selected
        /// sets whose Net is "-".
        /// </summary>
        private bool ViewModelMain_checkSelection(List<EarthworkSetWrapper> selectedESs)
        {
            try
            {
                // At least one table column must be displayed
                if (!UserSettings.Settings.EarthworkProcessorSettings.ExcelOrTableExportSettings.DataColumns.Exists(dc => dc.IsDisplayed))
                {
                    MessageBox.Show("Please ensure all table columns are displayed before exporting to Excel Table", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }


                // If selectedESs has any not ready ES's -- error
                //
                if (selectedESs.Exists(es => !es.ESHasData()))
                {
                    MessageBox.Show("Not able to update because an Earthwork Set has not been evaluated", "Error", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }

                // Are there any "zero/no surface" ES chosen? Give dialog to user.
                //
                var zeroSurfaceList = selectedESs.Where(es => es.Net.Equals("-")).ToList();
                if (zeroSurfaceList.Count > 0)
                {
                    var response = MessageBox.Show("There are Earthwork Set(s) that have a proposed and/or existing surface with zero or no data.\n\nPlease cancel if unsure.\n\nOtherwise, click 'OK' to continue anyway.", "Warning", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);

                    //Don't proceed if the user cancels
                    if (response == MessageBoxResult.Cancel)
                        return false;

                    // These sets are prepared together, as in run_all_earth_work_set, before each
                    // one is recalculated.
                    EarthworkProcessor.PrepareEarthworkSets(zeroSurfaceList);

                    ShowProgress(-1, CommonFormatHelper.StyleTypeDescription, CommonMessage.StyleNotFound, false, false);
                    // Ready is set to false here and not reset inside this method. The export
                    // caller sets Ready back to true when it finishes.
                    Ready = false;

                    foreach (var es in zeroSurfaceList)
                    {
                        es.ForceUpdateESCutFillNet = false;
                        EarthworkProcessor.CalculateEarthworkSet(es, false);
                    } // end foreach

                    //Make sure we update the ES that have not yet recalculated
                    var pendingCalcES = selectedESs.Where(es => es.Net.Equals("-")).ToList();
                    // Recalculation is repeated while it still reduces the number of selected sets
                    // with Net "-". After that, unselected sets that have data are refreshed.
                    while (pendingCalcES.Count() > 0)
                    {
                        foreach (var es in pendingCalcES)
                        {
                            es.ForceUpdateESCutFillNet = false;
                            EarthworkProcessor.CalculateEarthworkSet(es, false);
                        } // end foreach
                        var stillPendingES = selectedESs.Where(es => es.Net.Equals("-")).ToList();
                        // The loop ends once a pass fails to reduce the pending count. For
                        // example, 3 pending sets drop to 1, so the loop runs again; if 1 stays 1,
                        // it breaks. The loop can therefore never run forever.
                        if (stillPendingES.Count >= pendingCalcES.Count)
                            break;
                        pendingCalcES = stillPendingES;
                    } // end while
                    // Sets outside the selection that already have data are refreshed in one
                    // batch, rather than recalculated one by one.
                    var remainingES = EarthworkSets.Except(selectedESs).Where(es => es.ESHasData()).ToList();
                    if (remainingES.Count() > 0)
                        EarthworkProcessor.RefreshEarthworkSets(remainingES);
                    // HideProgress is skipped when an exception is thrown after ShowProgress.
                    HideProgress();
                }
            } // end try
            catch (System.Exception ex)
            {
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't check Earthwork Set(s).", null);
                return false;
            } // end catch
            return true;
        } // end function

        /// <summary>
        /// Ready is false throughout the export and set back to true on each way out: the overwrite
        /// refusal, success, failure and exceptions.
        /// </summary>
        void ViewModelMain_ExportEarthworkSet(object obj)
        {
            Ready = false;
            try
            {
                // Same cast as in the write command; a non-wrapper item throws and is handled
                // below.
                List<EarthworkSetWrapper> selectedESs = SelectedEarthworkSets.Cast<EarthworkSetWrapper>().ToList();

                if (ViewModelMain_checkSelection(selectedESs))
                {
                    var dlg = new SaveFileDialog
                    {
                        Filter = "Excel Spreadsheet (XLSX) (.xlsx)|*.xlsx",
                        FileName = "EarthworkSets"
                    };

                    var res = dlg.ShowDialog();
                    if (res == true)
                    {
                        var filepath = dlg.FileName;
                        // The overwrite prompt appears on top of any prompt the save dialog itself
                        // may show. Answering No returns without exporting.
                        if (File.Exists(filepath))
                        {
                            var response = MessageBox.Show("This file already exists. Overwriting file?", "File Exists", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                            if (response == MessageBoxResult.No)
                            {
                                Ready = true;
                                return;
                            }
                        }
                        // On success the window closes. On failure it stays open with a rebuilt
                        // surface lookup, matching the write command.
                        bool exportSucceed = EarthworkProcessor.ExportEarthworkSets(selectedESs, filepath);
                        if (exportSucceed == true)
                        {
                            Ready = true;
                            _window.Close();
                        }
                        else
                        {
                            UpdateSurfacesLookupProvider();
                        };

                    } // end if
                } // end if
            } // end try
            catch (System.Exception ex)
            {
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't export Earthwork Set.", null);
            } // end try
            Ready = true;
        } // end function

        /// <summary>
        /// Rebuilds the surface lookup from the current drawing. The null property name tells WPF
        /// that every property changed, so totals, headers and widths are read again as well.
        /// </summary>
        internal void UpdateSurfacesLookupProvider()
        {
            SurfacesLookupProvider = new SurfacesLookupProvider().GetLookupItems();
            NotifyPropertyChanged(null);
        } // end function

        /// <summary>
        /// Picks regions in the active drawing inside one transaction. The current set's regions
        /// are passed in, and the result is appended as new wrappers.
        /// </summary>
        void SubgradeFilterSelection()
        {
            try
            {
                var currentActiveDocument = EarthworkProcessor.GetActiveDocument();
                var db = currentActiveDocument.Database;
                using (var transaction = db.TransactionManager.StartTransaction())
                {
                    // Select AutoCAD object & get region info
                    //
                    bool success;
                    // The out flag, when true, shows the maximum-region message. Any regions
                    // returned are still added afterwards.
                    var regions = new RegionInfoDataProvider().SelectRegions(db, transaction, SelectedEarthworkSet.Model.Regions, out success);
                    if (success)
                    {
                        MessageBox.Show("Subgrade region import reached maximum number of allowable regions.", "Error", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    // This return leaves the using block without Commit, so the transaction is
                    // disposed uncommitted.
                    if (regions == null)
                        return;
                    //
                    // Add the found regions
                    //
                    foreach (var r in regions)
                    {
                        SelectedEarthworkSet.Regions.Add(new RegionWrapper(r));
                    }
                    //
                    // Commit
                    transaction.Commit();
                } // end transaction
            } // end try
            catch (System.Exception ex)
            {
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't filter using selection.", null);
            }
        } // end function

        /// <summary>
        /// Makes the selected set's region list match the filter dialog's result, matching regions
        /// by Handle. Example: with {A, B} in the set and {B, C} from the filter, A is removed, B
        /// is kept, and C is added, giving {B, C}.
        /// </summary>
        void SubgradeFilterRegionSet()
        {
            try
            {
                var fwModel = new FilterViewModel(SelectedEarthworkSet.Model.FilterSettings);
                FilterSettings filter;
                List<Region> filterSelectedRegions;

                bool dialogResult = TELBEZO.CIM.EarthworkProcessor.Windows.FilterDialog.ShowFilterDialog(fwModel, out filter, out filterSelectedRegions);

                if (dialogResult == true)
                {
                    // The new filter settings are stored even when no region list came back.
                    SelectedEarthworkSet.Model.FilterSettings = filter;
                    if (filterSelectedRegions == null)
                        return;

                    // Remove regions in the EW list not in the filter list
                    var toDelete = SelectedEarthworkSet.Regions.Where(s => !filterSelectedRegions.Any(f => f.Handle == s.Handle)).ToList();

                    foreach (var d in toDelete)
                    {
                        SelectedEarthworkSet.Regions.Remove(d);
                    }

                    // Remove regions in the found filterregion list already in the EW list
                    filterSelectedRegions.RemoveAll(f => SelectedEarthworkSet.Regions.Any(s => s.Handle == f.Handle));

                    // Add new regions from the filter list
                    foreach (var f in filterSelectedRegions)
                    {
                        SelectedEarthworkSet.Regions.Add(new RegionWrapper(f));
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't filter.", null);
            }
        } // end function

        /// <summary>
        /// Removes the selected row and picks a neighbour. With three sets, deleting index 1
        /// selects the new index 1, which was the old third row. Deleting the last, index 2,
        /// selects index 1. Deleting the only set clears the selection. It requires
        /// SelectedEarthworkSet to be in the collection, because RemoveAt fails on the -1 that
        /// IndexOf returns otherwise.
        /// </summary>
        void DeleteSelectedEarthworkSet()
        {
            var index = EarthworkSets.IndexOf(SelectedEarthworkSet);

            EarthworkSets.RemoveAt(index);

            if (index + 1 <= EarthworkSets.Count)
            {              
                SelectedEarthworkSet = EarthworkSets[index];
            } // end if
            else if (index - 1 == -1)
            {
                SelectedEarthworkSet = null;
            } // end else if
            else
            {
                SelectedEarthworkSet = EarthworkSets[index - 1];
            } // end else

            // A full refresh, so the totals re-sum without the removed set.
            NotifyPropertyChanged(null);

        } // end function
        
        #region Earthwork Section Functions

        /// <summary>
        /// Persists the whole collection. Exceptions are handled here, so callers never see them.
        /// </summary>
        internal void SaveEarthworkSets()
        {
            try
            {
                // The underlying models are saved, not the wrappers.
                var earthworkSets = EarthworkSets.Select(es => es.Model).ToList();

                if (earthworkSets.Count > 0 && saveToDrawing)
                {
                    EarthworkProcessor.WriteEarthworkSetsToDrawing(earthworkSets);
                }

                // Runs even when the collection is empty, so an empty list can be saved too.
                _earthworkSetDataProvider.SaveEarthworkSets(earthworkSets);
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't check all ES.", null);

            } // end catch
        
        } // end function

        /// <summary>
        /// Saves only the selected set, wrapped in a one-element list so the file has the same
        /// List&lt;EarthworkSet&gt; shape that the load command reads. It returns true only after
        /// the file is written. A dismissed dialog or a failure returns false, and the delete
        /// commands then keep the set.
        /// </summary>
        bool SaveEarthworkSetDialog()
        {
            try
            {
                var dlg = new SaveFileDialog()
                {
                    DefaultExt = ".EarthworkSet",
                    Filter = "Earthwork Set Files (.EarthworkSet)|*.EarthworkSet"
                };

                if (!string.IsNullOrWhiteSpace(UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath))
                {
                    dlg.InitialDirectory = UserSettings.Settings.EarthworkProcessorSettings.EarthworkSetsDefaultPath;
                }

                var res = dlg.ShowDialog();
                if (res == true)
                {
                    List<EarthworkSet> e = new List<EarthworkSet>();
                    e.Add(SelectedEarthworkSet.Model);
                    // WriteAllText replaces any existing file at the chosen path.
                    File.WriteAllText(dlg.FileName, JsonConvert.SerializeObject(e, Newtonsoft.Json.Formatting.Indented)); ;
                    return true;
                } // end if
            }
            catch (Exception ex)
            {
                Common.HandleException(ex, "ViewModelEarthworkProcessor - Error: Couldn't save Earthwork Set", null);
            } // end try
            return false;
        }

        #endregion

        /// <summary>
        /// Clearing and then restoring the selection raises two change notifications. Bindings to
        /// the selected set, including nested collections, are then rebuilt after a row moves.
        /// </summary>
        private void ViewModelMain_ForceNestedDisplayRefresh()
        {
            // Use this to force nested delegate collections to refresh
            var mSES = SelectedEarthworkSet;
            SelectedEarthworkSet = null;
            SelectedEarthworkSet = mSES;
        } // end function

    }
} // end namespace
