/*
 * Keeps a list of formatting view models in step with the label settings held by the main view
 * model. Property changes on the main view model trigger a rebuild of the list from the label
 * provider's formatting definitions and a refresh of visibility and error notifications. Each
 * rebuilt item is subscribed to, so an edit is passed to the main view model and makes every item
 * recompute its visibility. The error interface reports no errors but still raises notifications.
 * A pipe-network dialog adds mappings to the settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using TELBEZO.C3D.Shared.Commands;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels;
using TELBEZO.CIM.LabelGenie.Windows;
using TELBEZO.Wpf.Shared.Collections;

namespace TELBEZO.CIM.LabelGenie.ViewModels.UserControls
{
    internal class FormattingPanelViewModel : CivilViewModelBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Rebuilt in place rather than replaced, so bindings to FormattingProperties keep the same
        /// collection instance.
        /// </summary>
        private readonly ObservableRangeCollection<FormattingVM> _formattingProperties;
        public ObservableRangeCollection<FormattingVM> FormattingProperties => _formattingProperties;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMainViewModelOnPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A null property name means every property changed, so the list is rebuilt and
                // every binding is told to refresh.
                case null:
                    RaiseErrorsChanged(null);
                    UpdateFormattingProperties();
                    UpdateVisibilities();
                    break;
                case "unreadable-7232":
                    UpdateFormattingProperties(true);
                    UpdateVisibilities();
                    RaiseErrorsChanged("unreadable-8336");
                    break;
                case "unreadable-7254":
                    UpdateFormattingProperties();
                    break;
            }
        }

        private readonly ViewModelMain _mainViewModel;

        /// <summary>
        /// Resolved through LabelProvider on each read, so it follows the current label name.
        /// </summary>
        public bool ShowPipeButton => LabelProvider is PipeNetworkLabelProvider;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateVisibilities()
        {
            // Filter rules on selection definitions are reset before any item recomputes its
            // visibility against the current settings.
            var labelProvider = ProviderMapper.CheckLabelProvider(LabelSettings.LabelName);
            var filteredDefinitions = labelProvider.GetFormattingDefinitions(LabelSettings).OfType<SelectionFormattingDefinition>();
            foreach (var pd in filteredDefinitions)
            {
                pd.ResetFilterRules();
            }

            foreach (var fvm in FormattingProperties)
            {
                fvm.UpdateVisibility(LabelSettings);
                // The drawing scale item is also enabled or disabled from the main view model's
                // labeling type.
                if (fvm.Name == "DrawingScale")
                    fvm.UpdateEnabled(_mainViewModel.DrawingSettings.LabelingType);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFormattingProperties(bool clearSettings = false)
        {
            try
            {
                var labelProvider = ProviderMapper.CheckLabelProvider(LabelSettings.LabelName);
                // With clearSettings, stored properties are dropped before the view models are
                // created, so Create sees settings with an empty list.
                if(clearSettings)  
                    LabelSettings.FormattingProperties.Clear();
                
                var evaluatedFormattingProperties = LabelSettings.FormattingProperties.ToList();

                // Handlers are detached before the old items are discarded, so they stop calling
                // back into this panel.
                foreach (var rf in FormattingProperties)
                    rf.PropertyChanged -= OnRuleFormytOnPropertyChanged;

                _formattingProperties.Clear();

                _formattingProperties.AddRange(labelProvider.GetFormattingDefinitions(LabelSettings).Select(MakeFormattingVM));

                foreach (var fp in FormattingProperties)
                    fp.PropertyChanged += OnRuleFormytOnPropertyChanged;

                // The stored list is replaced only after the view models are built, because Create
                // receives LabelSettings while it still holds the earlier entries.
                LabelSettings.FormattingProperties.Clear();
                LabelSettings.FormattingProperties.AddRange(FormattingProperties.Select(
                    fp => fp.Property));

            }
            catch (Exception e)
            {
                // Failures are shown through the shared exception handler instead of propagating
                // to the property-changed caller.
                Commands.GetInstance().ExceptionHandler.Show(e, $"Critical problem in {GetType().Name}.{nameof(UpdateFormattingProperties)}", null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRuleFormytOnPropertyChanged(object o, PropertyChangedEventArgs e)
        {
            // Changes to the command properties carry no value change and are ignored.
            if (e.PropertyName == nameof(FormattingVM.UpdateCommand) || e.PropertyName == nameof(FormattingVM.ResetCommand))
                return;
            var target = o as FormattingVM;

           // After the main view model receives the changed property, all items refresh
           // visibility, because one value can affect whether other items are shown.
           _mainViewModel.OnLabelPropertyLabelChanged(target.Property);
            foreach (var fp in FormattingProperties)
            {
                fp.UpdateVisibility(LabelSettings);
            }
        }

        private LabelSettings LabelSettings => _mainViewModel.LabelSettings;

        /// <summary>
        /// Looked up afresh on each access from the current label name.
        /// </summary>
        private LabelProvider LabelProvider => ProviderMapper.CheckLabelProvider(LabelSettings.LabelName);

        private readonly ICommand _pipeMappingCommand;

        public ICommand PipeMappingCommand => _pipeMappingCommand;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenPipeNetworkDialog(object parameter)
        {
            // Mappings are appended only when the dialog returns true.
            if (PipeNetworkDialog.OpenDialog(
                LabelSettings.PipeNetworkMappings, out var mappings))
            {
                LabelSettings.PipeNetworkMappings.AddRange(mappings);
            }
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// No errors are ever reported; ErrorsChanged only prompts bindings to query GetErrors
        /// again.
        /// </summary>
        public bool HasErrors => false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable GetErrors(string propertyName)
        {
            return new object[0];
        }

        
        /// <summary>
        /// Without an argument, the calling member's name is used; null refreshes every property
        /// and its errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RaiseErrorsChanged([CallerMemberName]string property = null)
        {
            RaisePropertyChanged(property);
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
        }

        /// <summary>
        /// Method-group target for Select, binding each definition to the current settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FormattingVM MakeFormattingVM(FormattingDefinition formattingDefinition)
        {
            return FormattingVM.Create(formattingDefinition, LabelSettings);
        }
    }
}
