/*
 * A WinForms user control for editing one scheduled task that runs a calling application's
 * executable against configuration files and their data files. LoadTask checks the calling-app
 * settings, resolves the task's settings row, file name, folder and arguments, restores recently
 * used folders from an XML file, and copies the task's first trigger into the trigger editor. It
 * then builds the file-filter hint text and calls LoadFileTree to fill the tree. ValidateTask
 * later reads the name box, trigger editor, command and data boxes and the tree of
 * configuration-file nodes with data-file children, and records hard errors and warnings in an
 * event log dataset instead of throwing. LayoutControls runs at the end of construction and after
 * every LoadTask attempt.
 */
namespace TELBEZO.Util.ScheduledTaskTools
{
    using TELBEZO.Forge.FileManager;
    using TELBEZO.TaskScheduler;
    using TELBEZO.TaskScheduler.UIComponents;
    using TELBEZO.Util.CommonDialogs;
    using TELBEZO.Util.DataSetTools;
    using TELBEZO.Util.DataSetTools.SupportingDataSets;
    using TELBEZO.Util.EmailTools;
    using TELBEZO.Util.LoggingTools;
    using Infragistics.Win.UltraWinTree;
    using Microsoft.Win32.TaskScheduler;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    internal partial class ctlEditScheduledTask : UserControl
    {
        
        #region Private Constants, Enumerations, and Data Structures

        /// <summary>
        /// Stored by LoadTask only after all argument checks pass; its config and data extension
        /// tables supply the filter text shown in ExtensionsLabel.
        /// </summary>
        private CallingAppSettingsDS callingAppSettings;

        /// <summary>
        /// Filled through an out parameter of TaskSchedulerTools.ResolveTaskSettings; LoadTask
        /// reads the scheduled executable name and the settings folder from it.
        /// </summary>
        private CallingAppSettingsDS.AppSettingRow appSettingRow;

        /// <summary>
        /// Recently used folders; LoadTask replaces the freshly initialized copy with the one read
        /// from recentSettingsPath when that file exists and loads.
        /// </summary>
        private EditTaskRecentSettingsDS recentSettings;

        /// <summary>
        /// Stays empty unless the settings row names a folder that exists or can be created, in
        /// which case it points to EditTaskRecentSettings.xml inside that folder.
        /// </summary>
        private string recentSettingsPath;

        /// <summary>
        /// Recreated and initialized on every LoadTask call, so nothing carries over from a
        /// previously loaded task.
        /// </summary>
        private TaskProcessingOrderDS processingOrder;

        private SchedulerDefaultSettingsDS.SettingsRow defaultSettingsRow;

        private bool isReadOnly;

        private bool isEditing;

        private bool isNewTask;

        /// <summary>
        /// Taken from the task's action; when blank, LoadTask replaces it with a new GUID string,
        /// which also becomes the prefix of the order folder name.
        /// </summary>
        private string actionArguments;

        /// <summary>
        /// LoadTask throws if the settings row gives a blank executable name, so after a successful
        /// load this is never blank.
        /// </summary>
        private string executableFileName;

        private string taskFileName;

        private string taskFolderPath;

        /// <summary>
        /// Set by LoadTask to taskFolderPath joined with actionArguments plus "_ConfigFiles"; for
        /// folder Tasks and arguments abc it becomes Tasks\abc_ConfigFiles.
        /// </summary>
        private string orderFilePath;

        private SelectFilesForm fileSelectionForm;

        /// <summary>
        /// Taken from the first DataFileRecentFolder row of the recent settings; empty when that
        /// table has no rows.
        /// </summary>
        private string dataFileRecentFolder;

        private bool hasSelection;

        /// <summary>
        /// Taken from the first ConfigFileRecentFolder row of the recent settings; empty when that
        /// table has no rows.
        /// </summary>
        private string configFileRecentFolder;

        private bool isSelectionChanged;

        private UltraTreeNode selectedNode;

        private string configFileName;

        #endregion

        #region Private Designer Variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Label NameLabel;
        public TextBox NameTextBox;
        public TELBEZO.TaskScheduler.UIComponents.CalendarTriggerUI TriggerEditor;
        public GroupBox TriggerGroup;
        public GroupBox ScheduleGroupBox;
        public Button SaveButton;
        public Button CancelButton;
        public Label ExtensionsLabel;
        public Button AddFileButton;
        public Button RemoveFileButton;
        public Button AddDataButton;
        public Button BrowseButton;
        public Button DeleteButton;
        public Button NewNodeButton;
        private CheckBox EndDateCheckBox;
        private Microsoft.Win32.TaskScheduler.FullDateTimePicker EndDatePicker;
        private CheckBox EnabledCheckBox;
        private Button BrowseButton2;
        private Button EditButton;
        private TextBox DataFileTextBox;
        private Label ConfigFileLabel;
        private TextBox CommandTextBox;
        private Label CommandLabel;
        public Button BrowseDataButton;
        private OpenFileDialog fileDialog;
        private Button MoveUpButton;
        private Button MoveDownButton;
        private ToolTip HelpToolTip;
        private ContextMenuStrip TaskContextMenu;
        private ToolStripMenuItem AddTriggerMenuItem;
        private ToolStripMenuItem DeleteTriggerMenuItem;
        private ContextMenuStrip FolderContextMenu;
        private ToolStripMenuItem AddFolderMenuItem;
        private ToolStripMenuItem RenameFolderMenuItem;
        private ToolStripMenuItem DeleteFolderMenuItem;
        private ToolStripMenuItem AddFileMenuItem;
        private ToolStripMenuItem RenameFileMenuItem;
        private ToolStripMenuItem DeleteFileMenuItem;
        private ToolStripMenuItem CheckAllMenuItem;
        private ToolStripMenuItem UncheckAllMenuItem;
        private ToolStripMenuItem ExpandNodeMenuItem;
        private ToolStripMenuItem CollapseNodeMenuItem;
        private ToolStripMenuItem SelectAllMenuItem;
        private ContextMenuStrip FileContextMenu;
        private ToolStripMenuItem ViewFileMenuItem;
        private ToolStripMenuItem OpenFileLocationMenuItem;
        private ToolStripMenuItem CopyPathMenuItem;
        private ToolStripMenuItem PropertiesMenuItem;
        private ToolStripMenuItem ValidateMenuItem;
        private ToolStripMenuItem RefreshMenuItem;
        private ToolStripMenuItem MoveItemUpMenuItem;
        private ToolStripMenuItem MoveItemDownMenuItem;
        private ToolStripMenuItem RemoveItemMenuItem;
        private ToolStripMenuItem ClearSelectionMenuItem;
        private ToolStripMenuItem ReloadMenuItem;
        private ToolStripMenuItem SortMenuItem;
        private Infragistics.Win.UltraWinTree.UltraTree TaskTree;
        private ToolStripMenuItem ExpandAllMenuItem;
        private ToolStripMenuItem CollapseAllMenuItem;
        private Button ExtraButton;

        #endregion

        #region Methods and Event Handlers

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ctlEditScheduledTask()
        {
            // String fields start empty rather than null, so later Path.Combine, string
            // concatenation and IsNullOrWhiteSpace calls do not receive null before a task is
            // loaded.
            this.recentSettingsPath = string.Empty;
            this.isNewTask = true;
            this.actionArguments = string.Empty;
            this.executableFileName = string.Empty;
            this.taskFileName = string.Empty;
            this.taskFolderPath = string.Empty;
            this.orderFilePath = string.Empty;
            this.dataFileRecentFolder = string.Empty;
            this.configFileRecentFolder = string.Empty;
            this.configFileName = string.Empty;
            this.InitializeComponent();
            // The tree is cleared after InitializeComponent so the control starts with no nodes,
            // whatever the designer added.
            this.TaskTree.Nodes.Clear();
            this.LayoutControls();
        }            
            
        /// <summary>
        /// Loads the specified task and its settings into the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadTask(string taskSchedulingAppFileName, CallingAppSettingsDS callingAppSettingsDS, Microsoft.Win32.TaskScheduler.Task task, SchedulerDefaultSettingsDS.SettingsRow settingsRow)
        {
            // Any exception, including the argument checks below, is shown in a dialog and the
            // method returns; the finally block still runs LayoutControls in both cases.
            try
            {
                Common.ValidateExpectedValue(taskSchedulingAppFileName);
                if (callingAppSettingsDS == null)
                {
                    throw new System.ArgumentNullException("callingAppSettingsDS");
                }

                // All argument checks run before any field is assigned, so a rejected call leaves
                // the state from an earlier load unchanged.
                if (callingAppSettingsDS.ConfigFileExtension.Count == 0)
                {
                    throw new System.Exception("callingAppSettingsDS.ConfigFileExtension has no entries!");
                }

                if (callingAppSettingsDS.DataFileExtension.Count == 0)
                {
                    throw new System.Exception("callingAppSettingsDS.DataFileExtension has no entries!");
                }

                if (settingsRow == null)
                {
                    throw new System.ArgumentException("settingsRow");
                }

                // A new processing order dataset is created for each load.
                this.processingOrder = new TaskProcessingOrderDS();
                this.processingOrder.Initialize();
                this.defaultSettingsRow = settingsRow;
                // Four fields come back through out parameters here, and the executable name check
                // that follows depends on appSettingRow being set.
                TaskSchedulerTools.ResolveTaskSettings(task, callingAppSettingsDS, out this.appSettingRow, out this.taskFileName, out this.taskFolderPath, out this.actionArguments);
                this.executableFileName = this.appSettingRow.ScheduledExecutableFileName;
                if (string.IsNullOrWhiteSpace(this.executableFileName))
                {
                    throw new System.Exception("calling application executable filename cannot be null!");
                }

                this.recentSettings = new EditTaskRecentSettingsDS();
                this.recentSettings.Initialize();
                // Creating the settings folder is best effort: a failure is swallowed, and the
                // second Exists check decides whether recentSettingsPath gets a value.
                if (!string.IsNullOrWhiteSpace(this.appSettingRow.AppSettingsFolder))
                {
                    if (!System.IO.Directory.Exists(this.appSettingRow.AppSettingsFolder))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(this.appSettingRow.AppSettingsFolder);
                        }
                        catch
                        {
                        }
                    }

                    if (System.IO.Directory.Exists(this.appSettingRow.AppSettingsFolder))
                    {
                        this.recentSettingsPath = System.IO.Path.Combine(this.appSettingRow.AppSettingsFolder, "EditTaskRecentSettings.xml");
                    }
                }

                // With no settings file yet, the freshly initialized defaults are written out;
                // otherwise the saved file is loaded, and if loading throws the defaults are kept.
                // Errors from either call are ignored.
                if (!System.IO.File.Exists(this.recentSettingsPath))
                {
                    try
                    {
                        this.recentSettings.Save(this.recentSettingsPath);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        this.recentSettings = EditTaskRecentSettingsDS.Load(this.recentSettingsPath);
                    }
                    catch
                    {
                    }
                }

                // Only the first row of each recent-folder table is used.
                if (this.recentSettings.ConfigFileRecentFolder.Rows.Count > 0)
                {
                    this.configFileRecentFolder = this.recentSettings.ConfigFileRecentFolder[0].FolderPath;
                }

                if (this.recentSettings.DataFileRecentFolder.Rows.Count > 0)
                {
                    this.dataFileRecentFolder = this.recentSettings.DataFileRecentFolder[0].FolderPath;
                }

                this.callingAppSettings = callingAppSettingsDS;
                // Casting to object makes this a plain reference check that ignores any ==
                // operator overload on Task.
                if ((object)task != null)
                {
                    this.NameTextBox.Text = task.Name;
                    // Only the first trigger is loaded into the editor. When the task has no
                    // triggers, the trigger editor and the enabled and end-date controls keep
                    // whatever values they already had.
                    if (task.Definition.Triggers.Count > 0)
                    {
                        // The editor receives a clone, so changes made in it do not touch the
                        // trigger held by the loaded task definition.
                        Trigger tmpTrigger = (Trigger)task.Definition.Triggers[0].Clone();
                        this.TriggerEditor.Trigger = tmpTrigger;
                        this.EnabledCheckBox.Checked = tmpTrigger.Enabled;
                        DateTime dtimeX = tmpTrigger.EndBoundary;
                        // An end boundary before year 3000 counts as a real end date and enables
                        // the end-date picker. The library's "no end" value, DateTime.MaxValue in
                        // year 9999, leaves the box unchecked.
                        if (dtimeX.Year < 3000)
                        {
                            this.EndDateCheckBox.Checked = true;
                            this.EndDatePicker.Value = tmpTrigger.EndBoundary;
                        }
                        else
                        {
                            this.EndDateCheckBox.Checked = false;
                        }
                    }
                }
                else
                {
                    // A new task starts with a time trigger set to the current moment.
                    Microsoft.Win32.TaskScheduler.TimeTrigger trigger = new Microsoft.Win32.TaskScheduler.TimeTrigger(System.DateTime.Now);
                    this.TriggerEditor.Trigger = trigger;
                }

                if (string.IsNullOrWhiteSpace(this.actionArguments))
                {
                    // A fresh GUID makes the arguments, and so the order folder name built from
                    // them, unique for a new task.
                    this.actionArguments = System.Guid.NewGuid().ToString();
                }

                // The order folder path is built only after actionArguments has a value, so it
                // never starts with a bare "_ConfigFiles".
                this.orderFilePath = System.IO.Path.Combine(this.taskFolderPath, this.actionArguments + "_ConfigFiles");
                string configFileExtensionFilter = string.Empty;
                // Builds a semicolon-separated pattern list, lowercased and skipping blank
                // entries; extensions CFG and Xml give "*.cfg;*.xml" once the trailing semicolon
                // is trimmed. If every entry is blank the text stays empty.
                foreach (string extnC in this.callingAppSettings.ConfigFileExtension.GetAllConfigFileExtensions(false))
                {
                    if (!string.IsNullOrWhiteSpace(extnC))
                    {
                        configFileExtensionFilter += "*." + extnC.ToLowerInvariant() + ";";
                    }
                }

                configFileExtensionFilter = configFileExtensionFilter.TrimEnd(new char[] { ';' });
                string dataFileExtensionFilter = string.Empty;
                foreach (string extnD in this.callingAppSettings.DataFileExtension.GetAllDataFileExtensions(false))
                {
                    if (!string.IsNullOrWhiteSpace(extnD))
                    {
                        dataFileExtensionFilter += "*." + extnD.ToLowerInvariant() + ";";
                    }
                }

                dataFileExtensionFilter = dataFileExtensionFilter.TrimEnd(new char[] { ';' });
                this.ExtensionsLabel.Text = string.Format("Double-click to open a file.  Standard filters used by this form for the files it manages are {0} for configuration files and {1} for data files.", configFileExtensionFilter, dataFileExtensionFilter);
                // The tree is filled after the order path and settings are ready, then fully
                // expanded so every data-file child is visible.
                this.LoadFileTree();
                this.TaskTree.ExpandAll();
            }
            catch (System.Exception e)
            {
                Common.ShowExceptionDialog(e, "Trouble editing scheduled task!", this);
                // Returning here skips the tree load, but the finally block still calls
                // LayoutControls.
                return;
            }
            finally
            {
                this.LayoutControls();
            }
        }

        /// <summary>
        /// Logs any known problems relative to the task definition.
        /// </summary>
        /// <returns>A DataSet that contains event log rows describing problems found.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EventLoggingDS ValidateTask()
        {
            EventLoggingDSFunctions eventLogging = null;
            eventLogging = new EventLoggingDSFunctions(Common.GetCaptionText(), true, false, false);
            // An exception anywhere in the checks is swallowed, and the events recorded up to that
            // point are still returned.
            try
            {
                // The method name is attached to every event as its source; the NoInlining
                // attribute keeps GetCurrentMethod reporting this method.
                string clsMethName = System.Reflection.MethodInfo.GetCurrentMethod().Name;
                string message = string.Empty;
                // A blank or whitespace-only name is a hard error, but checking continues so every
                // problem is reported in one pass.
                if (string.IsNullOrWhiteSpace(this.NameTextBox.Text))
                {
                    message = "Scheduled tasks can't have empty names!";
                    eventLogging.AddEvent(SeverityLevel.HardError, message, clsMethName);
                }

                // Reading the editor's Trigger can throw for invalid input, so the exception
                // message is recorded as a hard error instead.
                try
                {
                    if ((object)this.TriggerEditor.Trigger == null)
                    {
                        message = "Invalid trigger specification!";
                        eventLogging.AddEvent(SeverityLevel.HardError, message, clsMethName);
                    }
                }
                catch (Exception ex)
                {
                    message = string.Format("Trigger must be valid to save task.  Trigger message = {0}", ex.Message);
                    eventLogging.AddEvent(SeverityLevel.HardError, message, clsMethName);
                }

                // The command text is handed to ParseCommandLine, and the file path it returns is
                // checked now. A missing file is only a warning.
                if (!string.IsNullOrWhiteSpace(this.CommandTextBox.Text))
                {
                    this.ParseCommandLine(this.CommandTextBox.Text, out string calcFilePath, out string backUpDate);
                    if (!File.Exists(calcFilePath))
                    {
                        message = string.Format("Configuration file specified is not going to exist: {0}", calcFilePath);
                        eventLogging.AddEvent(SeverityLevel.Warning, message, clsMethName);
                    }
                }

                // The data file text goes through the same parsing, and a missing file is likewise
                // only a warning.
                if (!string.IsNullOrWhiteSpace(this.DataFileTextBox.Text))
                {
                    this.ParseCommandLine(this.DataFileTextBox.Text, out string calcFilePath, out string backUpDate);
                    if (!File.Exists(calcFilePath))
                    {
                        message = string.Format("Data file specified is not going to exist: {0}", calcFilePath);
                        eventLogging.AddEvent(SeverityLevel.Warning, message, clsMethName);
                    }
                }

                // An empty tree gives a single warning, and the per-node checks below are skipped.
                if (this.TaskTree.Nodes.Count == 0)
                {
                    message = "No configuration files assigned to the task being scheduled!";
                    eventLogging.AddEvent(SeverityLevel.Warning, message, clsMethName);
                }
                else
                {
                    // One configuration node with at least one child is enough to clear the "no
                    // data files" warning.
                    bool atLeastOneConfigFileChild = false;
                    foreach (UltraTreeNode loopFileNode in this.TaskTree.Nodes)
                    {
                        if (loopFileNode.Nodes.Count > 0)
                        {
                            atLeastOneConfigFileChild = true;
                            break;
                        }
                    }

                    if (!atLeastOneConfigFileChild)
                    {
                        message = "No data files assigned to any configuration files!";
                        eventLogging.AddEvent(SeverityLevel.Warning, message, clsMethName);
                    }

                    // The lists are cleared for each configuration node, so duplicates count only
                    // among the children of the same node, not across nodes.
                    List<string> acceptedList = new List<string>();
                    List<string> rejectedList = new List<string>();
                    foreach (UltraTreeNode loopFileNode in this.TaskTree.Nodes)
                    {
                        // The cast expects each root node's Tag to be a ConfigFileRow or null;
                        // nodes with a null Tag are skipped.
                        TaskProcessingOrderDS.ConfigFileRow cRow = (TaskProcessingOrderDS.ConfigFileRow)loopFileNode.Tag;
                        if (cRow != null)
                        {
                            acceptedList.Clear();
                            rejectedList.Clear();
                            foreach (UltraTreeNode loopDataNode in loopFileNode.Nodes)
                            {
                                TaskProcessingOrderDS.DataFileSpecifierRow dRow = (TaskProcessingOrderDS.DataFileSpecifierRow)loopDataNode.Tag;
                                if (dRow != null)
                                {
                                    // Names are compared in upper invariant case, so A.dat and
                                    // a.DAT under one node count as duplicates. The rejected list
                                    // keeps the original spelling, and a third copy is listed
                                    // again.
                                    if (!acceptedList.Contains(dRow.FullDataFileName.ToUpperInvariant()))
                                    {
                                        acceptedList.Add(dRow.FullDataFileName.ToUpperInvariant());
                                    }
                                    else
                                    {
                                        rejectedList.Add(dRow.FullDataFileName);
                                    }
                                }
                            }

                            if (rejectedList.Count > 0)
                            {
                                message = string.Format("Duplicate data file assignments found for configuration file assigned {0}.  Duplicate file = ", cRow.FullFileName);
                                foreach (string badFile in rejectedList)
                                {
                                    message += "  " + badFile;
                                }

                                eventLogging.AddEvent(SeverityLevel.Warning, message, clsMethName);
                            }
                        }
                    }
                }

                // A root node that is checked or indeterminate and has no children gets a warning
                // naming its text; unchecked nodes are not checked.
                foreach (UltraTreeNode loopFileNode in TaskTree.Nodes)
                {
                    if (loopFileNode.CheckedState != System.Windows.Forms.CheckState.Unchecked)
                    {
                        if (loopFileNode.Nodes.Count == 0)
                        {
                            message = string.Format("Task is trying to process a childless configuration file: {0}", loopFileNode.Text);
                            eventLogging.AddEvent(SeverityLevel.Warning, message, clsMethName);
                        }
                    }
                }
            }
            catch
            {
            }

            // The dataset is returned whether or not the checks finished, and it holds only
            // events, so callers must inspect severities to decide whether to save.
            return eventLogging.EventLoggingDS;
        }

        #endregion
    }
}
