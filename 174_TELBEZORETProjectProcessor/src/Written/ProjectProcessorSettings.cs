using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// What the batch does to each project: which tasks run and in what order, the path the files task moves them
    /// from and to, the filters of the clean, swap and rename tasks, and the shared parameters to add. Kept in the
    /// batch settings' XML. Written from its callers (the window's bindings through ViewModelMain, the batch
    /// settings and the processing steps).
    /// </summary>
    [Serializable]
    public class ProjectProcessorSettings
    {
        /// <summary>The tasks the window lets the user order (its tabs' tags), in the window's order.</summary>
        internal static readonly string[] DefaultTasksInOrder = { "Clean", "Swap", "Purge", "Rename", "Parameters", "Links" };

        public bool RunFiles { get; set; } = true;
        public bool RunClean { get; set; } = true;
        public bool RunSwap { get; set; } = true;
        public bool RunPurge { get; set; } = true;
        public bool RunRename { get; set; } = true;
        public bool RunParameters { get; set; } = true;
        public bool RunLinks { get; set; } = true;

        /// <summary>The order the tasks run in; empty until set (a file read back fills it).</summary>
        public ObservableCollection<string> TasksInOrder { get; set; } = new ObservableCollection<string>();

        public string FilePathFindString { get; set; } = string.Empty;
        public string FilePathReplaceString { get; set; } = string.Empty;
        public string SharedParametersFilePath { get; set; } = string.Empty;

        public ObservableCollection<SheetFilter> CleanSheetFilters { get; set; } = new ObservableCollection<SheetFilter>();
        public ObservableCollection<ViewFilter> CleanViewFilters { get; set; } = new ObservableCollection<ViewFilter>();
        public ObservableCollection<ViewFilter> CleanTemplateFilters { get; set; } = new ObservableCollection<ViewFilter>();
        public ObservableCollection<FilterFilter> CleanFilterFilters { get; set; } = new ObservableCollection<FilterFilter>();
        public ObservableCollection<LinkFilter> CleanLinkFilters { get; set; } = new ObservableCollection<LinkFilter>();
        public ObservableCollection<ImportFilter> CleanImportFilters { get; set; } = new ObservableCollection<ImportFilter>();
        public ObservableCollection<ImageFilter> CleanImageFilters { get; set; } = new ObservableCollection<ImageFilter>();
        public ObservableCollection<ParameterFilter> CleanParameterFilters { get; set; } = new ObservableCollection<ParameterFilter>();
        public ObservableCollection<UnusedElementFilter> CleanLinestyleFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();
        public ObservableCollection<UnusedElementFilter> CleanLinePatternFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();
        public ObservableCollection<UnusedElementFilter> CleanFillPatternFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();
        public ObservableCollection<UnusedElementFilter> CleanViewportTypeFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();
        public ObservableCollection<UnusedElementFilter> CleanDimensionStyleFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();
        public ObservableCollection<UnusedElementFilter> CleanTextTypeFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();
        public ObservableCollection<UnusedElementFilter> CleanMaterialFilters { get; set; } = new ObservableCollection<UnusedElementFilter>();

        public ObservableCollection<StyleFilter> SwapDimensionStyleFilters { get; set; } = new ObservableCollection<StyleFilter>();
        public ObservableCollection<StyleFilter> SwapTextStyleFilters { get; set; } = new ObservableCollection<StyleFilter>();
        public ObservableCollection<StyleFilter> SwapLineStyleFilters { get; set; } = new ObservableCollection<StyleFilter>();
        public ObservableCollection<StyleFilter> SwapLinePatternFilters { get; set; } = new ObservableCollection<StyleFilter>();
        public ObservableCollection<StyleFilter> SwapFillPatternFilters { get; set; } = new ObservableCollection<StyleFilter>();
        public ObservableCollection<StyleFilter> SwapMaterialFilters { get; set; } = new ObservableCollection<StyleFilter>();

        public ObservableCollection<ViewFilter> RenameViewFilters { get; set; } = new ObservableCollection<ViewFilter>();
        public ObservableCollection<ViewFilter> RenameTemplateFilters { get; set; } = new ObservableCollection<ViewFilter>();
        public ObservableCollection<FilterFilter> RenameFilterFilters { get; set; } = new ObservableCollection<FilterFilter>();
        public ObservableCollection<SheetFilter> RenameSheetFilters { get; set; } = new ObservableCollection<SheetFilter>();
        public ObservableCollection<LinkFilter> RenameLinkFilters { get; set; } = new ObservableCollection<LinkFilter>();

        public ObservableCollection<SharedParameter> SharedParameters { get; set; } = new ObservableCollection<SharedParameter>();

        /// <summary>The project settings hold no scripts (their tasks are the processor's own steps): the batch's scripts are its initial and final ones, which its HasAnyScriptsToRun, the only caller, counts itself.</summary>
        internal bool HasAnyScriptsToRun() => false;

        /// <summary>The files the tasks to run name that don't exist (the shared parameter file).</summary>
        internal List<string> GetInvalidFilePaths()
        {
            List<string> invalidFilePaths = new List<string>();
            if (RunParameters && !string.IsNullOrWhiteSpace(SharedParametersFilePath) && !File.Exists(SharedParametersFilePath))
            {
                invalidFilePaths.Add(string.Format("Shared parameter file does not exist:\r\n{0}", SharedParametersFilePath));
            }
            return invalidFilePaths;
        }
    }
}
