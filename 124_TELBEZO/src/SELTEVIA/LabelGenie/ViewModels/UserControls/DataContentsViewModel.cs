/*
 * Keeps a list of named data-content items for the current label in step with
 * LabelSettings.DataContents, and lets the user append override parts to the selected item. Two
 * handlers are attached to the main view model. One reacts to specific property names. The other
 * reloads when a changed name is among the label provider's reload names. A reload asks the data
 * source for content names in the current AutoCAD document, rebuilds the settings dictionary, then
 * rebuilds the item view models and restores the selection by name. The provider and data source
 * are looked up again on every access, so they follow the current LabelName and AnchorName.
 */
namespace TELBEZO.SELTEVIA.LabelGenie.ViewModels.UserControls
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;

    using Autodesk.AutoCAD.ApplicationServices.Core;

    using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Base;
    using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Core;
    using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Labels;
    using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Mappers;
    using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.OverridePartDefinitions;
    using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings;

    using TELBEZO.Util.WPF.MVVM;

    internal class DataContentsViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Owner of the settings objects; also builds the insert command.
        /// </summary>
        private readonly ViewModelMain mViewModelMain;

        /// <summary>
        /// Built once in the constructor through the main view model's LabelSettingsUpdateCommand
        /// under the key "AddProperty".
        /// </summary>
        private readonly ICommand mViewModelInsertFieldCommand;

        /// <summary>
        /// Readonly and refilled in place with Clear and Add, so bindings keep the same collection
        /// instance.
        /// </summary>
        private readonly ObservableCollection<DataContentsItemVM> mDataContentsItemVMs;
        private DataContentsItemVM mSelectedDataContents;

        private OverridePartDefinitionWrapper mSelectedProperty;

        #endregion

        #region Constructors

        public DataContentsViewModel(ViewModelMain viewModelMain)
        {
            this.mDataContentsItemVMs = new ObservableCollection<DataContentsItemVM>();
            this.mViewModelMain = viewModelMain;
            this.mViewModelMain.AddPropertyChangedEventHandler(this.MainViewModelPropertyChanged);
            // Runs alongside the handler registered above, so one change can reach both.
            this.mViewModelMain.PropertyChanged += this.MyMainViewModelPropertyChanged;

            this.mViewModelInsertFieldCommand = viewModelMain.LabelSettingsUpdateCommand("AddProperty", this.InsertFieldCommand_Action, this.InsertFieldCommand_CanCanExecute);

            // The first build uses the dictionary already stored in the settings and does not
            // query the data source.
            this.CreateBlockViewModelPropertiesFromCollections();
        }

        private void MyMainViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The reload names come from the provider resolved for this event.
            if (this.PropertyProvider.GetReloadPropertyNames().Contains(e.PropertyName))
            {
                this.ReloadDataContents();
            }
        }

        private void MainViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A null name means every property changed, so all bindings are refreshed and the
                // items are rebuilt from the stored dictionary without a reload.
                case null:
                    this.RaisePropertyChanged(null);
                    this.CreateBlockViewModelPropertiesFromCollections();
                    break;
                case "LabelSettings":
                    this.RaisePropertyChanged("DataContents");
                    this.RaisePropertyChanged("CreateFields");
                    this.RefreshDataContents();
                    break;
                case "DataContents":
                case "SelectedDataContents":
                    this.RaisePropertyChanged("EnableDataContents");
                    break;
                case "SelectedProperty":
                    this.RefreshDataContents();
                    break;
            }
        }
        #endregion

        #region Methods

        private void RefreshDataContents()
        {
            this.ReloadDataContents();
            this.RaisePropertyChanged("EnableDataContents");
        }

        private void ReloadDataContents()
        {
            // Names are read from the database of whichever AutoCAD document is current at the
            // time of the call.
            IEnumerable<string> dataContents = this.DataSource.GetDataContentNames(Application.DocumentManager.CurrentDocument.Database, this.LabelSettings);
            // Rebuilds the dictionary, keeping the existing item for names that are still present
            // and creating empty items for new names. Duplicate names from the data
            // source would make ToDictionary throw.
            var previousContents = this.LabelSettings.DataContents;
            // Example: the previous keys are {A, B} and the source returns [B, C]; B keeps its
            // item, C gets a new one, and A is dropped along with its override parts.
            this.LabelSettings.DataContents = dataContents.ToDictionary(n => n, a => previousContents.TryGetValue(a, out DataContentsItem existing) ? existing : new DataContentsItem());
            this.CreateBlockViewModelPropertiesFromCollections();
            // Raised in addition to the collection's own notifications for each Add.
            this.RaisePropertyChanged("DataContentsItemVMs");
        }

        private void CreateBlockViewModelPropertiesFromCollections()
        {
            // Clearing first means any items left over from an older dictionary are not kept.
            this.DataContentsItemVMs.Clear();

            foreach (KeyValuePair<string, DataContentsItem> keyValuePair in this.LabelSettings.DataContents)
            {
                // Each item takes the provider's override-support flag as it stands at build time.
                this.DataContentsItemVMs.Add(new DataContentsItemVM(keyValuePair.Key, keyValuePair.Value, this.PropertyProvider.GetSupportsOverride()));
            }

            // Keeps the selection by name. If that name is gone, the first item is selected; if
            // the list is empty, the selection is null, which turns off EnableDataContents and the
            // insert command.
            this.SelectedDataContents = this.DataContentsItemVMs.FirstOrDefault(x => x.Name == this.SelectedDataContents?.Name) ?? this.DataContentsItemVMs.FirstOrDefault();
        }

        #endregion

        #region Properties

        public LabelSettings LabelSettings => this.mViewModelMain.LabelSettings;
        public DrawingSettings DrawingSettings => this.mViewModelMain.DrawingSettings;
        private LabelProvider PropertyProvider => ProviderMapper.GetLabelProvider(this.LabelSettings.LabelName);
        private DataSourceProvider DataSource => this.PropertyProvider.GetDataSourceProvider(this.LabelSettings.AnchorName);

        #endregion

        #region InsertFieldCommand

        public ICommand InsertFieldCommand => this.mViewModelInsertFieldCommand;

        private void InsertFieldCommand_Action(object obj)
        {
            // Only reached when the CanExecute check passed, so both selections are non-null. The
            // part is built from the selected definition using the current settings.
            this.SelectedDataContents.OverrideParts.Add(this.SelectedProperty.GetDefinition().CreateOverridePart(this.LabelSettings));
        }

        private bool InsertFieldCommand_CanCanExecute(object obj)
        {
            // Insertion is allowed when the item has override switched on, or when it shows no
            // override controls at all.
            return this.SelectedProperty != null &&
                   this.SelectedDataContents != null &&
                   (this.SelectedDataContents.DoOverride || !this.SelectedDataContents.ShowOverrideControls);
        }

        #endregion

        public bool SupportsDataContents => this.PropertyProvider.SupportsDataContents;

        public ObservableCollection<DataContentsItemVM> DataContentsItemVMs => this.mDataContentsItemVMs;

        /// <summary>
        /// Hidden when there are no items, or when the only item is "#DrawingNumber". For example,
        /// ["#DrawingNumber", "X"] shows the options, while ["#DrawingNumber"] alone hides them.
        /// </summary>
        public bool ShowDataContentsOptions => this.DataContentsItemVMs.Count > 0 && !(this.DataContentsItemVMs.Count == 1 && this.DataContentsItemVMs[0].Name == "#DrawingNumber");

        public bool EnableDataContents => this.SelectedDataContents != null;

        public DataContentsItemVM SelectedDataContents
        {
            get { return this.mSelectedDataContents; }
            set
            {
                // There is no equality check, so every set raises both notifications.
                this.mSelectedDataContents = value;
                this.RaisePropertyChanged("SelectedDataContents");
                this.RaisePropertyChanged("EnableDataContents");
            }
        }

        public IEnumerable<OverridePartDefinitionWrapper> Properties
        {
            get
            {
                // Order: text first, then new line (left out for STextProvider), then counter,
                // then the data source's definitions filtered by AnchorFilter. The sequence is
                // lazy and runs again on every read.
                yield return TextOverrideDefinition.GetInstance().ToWrapper();

                if (!(this.PropertyProvider is STextProvider))
                {
                    yield return NewLineDefinition.GetInstance().ToWrapper();
                }

                yield return CounterPartDefinition.GetInstance().ToWrapper();

                foreach (IOverridePartDefinition overridePartDefinition in this.DataSource.GetOverridePartDefinitions(this.DrawingSettings, this.LabelSettings.AnchorFilter))
                {
                    yield return overridePartDefinition.ToWrapper();
                }
            }
        }

        public OverridePartDefinitionWrapper SelectedProperty
        {
            get { return this.mSelectedProperty; }
            set
            {
                this.mSelectedProperty = value;
                this.RaisePropertyChanged("SelectedProperty");
            }
        }

        public bool CreateFields
        {
            // Inverted: CreateFields is true exactly when CreateFieldsRaw is false.
            get => !this.LabelSettings.CreateFieldsRaw;
            set
            {
                this.LabelSettings.CreateFieldsRaw = !value;
                this.RaisePropertyChanged("CreateFields");
            }
        }

        public bool SupportsFields => this.PropertyProvider.SupportsFields;
    }
}
