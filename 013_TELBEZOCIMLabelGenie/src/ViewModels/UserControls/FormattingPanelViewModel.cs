/*
 * Builds and maintains the formatting property view models for the current label, taken from the
 * label provider that LabelName selects. It listens to the main view model's label-settings
 * changes. A null property name or a LabelName change rebuilds the list and refreshes visibility,
 * while an AnchorName change only rebuilds it. Each rebuild rewires change handlers and writes the
 * new properties back into LabelSettings, so the panel and the settings hold the same set.
 * Data-error support reports no errors, and ErrorsChanged serves only as an extra refresh signal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared.Collections;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
	internal class FormattingPanelViewModel : CivilViewModelBase, INotifyDataErrorInfo
	{
		private readonly ViewModelMain _ViewModelMain;

		/// <summary>
		/// The list is cleared and refilled in place rather than replaced, so the bound instance
		/// stays the same.
		/// </summary>
		public ObservableRangeCollection<FormattingVM> FormattingProperties { get; } = new ObservableRangeCollection<FormattingVM>();

		public FormattingPanelViewModel(ViewModelMain viewModelMain)
			:base(Commands.CivilAddIn, "Formatting Panel", null)
		{
			_ViewModelMain = viewModelMain;
			_ViewModelMain.LabelSettingsPropertyChanged += OnLabelSettingsPropertyChanged;
			// The build must come before the invalidation, because the invalidation walks the
			// freshly built FormattingProperties.
			UpdateFormattingProperties();
			InvalidateFormattingProperties();
			PipeMappingCommand = viewModelMain.CreateLicensedCommand("Editing Pipe Network Mappings", PipeMappingExecute);
		}

		private void OnLabelSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case null:
					//Label Parameters was reset, need to hard refresh the control
					ForceRaisePropertyChanged(null);
					UpdateFormattingProperties();
					InvalidateFormattingProperties();
					break;
				case "LabelName":
					// A reset clears the stored properties before the rebuild, so switching labels
					// does not carry over the previous label's stored list.
					UpdateFormattingProperties(true);
					InvalidateFormattingProperties();
					// ShowPipeButton depends on the provider type, which follows LabelName, so its
					// binding has to be refreshed here.
					ForceRaisePropertyChanged(nameof(ShowPipeButton));
					break;
				case "AnchorName":
					UpdateFormattingProperties();
					break;
			}
		}

		/// <summary>
		/// This is re-evaluated on each read by looking up the provider again.
		/// </summary>
		public bool ShowPipeButton => _LabelProvider is PipeNetworkLabelProvider;

		private void InvalidateFormattingProperties()
		{
			// The provider is looked up again, and each selection-type definition it returns is
			// invalidated before visibilities are recomputed.
			foreach (var formattingDefinition in ProviderMapper.GetLabelProvider(_LabelSettings.LabelName).FormattingDefinitions(_LabelSettings).OfType<SelectionFormattingDefinition>())
			{
				formattingDefinition.Invalidate();
			}

			foreach (var p in FormattingProperties)
			{
				p.UpdateVisibility(_LabelSettings);
				if (p.Name == "Unique Layout Layers")
					p.UpdateEnabled(_ViewModelMain.DrawingSettings.LabelingType);
			}
		}

		private void UpdateFormattingProperties(bool reset = false)
		{
			try
			{
				var lp = ProviderMapper.GetLabelProvider(_LabelSettings.LabelName);
				if (reset)
					_LabelSettings.FormattingProperties.Clear();
					
				var existingProperties = _LabelSettings.FormattingProperties.ToList();

				foreach (var p in FormattingProperties)
				{
					// Old view models are detached before being discarded, so they stop forwarding
					// changes to the main view model.
					p.PropertyChanged-=FormattingProperty_OnPropertyChanged; 
				}
				FormattingProperties.Clear();
				
					
				// Create new defaults. This is a bit confusing, definitions are generated whenever the control is populated. 
				// When the user switches labels, we want to "reset" the properties to their defaults, which is the second condition.
				FormattingProperties.AddRange(lp.FormattingDefinitions(_LabelSettings).Select(fd => FormattingVM.Create(fd, _LabelSettings)));

				foreach (var p in FormattingProperties)
				{
					p.PropertyChanged+=FormattingProperty_OnPropertyChanged;
				}
				// The stored list is overwritten with each new view model's Property, in panel
				// order, so the settings hold exactly what is shown.
				_LabelSettings.FormattingProperties.Clear();
				_LabelSettings.FormattingProperties.AddRange(FormattingProperties.Select(fp=>fp.Property));
			}

			catch (Exception e)
			{
				// Any failure in the lookup or the creation is reported here. If it happens after
				// the clear, the panel is left with only what was added so far.
				Commands.CivilAddIn.ExceptionHandler.Show(e, "Updating properties");
			}
		}

		private void FormattingProperty_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only value edits are forwarded. Visibility and error-state notifications are
			// skipped.
			if (e.PropertyName is "Visibility" or "HasErrors")
				return;

			var changedProperty = sender as FormattingVM;
			
			_ViewModelMain.RaiseFormattingPropertyChanged(changedProperty.Property);
			
			// Every property is rechecked, not just the sender, because visibility is recomputed
			// from the whole LabelSettings.
			foreach (var prop in FormattingProperties)
				prop.UpdateVisibility(_LabelSettings);
		}

		private LabelSettings _LabelSettings => _ViewModelMain.LabelSettings;

		private LabelProvider _LabelProvider => ProviderMapper.GetLabelProvider(_LabelSettings.LabelName);

		public ICommand PipeMappingCommand { get; }

		private void PipeMappingExecute(object obj)
		{
			// Nothing changes on cancel. On confirm, the existing mapping collection is refilled
			// in place through Reset.
			if (!PipeNetworkDialog.EditMappings(_LabelSettings.PipeNetworkMappings, out var mappings))
				return;
			_LabelSettings.PipeNetworkMappings.Reset(mappings);
		}
		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		/// <summary>
		/// The panel never reports errors. GetErrors likewise always returns an empty array.
		/// </summary>
		public bool HasErrors => false;

		public IEnumerable GetErrors(string propertyName)
		{
			return new object[0];
		}
		/// <summary>
		/// Raises both notifications so that bindings listening to either one refresh. Passing null
		/// signals that all properties changed, which is how a settings reset refreshes the whole
		/// control.
		/// </summary>
		internal void ForceRaisePropertyChanged([CallerMemberName] string property = null)
		{
			RaisePropertyChanged(property);

			ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
		}
	}
}
