using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Input;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.CustomValidation;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.RET.AppLicensing;
using TELBEZO.CIM.EarthworkProcessor.Messages;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
	internal class EarthworkSetWrapper : ModelWrapper<EarthworkSet>
	{
		#region Fields
		private FilterSettingsWrapper filterSettings;
		private ObservableCollection<RegionWrapper> regions;
		private SufacesStylesWrapper surfacesStyles;
		private BreaklineSettingsWrapper breaklineSettings;
		private bool forceUpdateESCutFillNet;
		private Lazy<ICommand> runEarthworkSetCommand;
		#endregion

		#region Construction
		public EarthworkSetWrapper(EarthworkSet earthworkSet)
			: base(earthworkSet)
		{
			this.runEarthworkSetCommand = new Lazy<ICommand>(this.CreateRunEarthworkSetCommand);
		}

		protected override void InitializeComplexProperties(EarthworkSet earthworkSet)
		{
			if (earthworkSet.FilterSettings != null)
			{
				this.FilterSettings = new FilterSettingsWrapper(earthworkSet.FilterSettings);
				this.RegisterComplex<FilterSettings>(this.FilterSettings);
			}

			if (earthworkSet.SurfacesStyles != null)
			{
				this.SurfacesStyles = new SufacesStylesWrapper(earthworkSet.SurfacesStyles);
				this.RegisterComplex<SurfacesStyles>(this.SurfacesStyles);
			}

			if (earthworkSet.BreaklineSettings != null)
			{
				this.BreaklineSettings = new BreaklineSettingsWrapper(earthworkSet.BreaklineSettings);
				this.RegisterComplex<BreaklineSettings>(this.BreaklineSettings);
			}
		}

		protected override void InitializeCollectionProperties(EarthworkSet earthworkSet)
		{
			if (earthworkSet.Regions != null)
			{
				this.Regions = new ObservableCollection<RegionWrapper>();
				foreach (Region region in earthworkSet.Regions)
				{
					RegionWrapper rw = new RegionWrapper(region);
					this.Regions.Add(rw);
					rw.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Rw_PropertyChanged);
				}
				this.RegisterCollection<RegionWrapper, Region>(this.Regions, earthworkSet.Regions);
				this.Regions.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Regions_CollectionChanged);
			}
		}

		private void Regions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Any add, remove or reset of regions makes the set totals stale, so they are cleared
			// before handlers are rewired.
			ClearRegionCutFillNetData();
			//add property changed event handler on new items if any
			if (e.NewItems != null)
			{
				// New items need the handler so later edits to a region still clear the totals;
				// old items lose it below so removed regions stop driving this set.
				foreach (object newItem in e.NewItems)
				{
					(newItem as System.ComponentModel.INotifyPropertyChanged).PropertyChanged +=
						new System.ComponentModel.PropertyChangedEventHandler(this.Rw_PropertyChanged);
				}
			}

			//remove property changed event handler on old items if any
			if (e.OldItems != null)
			{
				foreach (object oldItem in e.OldItems)
				{
					(oldItem as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -=
						new System.ComponentModel.PropertyChangedEventHandler(this.Rw_PropertyChanged);
				}
			}
		}

		private void Rw_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The collection handler is detached while a region reports a change, so any
			// collection edits made by the clearing calls below do not re-enter
			// Regions_CollectionChanged and clear every region again; it is reattached at the end.
			this.Regions.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Regions_CollectionChanged);

			//lets clear cut/fill/net properties of current item to keep it in sync with region's Cut/Fill/Net when Cut/Fill/Net change
			if (e.PropertyName.Equals(nameof(RegionWrapper.Cut)) || e.PropertyName.Equals(nameof(RegionWrapper.Fill)))
			{
				ClearESCutFillNetData();

                RegionWrapper currentRegionItem = (sender as RegionWrapper);
                currentRegionItem.ClearRegionColumns();
            }
			//lets clear cut/fill/net properties of current item and its regions when Area change
			else if (e.PropertyName.Equals(nameof(RegionWrapper.Area)) || e.PropertyName.Equals(nameof(RegionWrapper.AreaAbsoluteValue)) 
				|| e.PropertyName.Equals(nameof(RegionWrapper.StrippingVolume)))
			{
				ClearRegionCutFillNetData();
			}

            this.Regions.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.Regions_CollectionChanged);
		}

		#endregion

		#region Properties
		public string Id
		{
			get { return this.GetValue<string>(); }
			set { this.SetValue(value); }
		}

		[CustomValidation.UniqueESNameOnly]
		[Required]
		[StringLength(100, ErrorMessage = "Name cannot exceed 100 characters.")]
		public string Name
		{
			get { return this.GetValue<string>(); }
			// Names are trimmed before storing, so " A " and "A" count as the same set name in the
			// duplicate check; a null value throws here.
			set { this.SetValue(value.Trim()); }
		}

		[Required]
		public LookupItem ProposedSurface
		{
			get { return this.GetValue<LookupItem>(); }
			set
			{
				this.SetValue(value);
				//call any properties depending on ProposedSurface property
				ClearRegionCutFillNetData();
			}
		}

		[Required]
		public LookupItem ExistingSurface
		{
			get { return this.GetValue<LookupItem>(); }
			set
			{
				this.SetValue(value);
				//call any properties depending on ExistingSurface property
				ClearRegionCutFillNetData();
			}
		}

		public FilterSelectionEnum SelectedFilterOption
		{
			get { return this.GetValue<FilterSelectionEnum>(); }
			set
			{
				// Regions are cleared only on a real change of filter option, because the existing
				// regions were built for the old categories; setting the same value keeps them.
				if (this.SelectedFilterOption != value)
				{
					//clear regions, as categories have changed
					this.Regions.Clear();
				}
				this.SetValue(value);
				//call any properties depending on SelectedFilterOption property
				ClearRegionCutFillNetData();
			}
		}

		public FilterSettingsWrapper FilterSettings
		{
			get { return filterSettings; }
			set { filterSettings = value; }
		}

		public ObservableCollection<RegionWrapper> Regions
		{
			get { return regions; }
			set { regions = value; }
		}

		public string Cut
		{
			get
			{
				// An empty set reports an empty total rather than zero. The getter also writes the
				// result back to the model so saving keeps what the grid shows.
				if (this.Regions.Count == 0)
				{
					this.Model.Cut = string.Empty;
					return string.Empty;
				}
				else if (this.ForceUpdateESCutFillNet)
				{
					this.Model.Cut = "<Various>";
					return "<Various>";
				}
				else
				{
					//only calculate aggregate if all regions have valid calculation data
					if (this.Regions.Any(r => r.Cut.Equals("<Various>")))
					{
						this.Model.Cut = "<Various>";
						return "<Various>";
					}
					else
					{
						//regions calculation data is valid, lets return aggregate value
						string strValue = this.Regions.Select(r => double.Parse(r.Cut)).Sum().ToString();
						this.Model.Cut = strValue;
						return strValue;
					}
				}
			}
			set { this.SetValue(value); }
		}
		public string Fill
		{
			get
			{
				if (this.Regions.Count == 0)
				{
					this.Model.Fill = string.Empty;
					return string.Empty;
				}
				else if (this.ForceUpdateESCutFillNet)
				{
					this.Model.Fill = "<Various>";
					return "<Various>";
				}
				else
				{
					//only calculate aggregate if all regions have valid calculation data
					if (this.Regions.Any(r => r.Fill.Equals("<Various>")))
					{
						this.Model.Fill = "<Various>";
						return "<Various>";
					}
					else
					{
						//regions calculation data is valid, lets return aggregate value
						string strValue = this.Regions.Select(r => double.Parse(r.Fill)).Sum().ToString();
						this.Model.Fill = strValue;
						return strValue;
					}
				}
			}
			set { this.SetValue(value); }
		}

		public string Net
		{
			get
			{
				if (this.Regions.Count == 0)
				{
					this.Model.Net = string.Empty;
					return string.Empty;
				}
				else if (this.ForceUpdateESCutFillNet)
				{
					this.Model.Net = "<Various>";
					return "<Various>";
				}
				else
				{
					//only calculate aggregate if all regions have valid calculation data
					if (this.Regions.Any(r => r.Net.Equals("<Various>")))
					{
						this.Model.Net = "<Various>";
						return "<Various>";
					}
					else
					{
						//regions calculation data is valid, lets return aggregate value
						string strValue = this.Regions.Select(r => double.Parse(r.Net)).Sum().ToString();
						this.Model.Net = strValue;
						return strValue;
					}
				}
			}
			set { this.SetValue(value); }
		}
		public string StrippingVolume
			{
			get
			{
				if (this.Regions.Count == 0)
				{
					this.Model.StrippingVolume = string.Empty;
					return string.Empty;
				}
				else if (this.ForceUpdateESCutFillNet)
				{
					this.Model.StrippingVolume = "<Various>";
					return "<Various>";
				}
				else
				{
					//only calculate aggregate if all regions have valid calculation data
					if (this.Regions.Any(r => r.StrippingVolume.Equals("<Various>")))
					{
						this.Model.StrippingVolume = "<Various>";
						return "<Various>";
					}
					else
					{
						//regions calculation data is valid, lets return aggregate value
						string strValue = this.Regions.Select(r => double.Parse(r.StrippingVolume)).Sum().ToString();
						this.Model.StrippingVolume = strValue;
						return strValue;
					}
				}
			}
			set { this.SetValue(value); }
		}			
		
		public bool IncludeLabel
		{
			get { return this.GetValue<bool>(); }
			set { this.SetValue(value); }
		}
		public bool IncludeShade
		{
			get { return this.GetValue<bool>(); }
			set	{this.SetValue(value); }
		}
		public bool MatchDefault
		{
			get { return this.GetValue<bool>(); }
			set	{this.SetValue(value); }
		}

		public SufacesStylesWrapper SurfacesStyles
		{
			get { return surfacesStyles; }
			set { surfacesStyles = value; }
		}
		public BreaklineSettingsWrapper BreaklineSettings
		{
			get { return breaklineSettings; }
			set { breaklineSettings = value; }
		}

		public bool IsExpanded
		{
			get { return this.GetValue<bool>(); }
			set { this.SetValue(value); }
		}

		/// <summary>
		/// Returns property value if property exists, otherwise returns null
		/// </summary>
		public double? Area
		{
			get { return base.GetValue<double?>("Area"); }
		}

		public bool CanDeleteRegionRow
		{
			get { return this.SelectedFilterOption.Equals(FilterSelectionEnum.BySelection); }
		}

		public bool HasValidDataToRun
		{
			get
			{
				//lets ensure the ES is valid with all required data
				if (!this.HasErrors && !this.ProposedSurface.Handle.Equals(new Handle()) &&
					!this.ExistingSurface.Handle.Equals(new Handle()) && this.Regions.Count > 0)
				{
					//data is valid, lets check if any region has errors
					if (this.Regions.Any(r => r.HasErrors))
					{
						return false;
					}
				}
				else
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// Force all Cut/Fill/Net properties of all Earthwork set(s) and regions to update
		/// </summary>
		public bool ForceUpdateESCutFillNet
		{
			get { return this.forceUpdateESCutFillNet; }
			set { this.forceUpdateESCutFillNet = value; this.OnPropertyChanged(nameof(this.ForceUpdateESCutFillNet));}
		}

		public ICommand RunEarthworkSetCommand
		{
			get { return this.runEarthworkSetCommand.Value; }
		}
		#endregion

		#region Commands
		private ICommand CreateRunEarthworkSetCommand()
		{
			return new LicensedRelayCommand(Common.MainViewModel, "EarthworEstimator", false, ExecuteCreateRunEarthworkSetCommand, canExecuteCreateRunEarthworkSetCommand);
		}

		private bool canExecuteCreateRunEarthworkSetCommand(object arg)
		{
			return this.HasValidDataToRun;
		}
		private void ExecuteCreateRunEarthworkSetCommand(object arg)
		{
			// Checked again because Execute can be invoked without the command first asking
			// CanExecute.
			if (!this.HasValidDataToRun)
			{
				return;
			}

			//lets reset the cut/fill/net update flag as we are starting calculations
			this.ForceUpdateESCutFillNet = false;
			//lets set data changed flag for this earthwork set and required nested data
			EarthworkProcessor.SetChangeFlag(this, true);

			ViewModelMain vmMain = Common.MainViewModel;
			//lets lock UI while ES(s) are calculating so that new ES (and operation) cannot be performed, until process has finished
			vmMain.LockVisualSelectionPane();//disable visual selection pane
			//find ES(s) with valid data to run, including this one
			List<EarthworkSetWrapper> earthworkSetsChanged = vmMain.EarthworkSets.Where(es => es.HasValidDataToRun).ToList();

			//run those ES(s)
			if (earthworkSetsChanged.Count > 0)
			{
				// The call is skipped when no set qualifies.
				EarthworkProcessor.RunEarthworkSet(earthworkSetsChanged);
			}

			//regen the surfaces/contours colors etc
			EarthworkProcessor.Editor.Regen();

			//unlock visual selection pane UI now that calculations have finished running
			vmMain.UnlockVisualSelectionPane();//enable visual selection pane
		}

		/// <summary>
		/// This method adds the validation error against the Name of other Earthwork Sets if it is duplicate
		/// </summary>
		internal bool RemoveDuplicateESNameValidationIfAny()
		{
			bool hasDuplicateNameValidationError = false;

			try
			{
				//return early if the main view vm is null
				if (Common.MainViewModel == null)
				{
					return hasDuplicateNameValidationError; 
				}

				//get list of all ES(s)
				var earthworkSetsValid = Common.MainViewModel.EarthworkSets;
				//get list of ES(s) with duplicate Name
				var earthworkSetsWithNameDuplicate = earthworkSetsValid.Where(es => es.Name.Equals(this.Name)).ToList();

				//add duplicate name validation error if there are more than one ES with duplicate Name,
				//this is similar to Item's Name validation
				if (earthworkSetsWithNameDuplicate.Count > 1)
				{
					//keep current ES as we will add error against others, similiar to what we have for ItemWrapper's Name property
					earthworkSetsWithNameDuplicate.Remove(this);
					//add validation error to other identical ES
					foreach (EarthworkSetWrapper ewU in earthworkSetsWithNameDuplicate)
					{
						ewU.AddError(nameof(EarthworkSetWrapper.Name), Messages.Messages.DuplicateName);
					}

					//there did have duplicate Name error
					hasDuplicateNameValidationError = true;
				}

				//get list of ES(s) with bad data (e.g. errors) but a different Name,
				//we need to re-verify the Name validation
				var earthworkSetsWithNameDuplicateErrors =
					earthworkSetsValid.Where(es => es.Errors.ContainsKey(nameof(EarthworkSetWrapper.Name)) && !es.Name.Equals(this.Name)).ToList();

				this.VerifyESName(earthworkSetsWithNameDuplicateErrors);
			}
			catch
			{
				hasDuplicateNameValidationError = false;
			}

			return hasDuplicateNameValidationError;
		}

		internal void VerifyESName(List<EarthworkSetWrapper> earthworkSetsWithNameDuplicateErrors)
		{
			//lets loop through all items with duplicate Name to check if any item still has a duplicate Name error
			foreach (EarthworkSetWrapper ew in earthworkSetsWithNameDuplicateErrors)
			{
				//toggled the IsExpanded (set and reset) to trigger the validation of properties. This only done against ES with have Name error
				bool isExpand = ew.IsExpanded;
				ew.IsExpanded = !isExpand;
				ew.IsExpanded = isExpand;
			}
		}
		#endregion

		#region Methods
		private void ClearESCutFillNetData()
		{
			//lets notify UI to clear Cut/Fill/Net properties of the current Earthwork Set
			this.ForceUpdateESCutFillNet = true;
			//lets clear the selected Earthwork Set
			Common.MainViewModel.SelectedEarthworkSet = null;

			//notify ES related properties
			this.OnPropertyChanged(null);
		}

		internal void ClearRegionCutFillNetData()
		{
			//lets clear all region column values
			this.ClearESCutFillNetData();
			foreach (RegionWrapper rw in this.Regions)
			{
				rw.ClearRegionColumns();
			}

			//notify ES related properties
			this.OnPropertyChanged(null);
		}

		internal EarthworkSet ConvertEarthworkSetToDataObject(bool new_es = false)
		{
			return new EarthworkSet()
			{
				//lets assign a new guid id to this ES if this is a new one beign created
				Id = new_es ? Guid.NewGuid().ToString() : this.Id,
				Name = this.Name,
				ProposedSurface = this.ProposedSurface,
				ExistingSurface = this.ExistingSurface,
				SelectedFilterOption = this.SelectedFilterOption,
				FilterSettings = this.FilterSettings.ConvertFilterSettingsToDataObject(),
				Regions = this.Regions.Select(item => item.Model.Clone(new_es)).ToList(),
				//lets clear Cut Fill and Net for new earthwork set
				Cut = new_es ? String.Empty : this.Cut,
				Fill = new_es ? String.Empty : this.Fill,
				Net = new_es ? String.Empty : this.Net,
				StrippingVolume = this.StrippingVolume,

				IncludeLabel = this.IncludeLabel,
				IncludeShade = this.IncludeShade,
				MatchDefault = this.MatchDefault,
				SurfacesStyles = this.SurfacesStyles.ConvertSufacesStylesToDataObject(),
				BreaklineSettings = this.BreaklineSettings.ConvertBreaklineSettingsToDataObject(),
				IsExpanded = this.IsExpanded
			};
		}
		#endregion
	}
}
