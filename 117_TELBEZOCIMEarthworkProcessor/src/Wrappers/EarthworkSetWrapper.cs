/*
 * Wraps an EarthworkSet model for WPF binding. It exposes the set's surfaces, settings and regions
 * as observable properties, and derives the set-level Cut, Fill, Net and StrippingVolume by
 * summing its regions. Settings objects and the region list are wrapped and registered with the
 * base class. Every region's PropertyChanged event is hooked, so an edit in a region recalculates
 * that region or the whole set through Summarize. Summarize marks the totals stale with
 * ForceUpdateESCutFillNet until the lazily built run command clears the flag, populates results
 * and refreshes the set through the main window's view model.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.CustomValidation;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    partial class EarthworkSetWrapper : ModelWrapper<EarthworkSet>
    {
        /// <summary>
        /// These four flags live only in the wrapper, not in the model. The constructor sets them
        /// all to true, and their setters raise change notifications directly instead of going
        /// through SetValue.
        /// </summary>
        private bool _IsProposedSurfaceHasData;
        private bool _IsProposedSurfaceOverlap;
        private bool _IsExistingSurfaceHasData;
        private bool _IsExistingSurfaceOverlap;
        private FilterSettingsWrapper _FilterSettings;
        private ObservableCollection<RegionWrapper> _Regions;
        private SufacesStylesWrapper _SurfacesStyles;
        private BreaklineSettingsWrapper _BreaklineSettings;
        /// <summary>
        /// While true, the four total getters return ModelPropertyNames.EmptyString instead of a
        /// sum. Summarize sets it and only ExecuteRunCommand clears it.
        /// </summary>
        private bool _ForceUpdateESCutFillNet;

        #region Constructor

        public EarthworkSetWrapper(EarthworkSet entity) : base(entity)
        {
            IsProposedSurfaceHasData = true;
            IsProposedSurfaceOverlap = true;

            IsExistingSurfaceHasData = true;
            IsExistingSurfaceOverlap = true;

            // The command is made on first use, so MainWindow.GetInstance() is only called when
            // RunEarthworkSetCommand is first read.
            LazyRunEarthworkSetCommand = new Lazy<ICommand>(
                  () => new LicensedAddInRelayCommand(ExecuteRunCommand, MainWindow.GetInstance().LicensedViewModel, CanRunCommand, MainWindow.GetInstance().LicensedViewModel, "Run the selected Earthwork Set, calculate quantities and create Earthworks regions", false, false)
            );
        }

        /// <summary>
        /// A settings wrapper is created and registered only when the model holds that object. If
        /// the model's object is null, the matching wrapper property stays null.
        /// </summary>
        protected override void InitializeComplexProperties(EarthworkSet entity)
        {
            if (entity.FilterSettings != null)
            {
                FilterSettings = new FilterSettingsWrapper(entity.FilterSettings);
                RegisterComplex<Models.FilterSettings>(FilterSettings);
            }

            if (entity.SurfacesStyles != null)
            {
                SurfacesStyles = new SufacesStylesWrapper(entity.SurfacesStyles);
                RegisterComplex<Models.SurfacesStyles>(SurfacesStyles);
            }

            if (entity.BreaklineSettings != null)
            {
                BreaklineSettings = new BreaklineSettingsWrapper(entity.BreaklineSettings);
                RegisterComplex<Models.BreaklineSettings>(BreaklineSettings);
            }
        }

        /// <summary>
        /// Each loaded region is subscribed to Region_PropertyChanged as it is added.
        /// CollectionChanged is hooked only after loading, so the initial adds do not run
        /// Summarize. If entity.Regions is null, Regions stays null.
        /// </summary>
        protected override void InitializeCollectionProperties(EarthworkSet entity)
        {
            if (entity.Regions != null)
            {
                Regions = new ObservableCollection<RegionWrapper>();
                foreach (var item in entity.Regions)
                {
                    var region = new RegionWrapper(item);
                    Regions.Add(region);
                    region.PropertyChanged += Region_PropertyChanged;
                }
                RegisterCollection(Regions, entity.Regions);
                Regions.CollectionChanged += Regions_CollectionChanged;
            }
        }
        #endregion

        #region Update Summary values when Region item added/deleted/or updated
        /// <summary>
        ///             Summarize the Region result value (Cut,Fill,Net) when the Region collection has been updated
        /// </summary>
        private void Regions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Summarize runs before the new items are subscribed, but it already recalculates
            // every region in the collection, including the added ones.
            Summarize();

            if (e.NewItems != null)
            {
                // Added regions get the same handler as loaded ones. Removed ones are detached
                // below, so a deleted region no longer drives the totals.
                foreach (INotifyPropertyChanged item in e.NewItems)
                {
                    item.PropertyChanged += Region_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (INotifyPropertyChanged item in e.OldItems)
                {
                    item.PropertyChanged -= Region_PropertyChanged;
                }
            }
        }

        /// <summary>
        ///            Update Cut, Fill, Net, Stripping Volume  in both Earthworkset and Region wrapper
        /// </summary>
        private void Region_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The collection handler is detached while the region change is handled and reattached
            // afterwards. Any collection change raised during this work therefore does not also
            // run Summarize through Regions_CollectionChanged.
            if (e.PropertyName != null)
            {
                Regions.CollectionChanged -= Regions_CollectionChanged;
                // A Cut or Fill change flags all totals stale and recalculates only the sending
                // region. A StrippingVolume, Area or Net change runs the full Summarize over every
                // region.
                if (e.PropertyName.Equals(ModelPropertyNames.RegionCut) || e.PropertyName.Equals(ModelPropertyNames.RegionFill))
                {
                    ForceUpdateExistingSurfaceForESsAffect();
                    (sender as RegionWrapper).Calculate();
                }
                else if (e.PropertyName.Equals(ModelPropertyNames.RegionStrippingVolume) || e.PropertyName.Equals(ModelPropertyNames.RegionArea) || e.PropertyName.Equals(ModelPropertyNames.RegionNet))
                {
                    Summarize();
                }
                Regions.CollectionChanged += Regions_CollectionChanged;
            }
        }
        #endregion

        #region Entity props
        [Required]
        public string Id
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// The value is trimmed before it is stored, so " Pad A " is kept as "Pad A". The
        /// attributes limit it to 100 characters and apply the UniqueESNameOnly check.
        /// </summary>
        [Required]
        [StringLength(100, ErrorMessage = "Name cannot exceed 100 characters.")]
        [UniqueESNameOnly]
        public string Name
        {
            get => GetValue<string>();
            set => SetValue(value.Trim());
        }

        /// <summary>
        /// Setting a surface runs Summarize afterwards, which flags the totals stale and asks the
        /// view model to refresh existing-surface choices.
        /// </summary>
        [Required]
        public LookupItem ProposedSurface
        {
            get { return GetValue<LookupItem>(); }
            set
            {
                SetValue(value);
                Summarize();//Refresh existing surface list
            }
        }

        /// <summary>
        /// A bindable flag held in the wrapper. Nothing in this class reads it.
        /// </summary>
        public bool IsProposedSurfaceHasData
        {
            get => _IsProposedSurfaceHasData;
            set
            {
                _IsProposedSurfaceHasData = value;
                OnPropertyChanged(ModelPropertyNames.IsProposedSurfaceHasData);
            }
        }

        public bool IsProposedSurfaceOverlap
        {
            get => _IsProposedSurfaceOverlap;
            set { _IsProposedSurfaceOverlap = value; OnPropertyChanged(ModelPropertyNames.IsProposedSurfaceOverlap); }
        }

        /// <summary>
        /// Same pattern as ProposedSurface: store the value, then run Summarize.
        /// </summary>
        [Required]
        public LookupItem ExistingSurface
        {
            get { return GetValue<LookupItem>(); }
            set
            {
                SetValue(value);
                Summarize();//Refresh existing surface list
            }
        }

        public bool IsExistingSurfaceHasData
        {
            get => _IsExistingSurfaceHasData;
            set
            {
                _IsExistingSurfaceHasData = value;
                OnPropertyChanged(ModelPropertyNames.IsExistingSurfaceHasData);
            }
        }

        public bool IsExistingSurfaceOverlap
        {
            get => _IsExistingSurfaceOverlap;
            set { _IsExistingSurfaceOverlap = value; OnPropertyChanged(ModelPropertyNames.IsExistingSurfaceOverlap); }
        }


        /// <summary>
        /// The comparison reads the current value before SetValue, so re-selecting the same option
        /// keeps the regions. Switching options clears them, which raises CollectionChanged and
        /// runs Summarize once; Summarize runs again after the new option is stored.
        /// </summary>
        public FilterSelectionEnum SelectedFilterOption
        {
            get => GetValue<FilterSelectionEnum>();
            set
            {
                if (SelectedFilterOption != value)
                {
                    Regions.Clear();
                }
                SetValue(value);
                Summarize();
            }
        }

        public FilterSettingsWrapper FilterSettings
        {
            get => _FilterSettings;
            set => _FilterSettings = value;
        }

        public ObservableCollection<RegionWrapper> Regions
        {
            get => _Regions;
            set => _Regions = value;
        }

        /// <summary>
        /// The getter ignores any stored value and recomputes on every read, writing the result
        /// back to Model.Cut. No regions gives string.Empty. A stale set, or any region whose Cut
        /// equals ModelPropertyNames.EmptyString, gives that marker. Otherwise the region strings
        /// are parsed with Double.Parse and summed, so "10.5" and "4" give "14.5".
        /// </summary>
        public string Cut
        {
            get
            {
                if (Regions.Count == 0)
                {
                    this.Model.Cut = string.Empty;
                    return String.Empty;
                }

                if (ForceUpdateESCutFillNet)
                {
                    this.Model.Cut = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                if (Regions.Any(r => r.Cut.Equals(ModelPropertyNames.EmptyString)))
                {
                    this.Model.Cut = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                var regionCutValue = Regions.Select(r => Double.Parse(r.Cut)).Sum().ToString();
                this.Model.Cut = regionCutValue;
                return regionCutValue;

            }
            set { SetValue(value); }
        }

        /// <summary>
        /// Follows the same order as Cut. No regions gives string.Empty, then the stale flag or any
        /// region marker gives the marker, otherwise the sum of the parsed region Fill values is
        /// written to Model.Fill.
        /// </summary>
        public string Fill
        {
            get
            {
                if (Regions.Count == 0)
                {
                    this.Model.Fill = string.Empty;
                    return string.Empty;
                }

                if (ForceUpdateESCutFillNet)
                {
                    this.Model.Fill = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                if (Regions.Any(r => r.Fill.Equals(ModelPropertyNames.EmptyString)))
                {
                    this.Model.Fill = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                var regionFillValue = Regions.Select(r => Double.Parse(r.Fill)).Sum().ToString();
                this.Model.Fill = regionFillValue;
                return regionFillValue;

            }
            set { SetValue(value); }
        }

        /// <summary>
        /// Net is the sum of the regions' own Net strings, not computed here from Cut and Fill. The
        /// same empty and marker rules apply before summing.
        /// </summary>
        public string Net
        {
            get
            {
                if (Regions.Count == 0)
                {
                    this.Model.Net = string.Empty;
                    return string.Empty;
                }

                if (ForceUpdateESCutFillNet)
                {
                    this.Model.Net = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                if (Regions.Any(r => r.Net.Equals(ModelPropertyNames.EmptyString)))
                {
                    this.Model.Net = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                var regionNetValue = Regions.Select(r => Double.Parse(r.Net)).Sum().ToString();
                this.Model.Net = regionNetValue;
                return regionNetValue;
            }
            set { SetValue(value); }
        }

        /// <summary>
        /// Same rules as the other totals, applied to each region's StrippingVolume. The sum is
        /// written back to Model.StrippingVolume.
        /// </summary>
        public string StrippingVolume
        {
            get
            {
                if (Regions.Count == 0)
                {
                    this.Model.StrippingVolume = string.Empty;
                    return string.Empty;
                }

                if (ForceUpdateESCutFillNet)
                {
                    this.Model.StrippingVolume = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                if (Regions.Any(r => r.StrippingVolume.Equals(ModelPropertyNames.EmptyString)))
                {
                    this.Model.StrippingVolume = ModelPropertyNames.EmptyString;
                    return ModelPropertyNames.EmptyString;
                }

                var regionStrippingVolumeValue = Regions.Select(r => Double.Parse(r.StrippingVolume)).Sum().ToString();
                this.Model.StrippingVolume = regionStrippingVolumeValue;
                return regionStrippingVolumeValue;
            }
            set { SetValue(value); }
        }

        public bool IncludeLabel
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool IncludeShade
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool MatchDefault
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public SufacesStylesWrapper SurfacesStyles
        {
            get => _SurfacesStyles;
            set => _SurfacesStyles = value;
        }

        public BreaklineSettingsWrapper BreaklineSettings
        {
            get => _BreaklineSettings;
            set => _BreaklineSettings = value;
        }

        /// <summary>
        /// SetESItemExpandStatus flips this and restores it to force bound cells to refresh.
        /// </summary>
        public bool IsExpanded
        {
            get => GetValue<bool>();
            set => SetValue<bool>(value);
        }

        /// <summary>
        /// Read-only here. It returns whatever value the base class holds for Area.
        /// </summary>
        public double? Area
        {
            get => GetValue<double?>();
        }
        #endregion

        #region Extra props for UI binding
        /// <summary>
        /// Region rows can be deleted only in the BySelection filter mode.
        /// </summary>
        public bool CanDeleteRegionRow
        {
            get
            {
                return SelectedFilterOption.Equals(FilterSelectionEnum.BySelection);
            }
        }

        /// <summary>
        /// A surface whose Handle equals a default Handle counts as not chosen. A set with no
        /// validation errors, two chosen surfaces and one error-free region can run. The same set
        /// with zero regions, or with one region that has errors, cannot.
        /// </summary>
        public bool CanRun
        {
            get
            {
                //According to the requirement, Run ES API should run on all ESs have 2 surfaces and at least 1 region(Extent)
                if (HasErrors || ProposedSurface.Handle == new Handle() || ExistingSurface.Handle == new Handle() || Regions.Count <= 0 || Regions.Any(r => r.HasErrors))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool ForceUpdateESCutFillNet
        {
            get => _ForceUpdateESCutFillNet;
            set { _ForceUpdateESCutFillNet = value; OnPropertyChanged(ModelPropertyNames.ForceUpdateESCutFillNet); }
        }
        #endregion

        #region Core method or delegate
        /// <summary>
        /// The first read builds the command through the Lazy created in the constructor. Later
        /// reads return the same instance.
        /// </summary>
        public ICommand RunEarthworkSetCommand => LazyRunEarthworkSetCommand.Value;

        private Lazy<ICommand> LazyRunEarthworkSetCommand { get; set; }

        private bool CanRunCommand(object ESItem)
        {
            return CanRun;
        }

        /// <summary>
        /// The order matters. The stale flag is cleared first so totals sum again once results are
        /// populated. The view model's set list is then updated, and only afterwards are the other
        /// runnable sets, matched by a different Id, removed. The drawing is regenerated before
        /// progress ends and this set is refreshed.
        /// </summary>
        void ExecuteRunCommand(object ESItem)
        {
            if (!CanRun)
            {
                return;
            }

            ForceUpdateESCutFillNet = false;
            EarthworkProcessor.PopulateResult(this, silenceMode: true);

            MainWindow.GetInstance().LicensedViewModel.UpdateEarthworkSetsProvider();
            var originalEarthworkSets = MainWindow.GetInstance().LicensedViewModel.EarthworkSets.Where(es => es.CanRun && !es.Id.Equals(this.Id)).ToList();
            if (originalEarthworkSets.Count > 0)
            {
                EarthworkProcessor.RemoveEarthworkSetsFromAutoCAD(originalEarthworkSets);
            }

            EarthworkProcessor.GetEditor().Regen();

            MainWindow.GetInstance().LicensedViewModel.FinishProgress();
            MainWindow.GetInstance().LicensedViewModel.ExecuteRefreshCommand(new List<EarthworkSetWrapper> { this });
        }

        /// <summary>
        ///           Check if the ES name is duplication or not
        /// </summary>
        internal bool CheckDuplicatedESNameOnly()
        {
            // When the main window or its view model is missing, the result stays false, so the
            // name passes validation.
            bool isDuplicated = false;
            try
            {
                if ((MainWindow.GetInstance() == null) || (MainWindow.GetInstance().LicensedViewModel == null))
                {
                    return isDuplicated;
                }

                var ESWrapperCollection = MainWindow.GetInstance().LicensedViewModel.EarthworkSets;
                // The match list includes this wrapper when it is in the collection, hence Count >
                // 1. With three sets named "Pad A", this one is removed from the list, the other
                // two get the already-exists error, and the result is true.
                var ESWithDuplicateName = ESWrapperCollection.Where((es) => es.Name.Equals(Name)).ToList();
                if (ESWithDuplicateName.Count > 1)
                {
                    ESWithDuplicateName.Remove(this);
                    foreach (var item in ESWithDuplicateName)
                    {
                        item.AddError(nameof(Name), ModelPropertyNames.ValidationAlreadyExistDataStatus);
                    }
                    isDuplicated = true;
                }

                // Sets that still carry a Name error but now have a different name from this one
                // get an expand toggle, so their cells re-render.
                var wrappersWithErrName = ESWrapperCollection.Where(es => es.Errors.ContainsKey(nameof(Name)) && !es.Name.Equals(this.Name)).ToList();
                SetESItemExpandStatus(wrappersWithErrName);
            }
            catch
            {
                // Any exception in the check makes the name count as not duplicated.
                isDuplicated = false; //Set the defalt value to false to pass validation when there is error.
            }
            return isDuplicated;
        }

        /// <summary>
        ///           Modify the Expanded status of the ES, to refresh the cell template replace.
        /// </summary>
        internal void SetESItemExpandStatus(List<EarthworkSetWrapper> esItemsWithErr)
        {
            foreach (var es in esItemsWithErr)
            {
                // Flipping and restoring raises two property changes while leaving the expanded
                // state as it was.
                bool IsESItemExpand = es.IsExpanded;
                es.IsExpanded = !IsESItemExpand;
                es.IsExpanded = IsESItemExpand;
            }
        }

        /// <summary>
        /// Sets the stale flag, asks the view model to update existing surfaces with no specific
        /// set given, then raises a change for every property by passing null.
        /// </summary>
        private void ForceUpdateExistingSurfaceForESsAffect()
        {
            ForceUpdateESCutFillNet = true;
            MainWindow.GetInstance().LicensedViewModel.UpdateExistingSurface(affectedEarthworkSet: null);
            OnPropertyChanged(null);//Refresh all ES affect
        }

        /// <summary>
        /// Because the stale flag stays set after this call, the four totals read as
        /// ModelPropertyNames.EmptyString until the run command clears it. The per-region Calculate
        /// calls still run.
        /// </summary>
        internal void Summarize()
        {
            ForceUpdateExistingSurfaceForESsAffect();//Notice the existing select combobox
            foreach (var item in Regions)
            {
                item.Calculate();
            }
            OnPropertyChanged(null);//Notice ES Wrapper properties
        }

        /// <summary>
        /// With isNew, the copy gets a fresh Guid, regions cloned with isNew, and empty Cut, Fill
        /// and Net. StrippingVolume is copied in both cases. The totals are read through their
        /// getters, so a stale set copies the marker string rather than a sum.
        /// </summary>
        internal EarthworkSet Clone(bool isNew = false)
        {
            return new EarthworkSet
            {
                Id = isNew ? Guid.NewGuid().ToString() : Id,
                Name = Name,
                ProposedSurface = ProposedSurface,
                ExistingSurface = ExistingSurface,

                SelectedFilterOption = SelectedFilterOption,
                FilterSettings = FilterSettings.Clone(),
                // Because the region display collection could be empty if the user clicked generate element but no change in selection, so must folllow ES calculated values if they are in common with region.
                Regions = Regions.Select(item => item.Model.Clone(isNew)).ToList(),
                Cut = isNew ? string.Empty : Cut,
                Fill = isNew ? string.Empty : Fill,
                Net = isNew ? string.Empty : Net,
                StrippingVolume = StrippingVolume,

                IncludeLabel = IncludeLabel,
                IncludeShade = IncludeShade,
                MatchDefault = MatchDefault,
                SurfacesStyles = SurfacesStyles.Clone(),
                BreaklineSettings = BreaklineSettings.Clone(),

                IsExpanded = IsExpanded
            };
        }
        #endregion
    }
}
