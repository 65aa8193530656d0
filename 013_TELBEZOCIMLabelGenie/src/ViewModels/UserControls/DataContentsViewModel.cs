/*
 * Drives the data contents panel. It lists one DataContentsItemVM per entry in the current label's
 * DataContents dictionary, tracks the selected entry and field definition, and inserts override
 * parts through InsertFieldCommand. It listens to ViewModelMain: a label name change re-reads
 * provider capabilities and then follows the anchor-name path, which rebuilds DataContents from
 * the label provider's names and then rebuilds the item view models. The label and anchor
 * providers are looked up on every access from the current settings, so they follow the latest
 * LabelName and AnchorName.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using TELBEZO.Wpf.Shared.Handles;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using WinFormsHandle = System.Windows.Forms.IWin32Window;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class DataContentsViewModel : TELBEZO.C3D.Shared.ViewModels.CivilViewModelBase
    {
        private readonly ViewModelMain _ViewModelMain;

        public ObservableCollection<DataContentsItemVM> DataContentsItemVMs { get; } = new ObservableCollection<DataContentsItemVM>();

        public DataContentsViewModel(ViewModelMain viewModelMain) : base(Commands.CivilAddIn
                , "Data Contents"
                , new Win32WinFormWrapper(MainWindow.Instance)
            )
        {
            _ViewModelMain = viewModelMain;
            _ViewModelMain.LabelSettingsPropertyChanged += OnLabelSettingsChanged;
            _ViewModelMain.FormattingPropertyChanged += OnFormattingPropertyChanged;
            InsertFieldCommand = viewModelMain.CreateLicensedCommand("Inserting Field", InsertFieldExecute, InsertFieldCanExecute);
            // The constructor calls ResetDataContentsVMs rather than ResetDataContents, so it
            // wraps the DataContents already stored and keeps their overrides.
            ResetDataContentsVMs();
        }

        private void OnFormattingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only formatting properties that the label provider lists as data contents
            // dependencies cause a rebuild; any other formatting change is ignored here.
            if (_LabelProvider.GetDataContentsDependencies().Contains(e.PropertyName))
            {
                ResetDataContents();
            }
        }

        private void OnLabelSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(LabelSettings.LabelName):
                    OnLabelNameChanged();
                    break;
                case nameof(LabelSettings.AnchorName):
                    OnAnchorNameChanged();
                    break;
                case nameof(LabelSettings.AnchorFilter):
                case nameof(LabelSettings.RequiredFilter):
                    OnFilterChanged();
                    break;
                // A null property name is handled as the whole LabelSettings having been switched,
                // so every binding is refreshed and the item view models are rebuilt from the new
                // settings.
                case null:
                    OnLabelSettingsSwitched();
                    break;
                default:
                    break;
            }
        }

        private void OnFilterChanged()
        {
            RaisePropertyChanged(nameof(Properties));
        }

        private void OnLabelSettingsSwitched()
        {
            RaisePropertyChanged(null);
            ResetDataContentsVMs();
            RaisePropertyChanged(nameof(ShowDataContentsOptions));
        }

        private void OnLabelNameChanged()
        {
            //Anchor and Label Providers have changed
            //so Data Contents Config needs to reflect this
            RaisePropertyChanged(nameof(SupportsDataContents));
            RaisePropertyChanged(nameof(SupportsFields));
            // A new label provider can offer different anchors, so the anchor-name path runs too.
            OnAnchorNameChanged();
        }

        private void OnAnchorNameChanged()
        {
            //Anchor Properties have changed
            //so Data Contents Names might have changed
            ResetDataContents();
            RaisePropertyChanged(nameof(Properties));
        }

        private void ResetDataContents()
        {
            //Reset DataContentsSettings
            //this will in turn reset the DataContentsVMs 
            //ensuring they reflect the fields in the config
            var dataContentsNames = _LabelProvider.GetDataContentsNames(
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database,
                _LabelSettings);
            // Every entry gets a new DataContentsItem, so earlier overrides are dropped;
            // ToDictionary throws ArgumentException if the provider returns the same name twice.
            _LabelSettings.DataContents = dataContentsNames.ToDictionary(
                n => n,
                _ => new DataContentsItem()
            );
            ResetDataContentsVMs();
            RaisePropertyChanged(nameof(ShowDataContentsOptions));
        }

        private void ResetDataContentsVMs()
        {
            DataContentsItemVMs.Clear();
            foreach (var dataContentItem in _LabelSettings.DataContents)
                DataContentsItemVMs.Add(new DataContentsItemVM(
                    dataContentItem.Key, dataContentItem.Value
                    , _LabelProvider.DataContentsType
                ));


            // Keeps the selection by name across rebuilds, falling back to the first item, or to
            // null when the list is empty. For example, with Top selected and new names Top and
            // Bottom, the new Top item is selected.
            SelectedDataContents = DataContentsItemVMs.FirstOrDefault(d => d.Name == SelectedDataContents?.Name)
                                   ?? DataContentsItemVMs.FirstOrDefault();
        }

        public LabelSettings _LabelSettings => _ViewModelMain.LabelSettings;
        public DrawingSettings _DrawingSettings => _ViewModelMain.DrawingSettings;
        /// <summary>
        /// Looked up from LabelName on every read, so each use sees the current label.
        /// </summary>
        private LabelProvider _LabelProvider => TELBEZO.CIM.LabelGenie.Classes.Providers.Core.ProviderMapper.GetLabelProvider(_LabelSettings.LabelName);
        private DataSourceProvider _AnchorProvider => _LabelProvider.GetAnchorProvider(_LabelSettings.AnchorName);

        public ICommand InsertFieldCommand { get; }

        private void InsertFieldExecute(object obj)
        {
            // Appending to the item's OverrideParts fires the item view model's CollectionChanged
            // handler, which subscribes the new part and refreshes Preview.
            SelectedDataContents.OverrideParts.Add(SelectedProperty.PartDefinition.CreatePart(_LabelSettings));
        }

        private bool InsertFieldCanExecute(object obj)
        {
            // Needs both selections. An item that shows override controls also needs DoOverride
            // on, while any other item accepts fields directly.
            return SelectedProperty != null && SelectedDataContents != null
                                            && (SelectedDataContents.DoOverride || !SelectedDataContents.ShowOverrideControls);
        }


        #region Data Contents

        public bool SupportsDataContents => _LabelProvider.SupportsDataContents;
        /// <summary>
        /// False when there are no items or when the only item is named "|Default|"; for example,
        /// names Top and Bottom give true, and a single "|Default|" gives false.
        /// </summary>
        public bool ShowDataContentsOptions => DataContentsItemVMs.Count > 0 && (DataContentsItemVMs.Count != 1 || DataContentsItemVMs[0].Name != "|Default|");
        public bool EnableDataContents => SelectedDataContents != null;

        private DataContentsItemVM _SelectedDataContents;

        public DataContentsItemVM SelectedDataContents
        {
            get => _SelectedDataContents;
            set
            {
                _SelectedDataContents = value;
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(EnableDataContents));
            }
        }


        #endregion

        #region Fields

        /// <summary>
        /// Built lazily on each enumeration: plain text, a new line (left out for STextProvider), a
        /// counter, then the anchor provider's definitions filtered by AnchorFilter. Raising a
        /// change for Properties therefore makes bindings enumerate again with the current filter.
        /// </summary>
        public IEnumerable<OverridePartDefinitionWrapper> Properties
        {
            get
            {
                yield return TextOverrideDefinition.Instance.Wrap();
                if (!(_LabelProvider is TELBEZO.CIM.LabelGenie.Classes.Providers.Labels.STextProvider))
                    yield return NewLineDefinition.Instance.Wrap();
                yield return CounterPartDefinition.Instance.Wrap();
                foreach (var property in _AnchorProvider.GetPartDefinitions(_DrawingSettings, _LabelSettings.AnchorFilter))
                    yield return property.Wrap();
            }
        }

        private OverridePartDefinitionWrapper _SelectedProperty;

        public OverridePartDefinitionWrapper SelectedProperty
        {
            get => _SelectedProperty;
            set
            {
                _SelectedProperty = value;
                RaisePropertyChanged();
            }
        }


        public bool CreateFields
        {
            // Inverts CreateFieldsRaw, so true here stores false in the settings and the other way
            // round.
            get => !_LabelSettings.CreateFieldsRaw;
            set
            {
                _LabelSettings.CreateFieldsRaw = !value;
                RaisePropertyChanged();
            }
        }
        public bool SupportsFields
        {
            get => _LabelProvider.SupportsFields;
        }


        #endregion
    }
}
