/*
 * Keeps a panel's list of formatting property view models in step with the label settings held by
 * the main view model. When the main view model reports a change, the list is rebuilt from the
 * current label provider's formatting definitions, change handlers are re-attached to the new
 * items, and their underlying properties are copied back into the label settings. An edit to any
 * item makes every item recompute its visibility. A pipe network mapping command appends mappings
 * returned by a dialog to the settings.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Domains;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Logging;
using TELBEZO.CIM.LabelGenie.TypeLists;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.ViewModels.UserControls;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using FormattingProperty = TELBEZO.CIM.LabelGenie.Classes.Settings.FormattingProperty;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class FormattingPanelViewModel : ViewModelBase, INotifyDataErrorInfo
    {
        #region Private Variables
        private readonly ObservableRangeCollection<FormattingVM> _FormattingProperties;
        private readonly ViewModelMain _ViewModelMain;
        private readonly ICommand _PipeMappingCommand;
        #endregion

        #region Private Properties

        private LabelSettings LabelSettings { get { return _ViewModelMain.LabelSettings; } }

        /// <summary>
        /// Resolved again on every read from the current label name, so it follows any replacement
        /// of the label settings.
        /// </summary>
        private LabelProvider LabelProvider { get { return ProviderMapper.GetProvider(LabelSettings.LabelName); } }

        #endregion

        #region Public Properties

        public ObservableRangeCollection<FormattingVM> FormattingProperties
        {
            get { return _FormattingProperties; }
        }

        /// <summary>
        /// Recomputed on each read, which is why a change to the label settings raises a
        /// notification for it.
        /// </summary>
        public bool ShowPipeButton { get { return LabelProvider is PipeNetworkLabelProvider; } }


        #endregion

        #region Constructors

        public FormattingPanelViewModel(ViewModelMain viewModelMain)
        {
            _FormattingProperties = new ObservableRangeCollection<FormattingVM>();

            _ViewModelMain = viewModelMain;
            _ViewModelMain.PropertyChanged += new PropertyChangedEventHandler(_ViewModelMain_PropertyChanged);

            // The initial build passes false, so formatting properties already stored in the
            // settings are not cleared before the definitions are read.
            UpdateCanReady(false);

            AllowSelections();

            _PipeMappingCommand = viewModelMain.SwitchThreadDispatch("ShowPipeNetworkMapping", new Action<object>(ExecPipeNetworkMapping), null);

        }

        #endregion

        #region Private Events

        private void _ViewModelMain_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A null name means every property may have changed, so the panel passes on a full
                // refresh and rebuilds its list.
                case null:
                    RaisePropertyChanged(null);
                    UpdateCanReady(false);
                    AllowSelections();
                    break;
                case "LabelSettings":
                    // New label settings rebuild with fireAF set, clearing stored formatting
                    // properties before the provider reads the settings.
                    UpdateCanReady(true);
                    AllowSelections();
                    RaisePropertyChanged("ShowPipeButton");
                    break;
                case "ShowFormattingPanel":
                    UpdateCanReady(false);
                    break;


            }
        }

        private void MyProperty_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to Key do not affect visibility, so no refresh is done for them.
            if (e.PropertyName == "Key")
                return;

            FormattingVM property = (sender as FormattingVM);

            // The main view model refreshes visibility for the edited property first; then each
            // item recomputes its own visibility against the settings.
            _ViewModelMain.RefreshPropertyVisibility(property.Property);

            foreach (FormattingVM formattingProperty in FormattingProperties)
            {
                formattingProperty.UpdateVisibility(LabelSettings);
            }
        }

        #endregion

        #region Private Methods

        private void AllowSelections()
        {
            // Every selection definition is re-enabled before visibility is recomputed for the
            // current items.
            foreach (var item in ProviderMapper.GetProvider(LabelSettings.LabelName).GetFormattingDefinitions(LabelSettings)
                .OfType<SelectionFormattingDefinition>())
            {
                item.AllowSelection();
            }

            foreach (FormattingVM formattingProperty in FormattingProperties)
            {
                formattingProperty.UpdateVisibility(LabelSettings);
            }
        }

        private void UpdateCanReady(bool fireAF = false)
        {
            try
            {
                LabelProvider provider = ProviderMapper.GetProvider(LabelSettings.LabelName);

                // Clearing here, before the provider reads the settings, means the definitions and
                // view models built below are produced while the settings hold no stored
                // formatting properties.
                if (fireAF)
                {
                    LabelSettings.FormattingProperties.Clear();
                }

                // Handlers are detached from the outgoing items so that removed items no longer
                // trigger visibility refreshes.
                foreach (FormattingVM item in FormattingProperties)
                {
                    item.PropertyChanged -= new PropertyChangedEventHandler(MyProperty_PropertyChanged);
                }

                FormattingProperties.Clear();
                FormattingProperties.AddRange(provider.GetFormattingDefinitions(LabelSettings)
                    .Select(f => FormattingVM.CreateVM(f, LabelSettings)));

                foreach (FormattingVM item in FormattingProperties)
                {
                    item.PropertyChanged += new PropertyChangedEventHandler(MyProperty_PropertyChanged);
                }

                // The settings end up holding exactly the properties of the new view models, in
                // the same order.
                LabelSettings.FormattingProperties.Clear();
                LabelSettings.FormattingProperties.AddRange(FormattingProperties.Select(fp => fp.Property));
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so the list can be left cleared but not
                // refilled.
                Common.LogException(e, "ViewModelMain:UpdateCanReady", LogLevel.Error);
            }
        }

        #endregion

        #region Commands

        public ICommand PipeMappingCommand { get { return _PipeMappingCommand; } }

        private void ExecPipeNetworkMapping(object obj)
        {
            List<Classes.Settings.PipeNetworkMapping> newMappings;
            // Mappings are added only when the dialog returns true, and they are appended after
            // the existing ones.
            if (PipeNetworkDialog.LabelPipeNetworkMapping(LabelSettings.PipeNetworkMappings, out newMappings))
                LabelSettings.PipeNetworkMappings.AddRange(newMappings);
        }

        #endregion

        #region Error Checking

        // Methods of the INotifyDataErrorInfo Interface
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors
        {
            // No validation errors are ever reported.
            get { return false; }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            return new object[] { };
        }

        internal override void RaisePropertyChanged([CallerMemberName] string property = null)
        {
            base.RaisePropertyChanged(property);
            // Each property notification also raises ErrorsChanged for the same name, so bound
            // controls query GetErrors again, which always returns an empty sequence.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
        }

        #endregion

    }
}
