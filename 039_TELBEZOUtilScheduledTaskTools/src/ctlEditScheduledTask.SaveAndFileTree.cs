/*
 * Turns the editor's controls into a Task Scheduler registration and keeps a tree of config files
 * and their data-file entries in step with a processing-order dataset stored at orderFilePath.
 * SaveTask builds a new definition from BuildTrigger and BuildExecAction, and BuildExecAction
 * writes the tree to the order file through SaveTaskOrder before the action is created, so
 * registering a task also saves the order. LoadFileTree rebuilds the tree from that file and keeps
 * the loaded dataset in processingOrder, which AddFiles, AddWildcard, RemoveNodes and the check
 * handler then change alongside the nodes. Each top-level node's Tag holds a config-file row, and
 * each child node's Tag holds a data-file-specifier row. The isEditing flag keeps check events
 * raised during the ancestor walk from starting another walk.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using Microsoft.Win32.TaskScheduler;
using TELBEZO.TaskScheduler.UIComponents;
using TELBEZO.Util.CommonDialogs;

using TELBEZO.Revit.Configuration;

using StringResources;


namespace TELBEZO.Util.ScheduledTaskTools
{
  internal partial class ctlEditScheduledTask : UserControl
  {

    #region Methods

    /// <summary>
    /// Builds a fresh definition instead of editing the existing one, and carries over only the
    /// description when task is passed. The old task is deleted by name before the new definition
    /// is registered under NameTextBox's text, so a changed name replaces the old entry instead of
    /// adding a second one.
    /// </summary>
    public Task SaveTask(Task task)
    {
      Task ret = null;
      using ( TaskService ts = new TaskService() )
      {
        TaskDefinition td = ts.NewTask();

        if ( task != null )
        {
          td.RegistrationInfo.Description = task.Definition.RegistrationInfo.Description;
        }

        // Both builders wrap their failures in an exception with a looked-up message prefix.
        // BuildExecAction also saves the order file, so that save happens before the folder lookup
        // and registration.
        Trigger tgr = BuildTrigger();
        td.Triggers.Add(tgr);

        ExecAction exa = BuildExecAction();
        td.Actions.Add(exa);

        TaskFolder tf = TaskSchedulerTools.GetOrCreateAppFolder(ts, callingAppSettings);
        string name = NameTextBox.Text;

        if ( task != null )
        {
          // Passing false tells the library not to throw when no task has that name, so a task
          // removed outside this editor does not block the save.
          tf.DeleteTask(task.Name, false);
        }

        ret = tf.RegisterTaskDefinition(name, td);
      }

      return ret;
    }


    /// <summary>
    /// Clones the editor's trigger, so the enabled flag and end boundary set here do not change the
    /// editor's own instance. With no end date the boundary is DateTime.MaxValue, which the library
    /// treats as no end.
    /// </summary>
    public Trigger BuildTrigger()
    {
      try
      {
        Trigger tgr = (Trigger) TriggerEditor.Trigger.Clone();

        tgr.Enabled = EnabledCheckBox.Checked;

        if ( EndDateCheckBox.Checked )
        {
          tgr.EndBoundary = EndDatePicker.Value;
        }
        else
        {
          tgr.EndBoundary = System.DateTime.MaxValue;
        }

        return tgr;
      }
      catch ( Exception e )
      {
        // Any failure, including a null editor trigger, is rethrown with a looked-up prefix plus
        // the original message, and the original exception is kept as the inner exception.
        throw new Exception(StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13602)+e.Message, e);
      }
    }


    public ExecAction BuildExecAction()
    {
      try
      {
        // The working directory is the folder that holds executableFileName. Path.GetDirectoryName
        // returns null for a root path.
        string wrkDir = Path.GetDirectoryName(executableFileName);
        string args = string.Empty;

        // The arguments are the task file name wrapped between two looked-up fragments, followed
        // by actionArguments. The first fragment is the same lookup that ParseCommandLine tests as
        // its opening delimiter.
        args = StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13720)+taskFileName+StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13726)+actionArguments;
        // The order file is written here, before the action exists, so each build saves the
        // current tree and text boxes even if registration fails later.
        SaveTaskOrder();
        ExecAction exa = new ExecAction(executableFileName, args, wrkDir);

        return exa;
      }
      catch ( Exception e )
      {
        throw new Exception(StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13734)+e.Message, e);
      }
    }


    /// <summary>
    /// Splits a command line into a trimmed executable and trimmed arguments, and returns both
    /// empty for blank input. If the input starts with the lookup-13720 delimiter, that first
    /// character is dropped and the executable runs up to the next delimiter, with everything after
    /// it becoming args. Otherwise the executable is the text up to the first space. Example:
    /// 'app.exe -a -b' gives executable 'app.exe' and args '-a -b'.
    /// </summary>
    private void ParseCommandLine(string input, out string executable, out string args)
    {
      executable = string.Empty;
      args = string.Empty;

      if ( string.IsNullOrWhiteSpace(input) )
      {
        return;
      }

      if ( input.StartsWith(StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13720)) )
      {
        input = input.Substring(1);
        int pos = input.IndexOf(StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13720));

        // pos > 0 requires a non-empty executable between the delimiters. With no closing
        // delimiter, or one at the very start, the whole remainder becomes the executable and args
        // stays empty.
        if ( pos > 0 )
        {
          executable = input.Substring(0, pos);
          args = input.Substring(pos+1);
        }
        else
        {
          executable = input;
        }
      }
      else
      {
        string[] parts = input.Split(new char[]{ ' ' });
        executable = parts[0];

        if ( parts.Length > 0 && input.Length > executable.Length )
        {
          // Args keeps its leading space at this point; the final Trim removes it.
          args = input.Substring(executable.Length);
        }
      }

      executable = executable.Trim();
      args = args.Trim();
    }


    /// <summary>
    /// Keeps isEditing set while action runs, so the after-check handler skips its ancestor walk
    /// for any check events raised during it.
    /// </summary>
    private void RunWithSuppressedCheck(System.Action action)
    {
      isEditing = true;
      action();
      isEditing = false;
    }


    /// <summary>
    /// Sets the parent to the node's state when every sibling, the node included, shares that
    /// state, and to Indeterminate otherwise. Example: two checked children and one unchecked child
    /// give Indeterminate. treeNode must have a parent.
    /// </summary>
    private void UpdateParentCheckState(UltraTreeNode treeNode)
    {
      UltraTreeNode parent = treeNode.Parent;
      bool areAllChildrenSameCheckState = true;

      foreach ( UltraTreeNode nd in parent.Nodes )
      {
        if ( nd.CheckedState != treeNode.CheckedState )
        {
          areAllChildrenSameCheckState = false;
          break;
        }
      }

      if ( areAllChildrenSameCheckState )
      {
        parent.CheckedState = treeNode.CheckedState;
      }
      else
      {
        parent.CheckedState = CheckState.Indeterminate;
      }
    }


    /// <summary>
    /// Copies the node's check state to every descendant, depth first, through recursion.
    /// </summary>
    private void PropagateCheckState(UltraTreeNode treeNode)
    {
      foreach ( UltraTreeNode node in treeNode.Nodes )
      {
        node.CheckedState = treeNode.CheckedState;
        PropagateCheckState(node);
      }
    }


    /// <summary>
    /// If the order file exists, adds one top-level node per config-file row and one child node per
    /// data-file specifier, both in the dataset's sorted order. Each node gets a new GUID key and
    /// its row as Tag. Only specifiers with IncludeInProcessing set are checked. When the file is
    /// absent, the text boxes and processingOrder keep their previous values.
    /// </summary>
    private void LoadFileTree()
    {
      TaskTree.Nodes.Clear();

      if ( !File.Exists(orderFilePath) )
      {
        // no settings exist yet. add nothing then.
        return;
      }

      TaskProcessingOrderDS tpoRead = TaskProcessingOrderDS.Load(orderFilePath);

      UltraTreeNode parentNode = null;
      UltraTreeNode dataFileNode = null;

      foreach ( TaskProcessingOrderDS.ConfigFileRow configFileRow in tpoRead.GetSortedConfigFileRows() )
      {
        parentNode = TaskTree.Nodes.Add(Guid.NewGuid().ToString(), configFileRow.FullFileName);
        parentNode.Tag = configFileRow;

        foreach ( TaskProcessingOrderDS.DataFileSpecifierRow dataFileSpecifierRow in configFileRow.GetSortedDataFileSpecifierRows() )
        {
          // Wildcard specifiers show their display name, and plain specifiers show their full
          // data-file name.
          if ( !dataFileSpecifierRow.IsWildcard )
          {
            dataFileNode = parentNode.Nodes.Add(Guid.NewGuid().ToString(), dataFileSpecifierRow.FullDataFileName);
          }
          else
          {
            dataFileNode = parentNode.Nodes.Add(Guid.NewGuid().ToString(), dataFileSpecifierRow.WildcardDisplayName);
          }

          dataFileNode.Tag = dataFileSpecifierRow;

          if ( dataFileSpecifierRow.IncludeInProcessing )
          {
            dataFileNode.CheckedState = CheckState.Checked;
          }
        }
      }

      // Only the first TaskData row is read; its two values fill the same two text boxes that
      // SaveTaskOrder writes back.
      if ( tpoRead.TaskData.Rows.Count > 0 )
      {
        TaskProcessingOrderDS.TaskDataRow taskDataRow = (TaskProcessingOrderDS.TaskDataRow) tpoRead.TaskData.Rows[0];
        CommandTextBox.Text = taskDataRow.RunBefore;
        DataFileTextBox.Text = taskDataRow.RunAfter;
      }
      else
      {
        CommandTextBox.Text = string.Empty;
        DataFileTextBox.Text = string.Empty;
      }

      // This dataset is the one that AddFiles, AddWildcard, RemoveNodes and the check handler
      // change as the tree is edited.
      processingOrder = tpoRead;
    }


    /// <summary>
    /// Builds a new dataset purely from the tree, so order indices come from node positions rather
    /// than from processingOrder. A row counts as included unless its node is Unchecked, so
    /// Indeterminate parents are included. Per-config settings are copied from each top-level
    /// node's Tag, which must be a non-null config-file row. Children with a null Tag are skipped.
    /// </summary>
    private void SaveTaskOrder()
    {
      TaskProcessingOrderDS tpo = new TaskProcessingOrderDS();
      tpo.Initialize();

      UltraTreeNode parentNode = null;
      UltraTreeNode dataFileNode = null;

      for ( int i = 0; i < TaskTree.Nodes.Count; i++ )
      {
        parentNode = TaskTree.Nodes[i];
        TaskProcessingOrderDS.ConfigFileRow configFileRowFromConfigurationFile = (TaskProcessingOrderDS.ConfigFileRow) parentNode.Tag;

        // Each config row gets a new GUID, so the ids change on every save.
        TaskProcessingOrderDS.ConfigFileRow configFileRow =
          tpo.ConfigFile.AddConfigFileRow(
            Guid.NewGuid(), 
            parentNode.CheckedState != CheckState.Unchecked,
            i, 
            parentNode.Text, 
            configFileRowFromConfigurationFile.SaveLogFiles,
            configFileRowFromConfigurationFile.SaveLogFilesFolder,
            configFileRowFromConfigurationFile.DeleteOldLogFiles,
            configFileRowFromConfigurationFile.DeleteOldLogFilesOlderThanDays,
            configFileRowFromConfigurationFile.EmailLogFiles,
            configFileRowFromConfigurationFile.EmailLogFilesRecipient,
            configFileRowFromConfigurationFile.AutoRunLowestRevitVersion,
            configFileRowFromConfigurationFile.SpecificRevitEXEToRun,
            configFileRowFromConfigurationFile.OpenRevitFilesWithAudit);

        for ( int j = 0; j < parentNode.Nodes.Count; j++ )
        {
          dataFileNode = parentNode.Nodes[j];
          TaskProcessingOrderDS.DataFileSpecifierRow dataFileSpecifierRow = (TaskProcessingOrderDS.DataFileSpecifierRow) dataFileNode.Tag;

          if ( dataFileSpecifierRow != null )
          {
            tpo.DataFileSpecifier.AddDataFileSpecifierRow(
                configFileRow, 
                dataFileNode.CheckedState != CheckState.Unchecked,
                j, 
                dataFileSpecifierRow.IsWildcard,
                dataFileSpecifierRow.FullDataFileName,
                dataFileSpecifierRow.WildcardDisplayName,
                dataFileSpecifierRow.WildcardFolder,
                dataFileSpecifierRow.WildcardText,
                dataFileSpecifierRow.WildcardSearchSubfolders);
          }
        }
      }

      // A single TaskData row stores the task name and the two text boxes, and then the whole
      // dataset overwrites the order file.
      tpo.TaskData.AddTaskDataRow(NameTextBox.Text, CommandTextBox.Text, DataFileTextBox.Text);
      tpo.Save(orderFilePath);
    }


    /// <summary>
    /// Shows a file picker filtered to the app's config extensions and inserts one top-level node
    /// per chosen file, in the picker's order. New nodes go right after the clicked top-level node,
    /// or after the parent of a clicked child, or at the end when no node is given. Each new node
    /// gets a config row in processingOrder with default settings and included set, and the new
    /// nodes are added to the selection.
    /// </summary>
    private void AddFiles(UltraTreeNode parentNode)
    {
      // get the all file mask from callingappsettings
      string mask = string.Empty;

      // Each extension gets one lookup fragment in front of it, and a second fragment separates
      // entries. With no extensions the mask stays empty.
      foreach ( CallingAppSettingsDS.ConfigFileExtensionRow configFileRow in callingAppSettings.ConfigFileExtension )
      {
        if ( !string.IsNullOrWhiteSpace(mask) )
        {
          mask += StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13850);
        }

        mask += StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11662)+configFileRow.Extension;
      }

      bool showRecentFiles = true;

      // Recent files are offered only when a recent folder is known.
      if ( string.IsNullOrWhiteSpace(configFileRecentFolder) )
      {
        showRecentFiles = false;
      }

      fileSelectionForm = new CommonDialogs.SelectFilesForm(
                    Common.GetWarningText(),
                    mask,
                    configFileRecentFolder, 
                    isSelectionChanged,
                    showRecentFiles);
      fileSelectionForm.SetSelectedFiles(null);
      // Both fields are refreshed from the form before it is shown. The folder is written to
      // recentSettings only after the dialog is confirmed.
      configFileRecentFolder = fileSelectionForm.LastParentFolder;
      isSelectionChanged = fileSelectionForm.LastSearchInSubfolders;

      if ( fileSelectionForm.ShowDialog(this) == DialogResult.Cancel )
      {
        return;
      }

      // save the folder location for future use
      recentSettings.ConfigFileRecentFolder[0].FolderPath = fileSelectionForm.LastParentFolder;

      try
      {
        // A failed save of the recent settings is ignored, so the chosen files are still added.
        recentSettings.Save(recentSettingsPath);
      }
      catch
      {
        // don't need to force user to stop, just ignore this error
      }

      if ( fileSelectionForm.GetSelectedFiles().Count == 0 )
      {
        return;
      }

      // Example: a clicked top-level node at Index 1 gives index 2, so two picked files land at
      // positions 2 and 3.
      int index = TaskTree.Nodes.Count;

      if ( parentNode != null )
      {
        if ( parentNode.Parent == null )
        {
          index = parentNode.Index + 1;
        }
        else
        {
          index = parentNode.Parent.Index + 1;
        }
      }

      List<UltraTreeNode> selNodes = new List<UltraTreeNode>();

      foreach ( string file in fileSelectionForm.GetSelectedFiles() )
      {
        Guid id = Guid.NewGuid();
        UltraTreeNode node = TaskTree.Nodes.Insert(index, id.ToString(), file);
        // The row's order value is the node's index at insertion time. SaveTaskOrder later
        // recomputes the order from tree positions anyway.
        TaskProcessingOrderDS.ConfigFileRow clickedConfigFileProperties = processingOrder.ConfigFile.AddConfigFileRow(
            id, true, node.Index, file,
            defaultSettingsRow.SaveLogFiles, 
            defaultSettingsRow.SaveLogFilesFolder, 
            defaultSettingsRow.DeleteOldLogFiles, 
            defaultSettingsRow.DeleteOldLogFilesOlderThanDays, 
            defaultSettingsRow.EmailLogFiles, 
            defaultSettingsRow.EmailLogFilesRecipient, 
            defaultSettingsRow.AutoRunLowestRevitVersion, 
            defaultSettingsRow.SpecificRevitEXEToRun, 
            defaultSettingsRow.OpenRevitFilesWithAudit);
        node.Tag = clickedConfigFileProperties;
        selNodes.Add(node);

        index++;
      }

      TaskTree.SelectedNodes.AddRange(selNodes.ToArray(), true);
    }


    /// <summary>
    /// Deletes the row behind each given node and removes the node. Children are handled before
    /// top-level nodes, while their Parent is still attached to the tree. Every given node's Tag
    /// must be a DataRow. Afterwards, any top-level node left without children is unchecked.
    /// </summary>
    private void RemoveNodes(List<UltraTreeNode> selNodes)
    {
      List<UltraTreeNode> ndsChild = new List<UltraTreeNode>();
      List<UltraTreeNode> ndsParent = new List<UltraTreeNode>();

      foreach ( UltraTreeNode nd in selNodes )
      {
        if ( nd.Parent != null )
        {
          ndsChild.Add(nd);
        }
        else
        {
          ndsParent.Add(nd);
        }
      }
      // remove data file items first
      foreach ( UltraTreeNode nd in ndsChild )
      {
        DataRow row = (DataRow) nd.Tag;
        row.Delete();
        nd.Parent.Nodes.Remove(nd);
      }

      // remove config file items and their children
      foreach ( UltraTreeNode nd in ndsParent )
      {
        DataRow row = (DataRow) nd.Tag;
        row.Delete();
        TaskTree.Nodes.Remove(nd);
      }


      // AcceptChanges turns the Delete calls into actual removals from processingOrder.
      processingOrder.AcceptChanges();

      foreach ( UltraTreeNode nd in TaskTree.Nodes )
      {
        // remove the check box from the node if the node is empty
        if ( nd.Nodes.Count == 0 )
        {
          nd.CheckedState = CheckState.Unchecked;
        }
      }
    }


    /// <summary>
    /// Picks the suggested data-file extension as the first entry of the config-extension row that
    /// matches the config file's extension. The match ignores case and the dot, and if several rows
    /// match, the last one wins. Example: 'plan.ABC' matches a row with extension 'abc'. If nothing
    /// matches, a stop message is shown and nothing is added.
    /// </summary>
    private void AddWildcard(UltraTreeNode selNode)
    {
      TaskProcessingOrderDS.ConfigFileRow configFileRow = (TaskProcessingOrderDS.ConfigFileRow) selNode.Tag;
      string ext = Path.GetExtension(configFileRow.FullFileName);
      ext = ext.TrimStart(new char[]{ '.' });
      string preferredWildcardExtension = string.Empty;

      foreach ( CallingAppSettingsDS.ConfigFileExtensionRow cfeRow in callingAppSettings.ConfigFileExtension )
      {
        if ( cfeRow.Extension.ToUpperInvariant() == ext.ToUpperInvariant() )
        {
          preferredWildcardExtension = cfeRow.GetAllDataFileExtensions(false)[0];
        }
      }
      // shouldn't happen, but just in case
      if ( string.IsNullOrWhiteSpace(preferredWildcardExtension) )
      {
        MessageBox.Show(this, StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13856),
                             StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14024), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return;
      }

      // The dialog starts with an empty folder, a pattern made of one lookup fragment plus the
      // preferred extension, subfolder search off and an empty display name, the same argument
      // order EditWildcard uses.
      frmAddEditDataFileWildcard frmAddEditDataFileWildcard = new frmAddEditDataFileWildcard(callingAppSettings.AppSetting[0].IsRevitClient, string.Empty,
          StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11662) + preferredWildcardExtension, false, string.Empty, callingAppSettings.AppSetting[0]);
      frmAddEditDataFileWildcard.Text = StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14082);

      if ( frmAddEditDataFileWildcard.ShowDialog(this) == DialogResult.Cancel )
      {
        return;
      }

      UltraTreeNode node = selNode.Nodes.Add(
                  Guid.NewGuid().ToString(),
                  frmAddEditDataFileWildcard.OutputPathTextBox.Text);

      // The row goes into processingOrder as a checked wildcard, uses the node's index as its
      // order and has an empty full file name. The node text and the display name both come from
      // OutputPathTextBox.
      TaskProcessingOrderDS.DataFileSpecifierRow dataFileSpecifierRow = processingOrder.DataFileSpecifier.AddDataFileSpecifierRow(
                              configFileRow,
                              true,
                              node.Index,
                              true,
                              string.Empty,
                              frmAddEditDataFileWildcard.OutputPathTextBox.Text,
                              frmAddEditDataFileWildcard.FolderPathTextBox.Text,
                              frmAddEditDataFileWildcard.FileNamePatternTextBox.Text,
                              frmAddEditDataFileWildcard.IncludeSubfoldersCheckBox.Checked);
      node.Tag = dataFileSpecifierRow;
      node.CheckedState = CheckState.Checked;
      selNode.ExpandAll();
    }


    /// <summary>
    /// Does nothing for rows that are not wildcards. On confirm, the four wildcard fields are
    /// written back to the existing row, and the node text follows the new display name. Cancel
    /// leaves the row untouched.
    /// </summary>
    private void EditWildcard(UltraTreeNode selNode)
    {
      TaskProcessingOrderDS.DataFileSpecifierRow dataFileSpecifierRow = (TaskProcessingOrderDS.DataFileSpecifierRow) selNode.Tag;

      if ( !dataFileSpecifierRow.IsWildcard )
      {
        return;
      }

      frmAddEditDataFileWildcard frmAddEditDataFileWildcard = new frmAddEditDataFileWildcard(
        callingAppSettings.AppSetting[0].IsRevitClient,
        dataFileSpecifierRow.WildcardFolder, dataFileSpecifierRow.WildcardText, dataFileSpecifierRow.WildcardSearchSubfolders, 
        dataFileSpecifierRow.WildcardDisplayName, appSettingRow);
      frmAddEditDataFileWildcard.OutputPathTextBox.Text = dataFileSpecifierRow.WildcardDisplayName;
      frmAddEditDataFileWildcard.FileNamePatternTextBox.Text = dataFileSpecifierRow.WildcardText;
      frmAddEditDataFileWildcard.FolderPathTextBox.Text = dataFileSpecifierRow.WildcardFolder;
      frmAddEditDataFileWildcard.IncludeSubfoldersCheckBox.Checked = dataFileSpecifierRow.WildcardSearchSubfolders;
      frmAddEditDataFileWildcard.Text = StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14134);

      if ( frmAddEditDataFileWildcard.ShowDialog(this) == DialogResult.Cancel )
      {
        return;
      }

      dataFileSpecifierRow.WildcardDisplayName = frmAddEditDataFileWildcard.OutputPathTextBox.Text;
      dataFileSpecifierRow.WildcardText = frmAddEditDataFileWildcard.FileNamePatternTextBox.Text;
      dataFileSpecifierRow.WildcardFolder = frmAddEditDataFileWildcard.FolderPathTextBox.Text;
      dataFileSpecifierRow.WildcardSearchSubfolders = frmAddEditDataFileWildcard.IncludeSubfoldersCheckBox.Checked;
      selNode.Text = dataFileSpecifierRow.WildcardDisplayName;
    }

    #endregion Methods


    #region Events

    /// <summary>
    /// Ignores check changes while read-only. Otherwise it runs the ancestor walk unless a walk is
    /// already in progress, and writes a child node's state into its row's lookup-14188 column as a
    /// bool, false only for Unchecked. It also unchecks empty top-level nodes and, for new tasks,
    /// copies the state to other selected child nodes. Errors are shown in an exception dialog.
    /// </summary>
    private void OnFileTreeAfterCheck(object sender, NodeEventArgs e)
    {
      if ( isReadOnly )
      {
        return;
      }

      try
      {
        if ( !isEditing )
        {
          RunWithSuppressedCheck(() =>
            {
              isEditing = true;

              // The walker receives the event and this control. Any check events raised while it
              // runs see isEditing set and skip this block.
              new TreeNodeWalker { NodeEvent = e, Owner = this }.WalkAncestors();
              TaskTree.Invalidate();
            });
        }

        if ( e.TreeNode.Parent != null )
        {
          DataRow dataRow = e.TreeNode.Tag as DataRow;

          try
          {
            // A failed column write leaves the row as it was, and the empty catch lets the rest of
            // the handler run.
            if ( dataRow != null )
            {
              if ( e.TreeNode.CheckedState == CheckState.Unchecked )
              {
                dataRow[StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14188)] = false;
              }
              else
              {
                dataRow[StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14188)] = true;
              }
            }
          }
          catch
          {
          }
        }
        else if ( e.TreeNode.Nodes.Count == 0 )
        {
          // remove the check box from the node if the node is empty
          e.TreeNode.CheckedState = CheckState.Unchecked;
        }

        if ( isNewTask )
        {
          if ( TaskTree.SelectedNodes.Contains(e.TreeNode) )
          {
            // if selected notes are changed, change them all
            foreach ( UltraTreeNode node in TaskTree.SelectedNodes )
            {
              // Only child nodes are copied; top-level nodes in the selection keep their own
              // state.
              if ( node != e.TreeNode && node.Parent != null )
              {
                node.CheckedState = e.TreeNode.CheckedState;
              }
            }
          }
        }
      }
      catch ( Exception ex )
      {
        Common.ShowExceptionDialog(ex, StringLookup.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(14230), this);
      }
    }

    #endregion Events
  }
}
