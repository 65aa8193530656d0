using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Licensing.Client;
using TELBEZO.Wpf.Shared.Models;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The main window's data: the batch settings the window edits (search rules, scripts, the tasks' flags, order,
    /// filters and shared parameters) and what it does with them (add, remove and move items, open, save, reset and
    /// clear the settings). Starts only when the product is licensed. Written from the window's code and bindings, on
    /// the add-ins' main view model base (the window disposes it as one).
    /// </summary>
    public class ViewModelMain : MainAddInViewModelBase
    {
        private ProjectProcessorBatchSettings settings;
        private LicenseManager licenseManager;
        private Autodesk.Revit.ApplicationServices.Application revit;
        private bool cancelRequested;

        public ViewModelMain() : base(Common.GetAddIn(), "Project Processor")
        {
            bool isLicensed = false;
            Common.CheckLicense(ref licenseManager, ref isLicensed);
            if (!isLicensed)
            {
                throw new Exception("No valid license for Project Processor was found.");
            }
            Apply(new ProjectProcessorBatchSettings());
            // The failure handlers read what each transaction changed.
            revit = Common.GetRevitApplication();
            if (revit != null) revit.DocumentChanged += FailureHandlerBase.OnDocumentChanged;
        }

        #region The batch settings

        private ProjectProcessorSettings Project => settings.ProjectSettings;

        public ObservableCollection<FileSearchRule> SearchRules => settings.SearchRules;
        public ObservableCollection<NamedViewModelObject> InitialScripts => settings.InitialScripts;
        public ObservableCollection<NamedViewModelObject> FinalScripts => settings.FinalScripts;

        public bool RunInitialScripts { get => settings.RunInitialScripts; set { settings.RunInitialScripts = value; RaisePropertyChanged(); } }
        public bool RunFinalScripts { get => settings.RunFinalScripts; set { settings.RunFinalScripts = value; RaisePropertyChanged(); } }
        public bool RunFiles { get => Project.RunFiles; set { Project.RunFiles = value; RaisePropertyChanged(); } }
        public bool RunClean { get => Project.RunClean; set { Project.RunClean = value; RaisePropertyChanged(); } }
        public bool RunSwap { get => Project.RunSwap; set { Project.RunSwap = value; RaisePropertyChanged(); } }
        public bool RunPurge { get => Project.RunPurge; set { Project.RunPurge = value; RaisePropertyChanged(); } }
        public bool RunRename { get => Project.RunRename; set { Project.RunRename = value; RaisePropertyChanged(); } }
        public bool RunParameters { get => Project.RunParameters; set { Project.RunParameters = value; RaisePropertyChanged(); } }
        public bool RunLinks { get => Project.RunLinks; set { Project.RunLinks = value; RaisePropertyChanged(); } }

        public ObservableCollection<string> TasksInOrder { get => Project.TasksInOrder; set { Project.TasksInOrder = value; RaisePropertyChanged(); } }

        public string FilePathFindString { get => Project.FilePathFindString; set { Project.FilePathFindString = value; RaisePropertyChanged(); } }
        public string FilePathReplaceString { get => Project.FilePathReplaceString; set { Project.FilePathReplaceString = value; RaisePropertyChanged(); } }
        public string SharedParametersFilePath { get => Project.SharedParametersFilePath; set { Project.SharedParametersFilePath = value; RaisePropertyChanged(); } }

        public ObservableCollection<SheetFilter> CleanSheetFilters => Project.CleanSheetFilters;
        public ObservableCollection<ViewFilter> CleanViewFilters => Project.CleanViewFilters;
        public ObservableCollection<ViewFilter> CleanTemplateFilters => Project.CleanTemplateFilters;
        public ObservableCollection<FilterFilter> CleanFilterFilters => Project.CleanFilterFilters;
        public ObservableCollection<LinkFilter> CleanLinkFilters => Project.CleanLinkFilters;
        public ObservableCollection<ImportFilter> CleanImportFilters => Project.CleanImportFilters;
        public ObservableCollection<ImageFilter> CleanImageFilters => Project.CleanImageFilters;
        public ObservableCollection<ParameterFilter> CleanParameterFilters => Project.CleanParameterFilters;
        public ObservableCollection<UnusedElementFilter> CleanLinestyleFilters => Project.CleanLinestyleFilters;
        public ObservableCollection<UnusedElementFilter> CleanLinePatternFilters => Project.CleanLinePatternFilters;
        public ObservableCollection<UnusedElementFilter> CleanFillPatternFilters => Project.CleanFillPatternFilters;
        public ObservableCollection<UnusedElementFilter> CleanViewportTypeFilters => Project.CleanViewportTypeFilters;
        public ObservableCollection<UnusedElementFilter> CleanDimensionStyleFilters => Project.CleanDimensionStyleFilters;
        public ObservableCollection<UnusedElementFilter> CleanTextTypeFilters => Project.CleanTextTypeFilters;
        public ObservableCollection<UnusedElementFilter> CleanMaterialFilters => Project.CleanMaterialFilters;
        public ObservableCollection<StyleFilter> SwapDimensionStyleFilters => Project.SwapDimensionStyleFilters;
        public ObservableCollection<StyleFilter> SwapTextStyleFilters => Project.SwapTextStyleFilters;
        public ObservableCollection<StyleFilter> SwapLineStyleFilters => Project.SwapLineStyleFilters;
        public ObservableCollection<StyleFilter> SwapLinePatternFilters => Project.SwapLinePatternFilters;
        public ObservableCollection<StyleFilter> SwapFillPatternFilters => Project.SwapFillPatternFilters;
        public ObservableCollection<StyleFilter> SwapMaterialFilters => Project.SwapMaterialFilters;
        public ObservableCollection<ViewFilter> RenameViewFilters => Project.RenameViewFilters;
        public ObservableCollection<ViewFilter> RenameTemplateFilters => Project.RenameTemplateFilters;
        public ObservableCollection<FilterFilter> RenameFilterFilters => Project.RenameFilterFilters;
        public ObservableCollection<SheetFilter> RenameSheetFilters => Project.RenameSheetFilters;
        public ObservableCollection<LinkFilter> RenameLinkFilters => Project.RenameLinkFilters;
        public ObservableCollection<SharedParameter> SharedParameters => Project.SharedParameters;

        /// <summary>Set by the window's stop button: the run stops before its next project.</summary>
        public bool CancelRequested { get => cancelRequested; set { cancelRequested = value; RaisePropertyChanged(); } }

        #endregion

        #region Editing the lists

        /// <summary>Adds the rules the list doesn't hold yet.</summary>
        internal void AddSearchRules(IEnumerable<FileSearchRule> rules)
        {
            foreach (FileSearchRule rule in rules)
            {
                if (!SearchRules.Contains(rule)) SearchRules.Add(rule);
            }
        }

        /// <summary>Removes the selected items of the list.</summary>
        internal void RemoveByViewModelObjectType<T>(ObservableCollection<T> items) where T : SelectableCheckableItem
        {
            foreach (T item in items.Where(i => i.IsSelected).ToList()) items.Remove(item);
        }

        /// <summary>Moves the selected items one place up (direction -1) or down (1); an item at the end it moves to stays.</summary>
        internal void MoveItemByType(ObservableCollection<NamedViewModelObject> items, short direction)
        {
            List<int> selected = Enumerable.Range(0, items.Count).Where(i => items[i].IsSelected).ToList();
            if (direction > 0) selected.Reverse();
            int limit = direction < 0 ? 0 : items.Count - 1;
            foreach (int index in selected)
            {
                if (index == limit || items[index + direction].IsSelected) { limit = index - direction; continue; }
                items.Move(index, index + direction);
            }
        }

        internal void SetSearchRuleCheckStateAll(bool state)
        {
            foreach (FileSearchRule rule in SearchRules) rule.IsChecked = state;
        }

        /// <summary>The property references a new name can hold: the parameters of the active document's views, as "&lt;name&gt;".</summary>
        internal IEnumerable<string> GetImportPropertiesNames()
        {
            Document document = Common.GetDoc()?.Document;
            if (document == null) return Enumerable.Empty<string>();
            return new FilteredElementCollector(document).OfClass(typeof(View)).SelectMany(v => v.Parameters.Cast<Parameter>())
                .Select(p => "<" + p.Definition.Name + ">").Distinct().OrderBy(n => n).ToList();
        }

        #endregion

        #region Open, save, reset, clear

        /// <summary>Reads the user's settings and the batch settings last opened or saved.</summary>
        internal void LoadUserSettings()
        {
            string last = UserSettings.Default.LastSettingsFile;
            if (!string.IsNullOrEmpty(last) && File.Exists(last)) LoadSettings(last);
        }

        internal void LoadSettings(string path)
        {
            Apply(ProjectProcessorBatchSettings.Load(path));
            Remember(path);
        }

        internal void SaveSettings(string path)
        {
            settings.Save(path);
            Remember(path);
        }

        /// <summary>Back to the batch settings last opened or saved (new settings when there are none).</summary>
        internal void ResetSettings()
        {
            string last = UserSettings.Default.LastSettingsFile;
            if (!string.IsNullOrEmpty(last) && File.Exists(last)) Apply(ProjectProcessorBatchSettings.Load(last));
            else ClearSettings();
        }

        /// <summary>New batch settings: no rules, scripts, filters or parameters.</summary>
        internal void ClearSettings()
        {
            Apply(new ProjectProcessorBatchSettings());
        }

        private void Apply(ProjectProcessorBatchSettings batchSettings)
        {
            settings = batchSettings;
            if (Project.TasksInOrder.Count == 0)
            {
                foreach (string task in ProjectProcessorSettings.DefaultTasksInOrder) Project.TasksInOrder.Add(task);
            }
            // Every binding reads the new settings.
            RaisePropertyChanged(null);
        }

        private static void Remember(string path)
        {
            UserSettings.Default.LastSettingsFile = path;
            UserSettings.Default.SaveSettings();
        }

        #endregion

        /// <summary>The window closes: it stops following Revit's changes and gives the licence back.</summary>
        internal void UnsubscribeFromEvents()
        {
            if (revit != null) revit.DocumentChanged -= FailureHandlerBase.OnDocumentChanged;
            revit = null;
            licenseManager?.Dispose();
            licenseManager = null;
        }
    }
}
