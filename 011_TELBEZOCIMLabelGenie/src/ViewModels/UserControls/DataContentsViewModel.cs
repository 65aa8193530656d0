/*
 * A view model that lists the data-contents entries of the current label settings and lets the
 * user append override parts, chosen from a list of property definitions, to the selected entry.
 * Changes to LabelSettings are routed by property name. A label or anchor change reloads the entry
 * names from the active AutoCAD drawing into LabelSettings.DataContents. A change with no property
 * name rebuilds the item view models from what is already stored. LabelSettings.DataContents is
 * the shared state, and DataContentsItemVMs is always rebuilt from it.
 */
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Acap = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class DataContentsViewModel : CivilViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Supplies LabelSettings and DrawingSettings; every settings read goes through it, so
        /// replacing those objects takes effect on the next access.
        /// </summary>
        private readonly ViewModelMain _viewModelMain;

        #endregion

        #region Commands

        private readonly ICommand _insertFieldCommand;

        public ICommand InsertFieldCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _insertFieldCommand; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertField(object _)
        {
            // Builds the override part from the selected definition and the current label
            // settings, then appends it to the selected entry; CanInsertField has already checked
            // that both selections are non-null.
            SelectedDataContents.OverrideParts.Add(SelectedProperty.Definition.GetContentOverridePart(LabelSettings));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanInsertField(object _)
        {
            // Insertion needs both a property and an entry selected, and the entry must either
            // have overriding switched on or not show override controls at all.
            return SelectedProperty != null &&
                SelectedDataContents != null &&
                (SelectedDataContents.DoOverride || !SelectedDataContents.ShowOverrideControls);
        }
        #endregion

        #region Properties

        public bool SupportsDataContents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LabelProvider.SupportsDataContents; }
        }

        private readonly ObservableCollection<DataContentsItemVM> _dataContentsVMs;
        public ObservableCollection<DataContentsItemVM> DataContentsItemVMs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dataContentsVMs; }
        }

        public bool ShowDataContentsOptions
        {
            // Hidden when the list is empty or holds only a single entry named "Empty": one
            // "Empty" entry gives false, one "Surface" entry gives true, and any two entries give
            // true whatever their names.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DataContentsItemVMs.Count > 0 && (DataContentsItemVMs.Count != 1 || DataContentsItemVMs[0].Name != "Empty"); }
        }

        public bool EnableDataContents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return SelectedDataContents != null; }
        }

        private DataContentsItemVM _selectedDataContents;
        public DataContentsItemVM SelectedDataContents
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _selectedDataContents; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedDataContents = value;
                RaisePropertyChanged(nameof(SelectedDataContents));
                RaisePropertyChanged(nameof(EnableDataContents));
                // nameof keeps only the last identifier, so listeners receive the plain name
                // "OverrideParts".
                RaisePropertyChanged(nameof(SelectedDataContents.OverrideParts));
            }
        }

        public IEnumerable<OverridePartDefinitionWrapper> Properties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                // Lazy sequence built anew on every enumeration: text, new line (skipped for
                // STextProvider), counter, then the anchor properties that pass AnchorFilter.
                // Raising a change for Properties makes bindings re-query the provider.
                yield return TextOverrideDefinition.KModInstance.Wrap();
                if (!(LabelProvider is STextProvider))
                    yield return NewLineDefinition.KModInstance.Wrap();
                yield return CounterPartDefinition.KModInstance.Wrap();
                foreach (var definitions in AnchorProvider.GetValidProperties(DrawingSettings, LabelSettings.AnchorFilter))
                    yield return definitions.Wrap();
            }
        }

        private OverridePartDefinitionWrapper _soverridePartDefinitionWrapper;

        public OverridePartDefinitionWrapper SelectedProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _soverridePartDefinitionWrapper; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _soverridePartDefinitionWrapper = value;
                RaisePropertyChanged(nameof(SelectedProperty));
            }
        }

        /// <summary>
        /// Inverse of CreateFieldsRaw, so setting this to true stores false in the settings.
        /// </summary>
        public bool CreateFields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return !LabelSettings.CreateFieldsRaw; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                LabelSettings.CreateFieldsRaw = !value;
                RaisePropertyChanged(nameof(CreateFields));
            }
        }

        public bool SupportsFields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LabelProvider.SupportsFields; }
        }

        public LabelSettings LabelSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _viewModelMain.LabelSettings; }
        }

        public DrawingSettings DrawingSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _viewModelMain.DrawingSettings; }
        }

        /// <summary>
        /// Looked up from the current LabelName on every access, with no caching, so a label change
        /// redirects every member to the new provider at once.
        /// </summary>
        private LabelProvider LabelProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ProviderMapper.GetLabelProvider(LabelSettings.LabelName); }
        }
        
        /// <summary>
        /// Depends on both LabelName and AnchorName, each read at the time of the call.
        /// </summary>
        private DataSourceProvider AnchorProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LabelProvider.GetAnchorProvider(LabelSettings.AnchorName); }
        }
        
        #endregion

        #region Event Handling

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            // Reloads the entries only for property names the provider lists in
            // NoneOffsetPropertyNames; any other change is ignored.
            if (LabelProvider.NoneOffsetPropertyNames.Contains(e.PropertyName))
                UpdateDataContentsFromCurrentDocument();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LabelSettingsChange(object sender, PropertyChangedEventArgs e)
        {
            // A null name means the whole settings object changed. The nameof(LabelSettings) case
            // matches the literal name "LabelSettings" and is treated like an anchor filter
            // change.
            switch (e.PropertyName)
            {
                case null:
                    OnLabelSettingsIteration();
                    break;
                case nameof(LabelSettings.LabelName):
                    OnLabelName();
                    break;
                case nameof(LabelSettings.AnchorName):
                    UpdateDataContentsForLabelProvider();
                    break;
                case nameof(LabelSettings.AnchorFilter):
                case nameof(LabelSettings):
                    OnAnchorFilter();
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAnchorFilter()
        {
            RaisePropertyChanged(nameof(SelectedDataContents.OverrideParts));
            RaisePropertyChanged(nameof(Properties));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLabelSettingsIteration()
        {
            // Refreshes all bindings first, then rebuilds the items, then raises
            // ShowDataContentsOptions so it is evaluated against the rebuilt list.
            RaisePropertyChanged(null);
            UpdateDataContentsFromSettings();
            RaisePropertyChanged(nameof(ShowDataContentsOptions));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLabelName()
        {
            // The support flags come from the provider, which now resolves from the new label
            // name.
            RaisePropertyChanged(nameof(SupportsFields));
            RaisePropertyChanged(nameof(SupportsDataContents));
            UpdateDataContentsForLabelProvider();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDataContentsForLabelProvider()
        {
            UpdateDataContentsFromCurrentDocument();
            RaisePropertyChanged(nameof(SelectedDataContents.OverrideParts));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDataContentsFromCurrentDocument()
        {
            // Asks the provider which content names exist in the active document's database for
            // these settings.
            var containedContents = LabelProvider.GetContentsNames(
                Acap.DocumentManager.CurrentDocument.Database,
                LabelSettings);
            
            // Replaces the whole dictionary with a fresh, empty DataContentsItem per name, so any
            // earlier per-entry settings are discarded; a repeated name makes ToDictionary throw.
            LabelSettings.DataContents = containedContents.ToDictionary(
                n => n,
                n => new DataContentsItem());
            
            UpdateDataContentsFromSettings();
            RaisePropertyChanged(nameof(DataContentsItemVMs));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDataContentsFromSettings()
        {
            // Clearing first keeps the collection an exact mirror of the dictionary, in its
            // enumeration order.
            DataContentsItemVMs.Clear();
            foreach (var item in LabelSettings.DataContents)
            {
                DataContentsItemVMs.Add(new DataContentsItemVM(item.Key, item.Value, LabelProvider.ExcludedLayers));
            }
            // Keeps the selection by name. If "A" was selected and the rebuilt list has an "A",
            // the new "A" view model is chosen; otherwise the first item is chosen, or null if the
            // list is empty. The old name is read before the setter runs, and the setter raises
            // the change notifications.
            SelectedDataContents = DataContentsItemVMs.FirstOrDefault(a => a.Name == SelectedDataContents?.Name) ?? DataContentsItemVMs.FirstOrDefault();
        }

        #endregion
    }
}
