/*
 * Hosts the calling application's scheduled tasks in a list and routes buttons and context-menu
 * items to create, edit, delete and run tasks and to edit the scheduler defaults. Initialize must
 * run first: it checks its inputs, creates the TaskService, builds the inner TaskListView through
 * RefreshTaskList, and loads or first saves the defaults file. Any failure there is shown in the
 * red label instead of being thrown. Handlers read the selection from the inner list's
 * SelectedIndex, and each task change rebuilds that list, which resets the selection to -1. Layout
 * is done by hand in ResizeControls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using TELBEZO.Util;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.Util.ScheduledTaskTools
{
    /// <summary>
    ///     Displays the scheduled tasks of the calling application and lets the user create, edit,
    ///     delete and run them, as well as edit the scheduler default settings.
    /// </summary>
    public class ctlTaskListView : UserControl
    {
        #region Private Member Variables

            /// <summary>
            /// The app settings dataset is handed on to the edit forms, the settings form, the
            /// folder lookup and the settings-file resolution on delete; it must hold exactly one
            /// AppSetting row.
            /// </summary>
            private CallingAppSettingsDS         m_CallingAppSettingsDS;
            /// <summary>
            /// The single AppSetting row of m_CallingAppSettingsDS, read for AllowRunNowFromUI,
            /// IsRevitClient and the defaults file name.
            /// </summary>
            private CallingAppSettingsDS.AppSettingRow       m_AppSettings;
            /// <summary>
            /// Replaced on every RefreshTaskList; buttonDelete_Click deletes tasks through this
            /// folder.
            /// </summary>
            private TaskFolder                 m_TaskFolder;
            /// <summary>
            /// Created only in Initialize, so RefreshTaskList cannot run before a successful start
            /// of Initialize.
            /// </summary>
            private TaskService                m_TaskService;
            private TaskListView               m_TaskListView;         // this is the TaskListView control
            /// <summary>
            /// Starts as the caller's initial dataset and is replaced by the loaded file when one
            /// exists; the settings form edits this object and it is saved back to
            /// m_SchedulerDefaultSettingsFileName.
            /// </summary>
            private SchedulerDefaultSettingsDS               m_SchedulerDefaultSettingsDS;
            /// <summary>
            /// The single Settings row of the current defaults dataset, passed to every new or edit
            /// task form.
            /// </summary>
            private SchedulerDefaultSettingsDS.SettingsRow     m_SchedulerDefaultSettings;
            /// <summary>
            /// Empty until Initialize copies it from the app settings row; Initialize rejects a
            /// blank value.
            /// </summary>
            private string                     m_SchedulerDefaultSettingsFileName;
            // ----------------------------------------------------------------------------------------------
            private bool                        m_ShowBIM360Options = false;
            // ----------------------------------------------------------------------------------------------
        #endregion
        #region Dispose Method

                private System.ComponentModel.IContainer components;
                /// <summary>
                /// The task buttons and the Edit, Delete and Run Now menu items start hidden or
                /// disabled and are switched on by Initialize and the selection handlers.
                /// </summary>
                private Button buttonDelete;
                private Button buttonEdit;
                private Button buttonNew;
                private Label  labelInEditMode;
                private Panel  panelTaskView;
                private Button buttonRefresh;
                private Button buttonEditScheduleSettings;
                private Button buttonRunNow;
                private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
                private ToolStripMenuItem editToolStripMenuItem;
                private ToolStripMenuItem refreshToolStripMenuItem;
                private ToolStripMenuItem deleteToolStripMenuItem;
                private ToolStripMenuItem runNowToolStripMenuItem;
                private ToolStripMenuItem newToolStripMenuItem;
        /// <summary>
        ///     Dispose the list before gc'ed
        /// </summary>
        /// <param name="disposing"></param>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        protected override void Dispose(bool disposing)
        {
            // The context menu was created with this container, so it is released here;
            // base.Dispose then disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonDelete = new Button();
            this.buttonEdit = new Button();
            this.buttonNew = new Button();
            this.labelInEditMode = new Label();
            this.panelTaskView = new Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.runNowToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.buttonRefresh = new Button();
            this.buttonEditScheduleSettings = new Button();
            this.buttonRunNow = new Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            //buttonDelete
            //
            this.buttonDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonDelete.Enabled = false;
            this.buttonDelete.Location = new Point(163, 207);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(75, 23);
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Visible = false;
            this.buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
            //
            //buttonEdit
            //
            this.buttonEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new Point(83, 207);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(75, 23);
            this.buttonEdit.TabIndex = 3;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Visible = false;
            this.buttonEdit.Click += new System.EventHandler(buttonEdit_Click);
            //
            //buttonNew
            //
            this.buttonNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonNew.Location = new Point(2, 207);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(75, 23);
            this.buttonNew.TabIndex = 2;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Visible = false;
            this.buttonNew.Click += new System.EventHandler(buttonNew_Click);
            //
            //labelInEditMode
            //
            this.labelInEditMode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelInEditMode.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelInEditMode.ForeColor = Color.Red;
            this.labelInEditMode.Location = new Point(3, 32);
            this.labelInEditMode.Name = "labelInEditMode";
            this.labelInEditMode.Size = new Size(671, 152);
            this.labelInEditMode.TabIndex = 1;
            this.labelInEditMode.Text = "(panelView)";
            this.labelInEditMode.TextAlign = ContentAlignment.MiddleCenter;
            //
            //panelTaskView
            //
            this.panelTaskView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelTaskView.ContextMenuStrip = this.contextMenuStrip1;
            this.panelTaskView.Location = new Point(3, 3);
            this.panelTaskView.Name = "panelTaskView";
            this.panelTaskView.Size = new Size(671, 198);
            this.panelTaskView.TabIndex = 0;
            //
            //contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            refreshToolStripMenuItem,
            editToolStripMenuItem,
            deleteToolStripMenuItem,
            runNowToolStripMenuItem,
            newToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(136, 114);
            //
            //refreshToolStripMenuItem
            //
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(refreshToolStripMenuItem_Click);
            //
            //editToolStripMenuItem
            //
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Visible = false;
            this.editToolStripMenuItem.Click += new System.EventHandler(editToolStripMenuItem_Click);
            //
            //deleteToolStripMenuItem
            //
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Visible = false;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(deleteToolStripMenuItem_Click);
            //
            //runNowToolStripMenuItem
            //
            this.runNowToolStripMenuItem.Name = "runNowToolStripMenuItem";
            this.runNowToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.runNowToolStripMenuItem.Text = "Run Now";
            this.runNowToolStripMenuItem.Visible = false;
            this.runNowToolStripMenuItem.Click += new System.EventHandler(runNowToolStripMenuItem_Click);
            //
            //newToolStripMenuItem
            //
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(newToolStripMenuItem_Click);
            //
            //buttonRefresh
            //
            this.buttonRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonRefresh.Location = new Point(600, 206);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(75, 23);
            this.buttonRefresh.TabIndex = 7;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(buttonRefresh_Click);
            //
            //buttonEditScheduleSettings
            //
            this.buttonEditScheduleSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonEditScheduleSettings.Location = new Point(477, 206);
            this.buttonEditScheduleSettings.Name = "buttonEditScheduleSettings";
            this.buttonEditScheduleSettings.Size = new Size(117, 23);
            this.buttonEditScheduleSettings.TabIndex = 6;
            this.buttonEditScheduleSettings.Text = "Setup Schedule";
            this.buttonEditScheduleSettings.UseVisualStyleBackColor = true;
            this.buttonEditScheduleSettings.Click += new System.EventHandler(buttonEditScheduleSettings_Click);
            //
            //buttonRunNow
            //
            this.buttonRunNow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonRunNow.Enabled = false;
            this.buttonRunNow.Location = new Point(244, 206);
            this.buttonRunNow.Name = "buttonRunNow";
            this.buttonRunNow.Size = new Size(75, 23);
            this.buttonRunNow.TabIndex = 5;
            this.buttonRunNow.Text = "Run Now";
            this.buttonRunNow.UseVisualStyleBackColor = true;
            this.buttonRunNow.Visible = false;
            this.buttonRunNow.Click += new System.EventHandler(buttonRunNow_Click);
            //
            //ctl_TaskListView
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonRunNow);
            this.Controls.Add(this.buttonEditScheduleSettings);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.panelTaskView);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.labelInEditMode);
            this.Name = "ctl_TaskListView";
            this.Size = new Size(677, 232);
            this.Resize += new System.EventHandler(ctlTaskListView_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Leaves the control waiting for Initialize, with task buttons hidden and the label
        /// covering the view.
        /// </summary>
        public ctlTaskListView()
        {
            this.m_SchedulerDefaultSettingsFileName = string.Empty;                               // default no explicit settings file
            this.InitializeComponent();


            buttonNew.Visible = false;
            buttonDelete.Visible = false;
            buttonEdit.Visible = false;
            buttonRunNow.Visible = false;

            labelInEditMode.Visible = true;
            runNowToolStripMenuItem.Visible = false;
            // The inner list does not exist yet, so the last step of ResizeControls throws and its
            // empty catch ends it, after the buttons and panel have been placed.
            this.ResizeControls();
        }
        #region Public Initialize Methods

            /// <summary>
            ///     Initialize this task list view.
            /// </summary>
            /// <param name="authorizationKey"></param>
            /// <param name="callingAppSettingsDS"></param>
            /// <param name="initialSchedulerDefaultSettingsDS"></param>
            public void Initialize(string authorizationKey, CallingAppSettingsDS callingAppSettingsDS, SchedulerDefaultSettingsDS initialSchedulerDefaultSettingsDS)
            {
                // Any exception below, including the argument checks, is turned into a message in
                // the label and is not passed to the caller.
                try
                {
                    // The key is checked by Common before anything else is touched; what it
                    // accepts is decided there.
                    Common.ValidateExpectedValue(authorizationKey);

                    // ------------------------------------

                    if (callingAppSettingsDS == null)
                    {
                        // The message text is passed as the parameter name argument of
                        // ArgumentNullException.
                        throw new ArgumentNullException("CallingAppSettingsDS must be provided");
                    }

                    // Exactly one row is required because the row is later taken with Single,
                    // which would throw on zero or several rows.
                    if (callingAppSettingsDS.AppSetting.Count != 1)
                    {
                        throw new Exception("CallingAppSettingsDS must be properly initialized");
                    }

                    // The initial defaults are needed because they are written out when no
                    // defaults file exists yet.
                    if (initialSchedulerDefaultSettingsDS == null)
                    {
                        throw new ArgumentNullException("InitialSchedulerDefaultSettingsDS must be provided");
                    }

                    // Same one-row rule as the app settings, since the Settings row is also taken
                    // with Single.
                    if (initialSchedulerDefaultSettingsDS.Settings.Count != 1)
                    {
                        throw new Exception("InitialSchedulerDefaultSettingsDS must be properly initialized");
                    }

                    // ------------------------------------

                    this.m_CallingAppSettingsDS       = callingAppSettingsDS;
                    // Safe to call Single here because the count was checked to be 1 above.
                    this.m_AppSettings      = this.m_CallingAppSettingsDS.AppSetting.Single();

                    // Kept as the working defaults until the file check below either replaces it
                    // with the loaded file or saves it as the first file.
                    this.m_SchedulerDefaultSettingsDS     = initialSchedulerDefaultSettingsDS;
                    // Must exist before RefreshTaskList, which uses it to find or create the app's
                    // task folder.
                    this.m_TaskService             = new TaskService();

                    // ------------------------------------

                    panelTaskView.Visible = true;                   // startup

                    // Runs before the file name check, so a missing file name still leaves the
                    // tasks listed and the buttons shown, with the failure text laid over them.
                    RefreshTaskList();

                    // Delete and Edit are visible but stay disabled until a task is selected.
                    buttonNew.Visible = true;
                    buttonDelete.Visible = true;
                    // Run Now is offered only when the calling app allows it.
                    buttonRunNow.Visible = this.m_AppSettings.AllowRunNowFromUI;
                    buttonEdit.Visible = true;

                    // Hidden on success; it reappears only through the catch below.
                    labelInEditMode.Visible = false;

                    // ------------------------------------

                    this.m_SchedulerDefaultSettingsFileName = this.m_AppSettings.SchedulerDefaultSettingsFileName;

                    // Null, empty or whitespace-only names are rejected.
                    if (string.IsNullOrWhiteSpace(this.m_SchedulerDefaultSettingsFileName))
                    {
                        throw new Exception("Scheduler Default Settings File Name must be specified");
                    }

                    // An existing file wins over the caller's initial defaults.
                    if (File.Exists(this.m_SchedulerDefaultSettingsFileName))
                    {
                        // The loaded dataset replaces the caller's, so later saves go to a new
                        // object.
                        this.m_SchedulerDefaultSettingsDS = SchedulerDefaultSettingsDS.Load(this.m_SchedulerDefaultSettingsFileName);
                    }
                    else
                    {
                        // With no file yet, the caller's defaults become the file's first contents
                        // and the working dataset stays the caller's object.
                        initialSchedulerDefaultSettingsDS.Save(this.m_SchedulerDefaultSettingsFileName);
                    }

                    // Taken after the load or save so the row belongs to the dataset actually in
                    // use.
                    this.m_SchedulerDefaultSettings     = this.m_SchedulerDefaultSettingsDS.Settings.Single();


                    // ------------------------------------

                    return;
                }
                catch (Exception ex)
                {                    
                    // The label fills the view area in red, so the failure message takes the place
                    // of the list.
                    labelInEditMode.Text = "Failure: " + ex.Message;
                    labelInEditMode.Visible = true;
                    labelInEditMode.BringToFront();
                    panelTaskView.Visible = false;

                    // Returns normally, so the caller cannot tell success from failure except by
                    // the label.
                    return;
                }
                finally
                {
                    // Runs on both paths so the label, panel and buttons match the current size.
                    this.ResizeControls();
                }
            }

        #endregion

        /// <summary>
        /// Takes effect for the next New or Edit form, since the flag is read only when those forms
        /// are built.
        /// </summary>
        public void ShowHideBIM360Options(bool show = false)
        {
           m_ShowBIM360Options = show;
        }

        #region Refresh Method

            /// <summary>
            /// Rebuilds the inner list from scratch instead of reloading it, so each call drops the
            /// previous selection and re-reads the task folder.
            /// </summary>
            private void RefreshTaskList()
            {
                // Handlers are removed from the old list before it leaves the panel, so a
                // discarded list raises nothing into this control.
                if (m_TaskListView != null)
                {
                    m_TaskListView.TaskSelected -= m_TaskListView_TaskSelected;
                    m_TaskListView.MouseDown -= new MouseEventHandler(m_TaskListView_MouseDown);
                    m_TaskListView.MouseDoubleClick -= new MouseEventHandler(m_TaskListView_MouseDoubleClick);
                    panelTaskView.Controls.Remove(m_TaskListView);
                }
                
                // Layout is held while the new list is added and configured, so it is positioned
                // once.
                this.SuspendLayout();
                panelTaskView.SuspendLayout();

                m_TaskListView = null;

                m_TaskListView = new TaskListView();
                panelTaskView.Controls.Add( m_TaskListView
                                                                 );

                m_TaskListView.Location
                = new Point(0, 0);
                m_TaskListView.Name = "m_TaskListView";
                // A fresh list has no selection; the handlers test SelectedIndex >= 0 before
                // acting.
                m_TaskListView.SelectedIndex = -1;
                m_TaskListView.Size 
                = new Size(671, 198);
                m_TaskListView.TabIndex = 0;
                m_TaskListView.Visible = false;
                m_TaskListView.TaskSelected += m_TaskListView_TaskSelected;
                m_TaskListView.MouseDown += new MouseEventHandler(m_TaskListView_MouseDown);
                m_TaskListView.MouseDoubleClick += new MouseEventHandler(m_TaskListView_MouseDoubleClick);
                m_TaskListView.Visible = true;

                panelTaskView.ResumeLayout(false);
                this.ResumeLayout(false);

                // Set again after layout resumes so the list fills the panel's current size rather
                // than the designer size of 671 by 198.
                m_TaskListView.Location = new Point(0, 0);
                m_TaskListView.Size = panelTaskView.Size;

                // Requires m_TaskService from Initialize; the folder is looked up or created from
                // the app settings and kept for deletes.
                m_TaskFolder = TaskSchedulerTools.GetOrCreateAppFolder(m_TaskService,
                                                                                                                m_CallingAppSettingsDS     
                                                                                                                );
                var tasks = m_TaskFolder.Tasks;

                // The handlers index this collection with SelectedIndex, so it must stay the one
                // shown.
                m_TaskListView.Tasks = tasks;
            }
        #endregion
        #region All Event Handlers
    
            /// <summary>
            /// Sets the context menu items from the current selection on each mouse press, so the
            /// menu reflects what is selected.
            /// </summary>
            private void m_TaskListView_MouseDown(object sender, MouseEventArgs e)
            {
                var selected = false;
                if (m_TaskListView.SelectedIndex >= 0)
                {
                    selected = true;
                }

                editToolStripMenuItem.Visible = selected;
                deleteToolStripMenuItem.Visible = selected;

                // Run Now needs both a selection and AllowRunNowFromUI; either one missing hides
                // it.
                if (selected == true)
                {
                    runNowToolStripMenuItem.Visible = this.m_AppSettings.AllowRunNowFromUI;
                }
                else
                {
                    runNowToolStripMenuItem.Visible = false;
                }
            }
            /// <summary>
            /// Enables the buttons and shows the matching menu items only while a task is selected.
            /// </summary>
            private void m_TaskListView_TaskSelected(object sender, TaskListView.TaskSelectedEventArgs e)
            {
                try
                {
                    var selected = false;
                    if (m_TaskListView.SelectedIndex >= 0)
                    {
                        selected = true;
                    }

                    buttonEdit.Enabled = selected;
                    buttonDelete.Enabled = selected;
                    // Enabled whenever a task is selected; if AllowRunNowFromUI is false the
                    // button stays hidden from Initialize, so enabling it has no visible effect.
                    buttonRunNow.Enabled = selected;

                    editToolStripMenuItem.Visible = selected;
                    deleteToolStripMenuItem.Visible = selected;
                    if (selected == true)
                    {
                        runNowToolStripMenuItem.Visible = this.m_AppSettings.AllowRunNowFromUI;
                    }
                    else
                    {
                        runNowToolStripMenuItem.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "m_TaskListView_TaskSelected - Unhandled Error", this);
                }
            }

            /// <summary>
            /// A double-click edits only when the click left a selection; the mouse arguments are
            /// passed on as plain EventArgs.
            /// </summary>
            private void m_TaskListView_MouseDoubleClick(object sender, MouseEventArgs e)
            {
                try
                {
                    if (m_TaskListView.SelectedIndex >= 0)
                    {
                        buttonEdit_Click(this, e);
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "m_TaskListView_MouseDoubleClick - Unhandled Error", this);
                }

            }

            /// <summary>
            /// Edits the selected task in a modal form; Cancel leaves the list unchanged, any other
            /// result rebuilds it.
            /// </summary>
            private void buttonEdit_Click(object sender, EventArgs e)
            {
                try
                {
                    if (m_TaskListView.SelectedIndex >= 0)
                    {
                        // Indexes the list's Tasks with its own SelectedIndex, so both must come
                        // from the same list instance.
                        var task = m_TaskListView.Tasks[m_TaskListView.SelectedIndex];

                        var editTaskForm = new frmEditScheduledTask(Common.GetExpectedValue(),
                                                                    this.m_CallingAppSettingsDS,
                                                                    task,
                                                                    this.m_SchedulerDefaultSettings,
                                                                    this.m_ShowBIM360Options
                                                                    );
                        // Only Cancel is tested; any other dialog result counts as saved.
                        if (editTaskForm.ShowDialog(this) == DialogResult.Cancel)
                        {
                            return;
                        }

                        RefreshTaskList();
                        // The rebuilt list already starts at -1; this keeps the selection cleared
                        // after the refresh.
                        m_TaskListView.SelectedIndex = -1;
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "buttonEdit_Click - Unhandled Error", this);
                }
            }

            /// <summary>
            /// Deletes the selected task's settings XML file and then the task itself, after a
            /// Yes/No check.
            /// </summary>
            private void buttonDelete_Click(object sender, EventArgs e)
            {
                try
                {
                    // ------------------------------------

                    if (m_TaskListView.SelectedIndex >= 0)
                    {
                        // The task is placed in the prompt through its string form.
                        var confirm = string.Format("Are you sure you want to delete the task \"{0}\"", m_TaskListView.Tasks[m_TaskListView.SelectedIndex]);
                        // Button2 makes No the default, so pressing Enter does not delete.
                        if (MessageBox.Show(this, confirm, "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }

                        var task = m_TaskListView.Tasks[m_TaskListView.SelectedIndex];

                        try
                        {
                            CallingAppSettingsDS.AppSettingRow appSettings;
                            string settingsXmlFileName, settingsDirectory, settingsTaskName;
                            TaskSchedulerTools.ResolveTaskSettings(task, m_CallingAppSettingsDS, out appSettings, out settingsXmlFileName, out settingsDirectory, out settingsTaskName);
                            // The file name is the task name plus .xml in the resolved directory;
                            // for a directory C:\S and a task named Nightly it is
                            // C:\S\Nightly.xml.
                            var fileName = System.IO.Path.Combine(settingsDirectory, settingsTaskName + ".xml");
                            if (File.Exists(fileName) == true)
                            {
                                File.Delete(fileName);
                            }
                        }
                        catch
                        {
                            // This is all wrapped in a try-catch as attempting to affect the settings file cannot 
                            // be allowed to stop (or disrupt) the task deletion process
                        }
                        // The true argument makes the scheduler library throw if the task no
                        // longer exists, which lands in the outer catch.
                        m_TaskFolder.DeleteTask(task.Name, true);

                        // The refresh rebuilds the list so the deleted task disappears and the
                        // selection is cleared.
                        buttonRefresh_Click(this, e);
                    }
                    else
                    {
                        // Reached only when no row is selected, since the buttons are normally
                        // disabled without one.
                        MessageBox.Show(this, "Please select a task from the list below, then try again.", "No Selection",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "buttonDelete_Click - Unhandled Error", this);
                }
            }

            /// <summary>
            /// Passing null as the task makes the edit form work on a new task, built with the same
            /// defaults and options as edit.
            /// </summary>
            private void buttonNew_Click(object sender, EventArgs e)
            {
                try
                { 
                    // ------------------------------------

                    var editTaskForm = new frmEditScheduledTask(Common.GetExpectedValue(),
                                                                this.m_CallingAppSettingsDS,
                                                                null,
                                                                this.m_SchedulerDefaultSettings,
                                                                this.m_ShowBIM360Options
                                                                );
                    // Cancel leaves the list as it was; any other result rebuilds it so the new
                    // task appears.
                    if (editTaskForm.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }

                    RefreshTaskList();
                    m_TaskListView.SelectedIndex = -1;
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "buttonNew_Click - Unhandled Error", this);
                }
            }


            private void buttonRefresh_Click(object sender, EventArgs e)
            {
                try
                { 
                    RefreshTaskList();
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "buttonRefresh_Click - Unhandled Error", this);
                }
            }


            /// <summary>
            /// Opens the scheduler defaults form and, on any result other than Cancel, writes the
            /// defaults dataset back to its file.
            /// </summary>
            private void buttonEditScheduleSettings_Click(object sender, EventArgs e)
            {
                try
                { 
                    var setupExePath = string.Empty;
                    // Only for a Revit client is the running process's main module path handed to
                    // the form; otherwise the form gets an empty path.
                    if (m_AppSettings.IsRevitClient == true)
                    {
                        setupExePath = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                    }

                    var editSettingsDefaultsForm = new frmSchedulerSettings(m_SchedulerDefaultSettingsDS,
                                                                            this.m_CallingAppSettingsDS,
                                                                            setupExePath
                                                                            );
                    if (editSettingsDefaultsForm.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }
                    // Saves the same dataset object the form was given, so whatever it changed
                    // there is persisted.
                    m_SchedulerDefaultSettingsDS.Save(m_SchedulerDefaultSettingsFileName);
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "buttonRefresh_Click - Unhandled Error", this);
                }
            }


            /// <summary>
            /// Starts the selected task at once after confirmation, then rebuilds the list so it is
            /// read again.
            /// </summary>
            private void buttonRunNow_Click(object sender, EventArgs e)
            {
                try
                { 
                    if (m_TaskListView.SelectedIndex >= 0)
                    {
                        var confirm = string.Format("Are you sure you want to run \"{0}\" now?", m_TaskListView.Tasks[m_TaskListView.SelectedIndex]);
                        // Unlike delete, the default button here is Yes.
                        if (MessageBox.Show(this, confirm, "Confirm Run Now", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }

                        // Run is called on the task from the same Tasks collection and
                        // SelectedIndex that the prompt showed.
                        m_TaskListView.Tasks[m_TaskListView.SelectedIndex].Run();
                        buttonRefresh_Click(this, e);
                    }
                    else
                    {
                        MessageBox.Show(this, "Please select a task from the list below, then try again.", "No Selection", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowExceptionDialog(ex, "buttonDelete_Click - Unhandled Error", this);
                }
            }

            // Context Menu Event Handlers 
            // --------------------------------------------------------------------------
            private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // The menu items reuse the button handlers; a null EventArgs is enough because
                // those handlers only pass it on.
                buttonRefresh_Click(this, null);
            }
            private void newToolStripMenuItem_Click(object sender, EventArgs e)
            {
                buttonNew_Click(this, null);
            }
            private void editToolStripMenuItem_Click(object sender, EventArgs e)
            {
                buttonEdit_Click(this, null);
            }
            private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
            {
                buttonDelete_Click(this, null);
            }
            private void runNowToolStripMenuItem_Click(object sender, EventArgs e)
            {
                buttonRunNow_Click(this, null);
            }
            // --------------------------------------------------------------------------


            private void ResizeControls()
            {
                // Resize/reposition controls - manual layout based on resizing.
                try
                {
                    int padding = 6;

                    // Buttons are set from the bottom-left; with a 677 by 232 client area, 23-high
                    // buttons and padding 6, New lands at (6, 203), Edit at 87, Delete at 168 and
                    // Run Now at 249, even when hidden.
                    buttonNew.Location = new Point(padding - 0,
                                                                             this.ClientSize.Height - buttonNew.Height - padding);
                    buttonEdit.Location = new Point(buttonNew.Left + buttonNew.Width + padding,
                                                                             buttonNew.Top);
                    buttonDelete.Location = new Point(buttonEdit.Left + buttonEdit.Width + padding,
                                                                             buttonEdit.Top);
                    buttonRunNow.Location = new Point(buttonDelete.Left + buttonDelete.Width + padding,
                                                                         buttonDelete.Top);

                    // The right-hand pair is set from the right edge: Refresh at 677 - 75 - 6 =
                    // 596 and Setup Schedule at 596 - 117 - 6 = 473, on the Delete row.
                    buttonRefresh.Location = new Point(this.ClientSize.Width - buttonRefresh.Width - padding, 
                                                                         buttonDelete.Top);
                    buttonEditScheduleSettings.Location = new Point(buttonRefresh.Left - buttonEditScheduleSettings.Width - padding, 
                                                                         buttonRefresh.Top);

                    panelTaskView.Location = new Point(padding, padding);
                    panelTaskView.Width    = this.ClientSize.Width - panelTaskView.Left - padding;
                    // The panel fills the space above the buttons; in the example it is 665 wide
                    // and 203 - 6 - 6 = 191 high.
                    panelTaskView.Height   = buttonNew.Top - panelTaskView.Top - padding;
                    // The inner list is kept at the panel's size; before the first refresh it is
                    // null and this line throws into the empty catch.
                    m_TaskListView.Size   = panelTaskView.Size;
                }
                catch
                {
                }
            }
            /// <summary>
            /// Runs the manual layout again on each resize, since only some controls rely on
            /// anchors.
            /// </summary>
            private void ctlTaskListView_Resize(object sender, EventArgs e)
            {
                ResizeControls();
            }


        #endregion

    
    }
}
