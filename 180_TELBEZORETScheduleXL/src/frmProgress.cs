/*
 * Shows a small progress dialog that builds or refreshes Revit views from spreadsheet ranges. It
 * either reopens each saved view's workbook file or processes a list of segments from a workbook
 * that is already open. Each constructor selects one of these modes through _processType. The Load
 * handler sets up the display for the item count, and the Shown handler then runs the whole loop
 * on the UI thread, calling Application.DoEvents so the status label repaints and a Cancel click
 * can set _cancel between items. Successes are tallied into a ProcessResult that callers read
 * through GetProcessResult.
 */
#region Using Directives

using Autodesk.Revit.DB;

using TELBEZO.Revit.Shared;

using SpreadsheetGear;

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using System.IO;

#endregion

#region Namespace Declaration

namespace TELBEZO.RET.ScheduleXL
{
#endregion

    internal partial class frmProgress : System.Windows.Forms.Form
    {
        #region Variable Declarations

        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.ImageList imlSmall;
        private System.Windows.Forms.Label lblCurrentAction;
        private System.Windows.Forms.Timer tmrStartup;
        private System.Windows.Forms.Button btnCancel;

        private IContainer components;

        private System.Windows.Forms.ProgressBar pgbProgress;
        private System.Windows.Forms.Label lblCurrentStatus;

        /// <summary>
        /// Views to refresh in UpdateViews mode, each carrying its own file path, segment, graphics
        /// options and view type; this stays null in the other mode.
        /// </summary>
        private List<ScheduleXLView> _scheduleXLViews;
        /// <summary>
        /// Open workbook shared by every segment in CreateOrUpdateViews mode; UpdateViews mode
        /// opens a separate workbook per view file instead.
        /// </summary>
        private IWorkbook _spreadsheetGearWorkbook;
        private List<SpreadsheetSegmentProperties> _masterSegments;
        /// <summary>
        /// Existing view handed to CreateView for every segment whenever _masterViewName is
        /// non-empty.
        /// </summary>
        private ScheduleXLView _ExistingView;
        private GraphicsOptions _graphicsOptions;
        /// <summary>
        /// When non-empty, this single name is used for every segment and the per-segment lookup in
        /// GetSegmentViewInformation is skipped.
        /// </summary>
        private string _masterViewName;
        /// <summary>
        /// Counts timer ticks so the form closes on the second tick rather than the first, giving
        /// roughly 1.4 seconds at the 700 ms interval.
        /// </summary>
        private int _startupTimerCount;
        private Autodesk.Revit.DB.Document _revitDocument;
        /// <summary>
        /// Set by the Cancel button and checked only after each item finishes, so an item in
        /// progress is never interrupted.
        /// </summary>
        private bool _cancel;
        private bool _canBeCancelled;
        private ProcessType _processType;
        private ProcessResult _processResult;
        private Autodesk.Revit.DB.ViewType _viewType;

        #endregion

        #region Constructor Declarations

        internal frmProgress(Autodesk.Revit.DB.Document revitDocument, List<ScheduleXLView> svs, bool canBeCancelled)
        {
            InitializeComponent();

            _revitDocument = revitDocument;
            _scheduleXLViews = svs;
            // UpdateViews mode passes each view's own stored ViewType to CreateView, so this field
            // is not read in that mode.
            _viewType = (ViewType)0;
            _graphicsOptions = null;
            _canBeCancelled = canBeCancelled;
            _processType = ProcessType.UpdateViews;
        }

        internal frmProgress(Autodesk.Revit.DB.Document revitDocument, IWorkbook wbook, List<SpreadsheetSegmentProperties> segments, GraphicsOptions options, Autodesk.Revit.DB.ViewType viewType, string defaultViewName, ScheduleXLView existingView)
        {
            InitializeComponent();

            _revitDocument = revitDocument;
            _spreadsheetGearWorkbook = wbook;
            _masterSegments = segments;
            _masterViewName = defaultViewName;
            _viewType = viewType;
            _ExistingView = existingView;
            _graphicsOptions = options;
            _processType = ProcessType.CreateOrUpdateViews;
        }

        #endregion
        #region Event Method Declarations

        /// <summary>
        /// Callers read this after the dialog closes; it is only assigned near the end of the Shown
        /// handler.
        /// </summary>
        internal ProcessResult GetProcessResult()
        {
            return this._processResult;
        }

        internal void ChangePictureBoxIcon(int iconNumber)
        {
            // Reloads the image strip from resources if it is empty, because the indexes 0 to 2
            // used below would otherwise throw.
            if (this.imlSmall.Images.Count == 0)
            {
                ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
                this.imlSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)resources.GetObject("imlSmall.ImageStream"));
            }

            // A value of 0 or -1 is a terminal state that starts the close timer; any other value
            // is an item count. For example, 1 hides the Cancel button and progress bar, while 3
            // shows both.
            if (iconNumber == 0)
            {
                this.lblCurrentAction.Text = "Preparing to reload ScheduleXL View(s) ...";
                this.lblCurrentStatus.Text = string.Empty;
                this.picIcon.Image = imlSmall.Images[1];

                this.btnCancel.Visible = false;
                this.pgbProgress.Visible = false;
                this.tmrStartup.Enabled = true;

                // Stop followed by Start restarts the interval, so the close delay counts from
                // this call and not from an earlier enable.
                this.tmrStartup.Stop();
                this.tmrStartup.Start();
            }
            else if (iconNumber == -1)
            {
                this.lblCurrentAction.Text = "Completed ...";
                this.lblCurrentStatus.Text = string.Empty;
                this.picIcon.Image = imlSmall.Images[2];

                this.btnCancel.Visible = false;
                this.pgbProgress.Visible = false;
                this.tmrStartup.Enabled = true;

                this.tmrStartup.Stop();
                this.tmrStartup.Start();
            }
            else
            {
                this.lblCurrentAction.Text = string.Format("Reloading Spreadsheet : {0} ...", iconNumber);
                this.lblCurrentStatus.Text = "Please Wait (this may take a while)";
                this.pgbProgress.Value = 0;
                this.btnCancel.Visible = iconNumber > 1;
                this.pgbProgress.Visible = this.btnCancel.Visible;
                this.tmrStartup.Enabled = false;
                this.picIcon.Image = imlSmall.Images[0];
            }

            // Pumps pending messages so the new text and image paint before the synchronous work
            // continues.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Exceptions are swallowed so that a status update failing during the loop never aborts
        /// processing of the remaining items.
        /// </summary>
        private void UpdateCurrentStatus(string text)
        {
            try
            {
                this.lblCurrentStatus.Text = text;
                System.Windows.Forms.Application.DoEvents();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Chooses the item count for the current mode; a mode matching neither branch goes
        /// straight to the completed display.
        /// </summary>
        private void frmProgress_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (_processType == ProcessType.UpdateViews)
                {
                    ChangePictureBoxIcon(_scheduleXLViews.Count);
                }
                else if (_processType == ProcessType.CreateOrUpdateViews)
                {
                    ChangePictureBoxIcon(_masterSegments.Count);
                }
                else
                {
                    ChangePictureBoxIcon(-1);
                }
            }
            catch { }
        }

        private void frmGettingStarted_Shown(object sender, System.EventArgs e)
        {
            _cancel = false;
            // The bar starts at 1 instead of 0, so it shows some movement before the first item
            // finishes.
            SetProgressBarValue(1);

            _startupTimerCount = 0;
            try
            {
                if (_revitDocument != null)
                {
                    ScheduleXL scheduleXL = new ScheduleXL();
                    int total = 0;
                    int completed = 0;
                    int current = 0;
                    if (_processType == ProcessType.UpdateViews)
                    {
                        total = _scheduleXLViews.Count;
                        foreach (ScheduleXLView scheduleXLView in _scheduleXLViews)
                        {
                            // A missing file is skipped without advancing the bar, so the bar may
                            // stop short of 100 and completed stays below total.
                            if (File.Exists(scheduleXLView.FilePath))
                            {
                                try
                                {
                                    // Get the range for this segment
                                    IRange rng = Common.GetNamedSegmentRange(SpreadsheetGear.Factory.GetWorkbook(scheduleXLView.FilePath), scheduleXLView.SpreadsheetSegmentProperties, scheduleXLView.GraphicsOptions.UsePrintArea);
                                    bool validSegment = rng != null && ScheduleXL.ValidateWorkbook(rng, scheduleXLView.GraphicsOptions, false);
                                    if (validSegment == true)
                                    {
                                        UpdateCurrentStatus(string.Format("{0} ... Rows {1}, Cols {2}", scheduleXLView.Name, rng.RowCount, rng.ColumnCount));
                                        if ((validSegment == true) && scheduleXL.CreateView(_revitDocument, scheduleXLView, (ViewType)scheduleXLView.ViewType, rng, scheduleXLView.SpreadsheetSegmentProperties, scheduleXLView.GraphicsOptions, scheduleXLView.Name, false, true) != null)
                                        {
                                            completed++;
                                        }
                                    }
                                    // Integer percentage of items processed; with three views the
                                    // bar reads 33, 66 and then 100.
                                    SetProgressBarValue(100 * ++current / _scheduleXLViews.Count);
                                }
                                catch { }
                            }
                            if (_cancel == true) break;
                        }
                    }
                    else if (_processType == ProcessType.CreateOrUpdateViews)
                    {
                        total = _masterSegments.Count;
                        // singleView is passed to ValidateWorkbook and CreateView, and its
                        // negation is passed as the last CreateView argument, so a one-segment run
                        // is handled differently from a batch.
                        bool singleView = _masterSegments.Count == 1;
                        List<ScheduleXLView> existingViews = ScheduleXL.GetAllLocalScheduleXLViews(_revitDocument, false);

                        // Create or update a ScheduleXLView for each SpreadsheetSegmentProperty
                        foreach (SpreadsheetSegmentProperties segment in _masterSegments)
                        {
                            // Validate that the SpreadsheetGear.IRange looks valid
                            IRange rng = Common.GetNamedSegmentRange(_spreadsheetGearWorkbook, segment, _graphicsOptions.UsePrintArea);
                            if (rng != null && ScheduleXL.ValidateWorkbook(rng, _graphicsOptions, singleView) == true)
                            {
                                UpdateCurrentStatus(string.Format("{0} ... Rows {1}, Cols {2}", segment.Name, rng.RowCount, rng.ColumnCount));

                                // Get the View Name and the existing ScheduleXLView associated with this segment
                                string viewName;
                                ScheduleXLView existingView;
                                GetSegmentViewInformation(existingViews, segment, out viewName, out existingView);

                                // Create or Update view
                                ScheduleXLView newView = scheduleXL.CreateView(_revitDocument, existingView, _viewType, rng, segment, _graphicsOptions, viewName, singleView, !singleView);
                                if (newView != null)
                                {
                                    // Adding the new view lets a later segment that compares equal
                                    // find it in GetSegmentViewInformation. FirstOrDefault still
                                    // prefers any earlier match.
                                    existingViews.Add(newView);
                                    completed++;
                                }
                                // Unlike the UpdateViews loop, the bar advances only for segments
                                // that pass validation.
                                SetProgressBarValue(100 * ++current / _masterSegments.Count);
                            }
                            if (_cancel == true) break;
                        }
                    }

                    // If the number of Views created is the same as the number files, everything is AOK
                    if (total == completed)
                    {
                        ChangePictureBoxIcon(0);
                        _processResult = ProcessResult.Complete;
                    }
                    else if (_cancel == true)
                    {
                        _processResult = ProcessResult.Cancelled;
                        // Cancellation closes at once instead of waiting for the close timer.
                        this.Close();
                    }
                    else
                    {
                        ChangePictureBoxIcon(-1);
                        // Partial success is CompleteWithErrors; zero successes is Failed. Both
                        // paths show the completed display and close on the timer.
                        if (completed > 0)
                        {
                            _processResult = ProcessResult.CompleteWithErrors;
                        }
                        else
                        {
                            _processResult = ProcessResult.Failed;
                        }
                    }
                }
                else
                {
                    ChangePictureBoxIcon(-1);
                    _processResult = ProcessResult.Failed;
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the per-item handling ends the run, shows the error and
                // reports Failed.
                Common.ShowErrorMessageBox(ex, "Error Insert frmProgress_Shown", this);
                ChangePictureBoxIcon(-1);
                _processResult = ProcessResult.Failed;
            }
        }

        /// <summary>
        /// Resolves the target view and name for one segment. A master name applies to every
        /// segment together with _ExistingView. Otherwise the first existing view whose segment
        /// properties are equal supplies both the view and its name, and failing that the segment's
        /// own name is used with no existing view.
        /// </summary>
        private void GetSegmentViewInformation(List<ScheduleXLView> existingViews, SpreadsheetSegmentProperties segment, out string viewName, out ScheduleXLView existingView)
        {
            viewName = _masterViewName;
            existingView = _ExistingView;
            if (string.IsNullOrEmpty(viewName))
            {
                existingView = existingViews.FirstOrDefault(v => v.SpreadsheetSegmentProperties.Equals(segment));
                if (existingView != null)
                {
                    viewName = existingView.Name;
                }
                else
                {
                    viewName = segment.Name;
                }
            }
        }

        private void SetProgressBarValue(int value)
        {
            // Caps the value at the bar's default maximum of 100 so rounding can never push it out
            // of range.
            pgbProgress.Value = Math.Min(value, 100);
        }

        private void tmrStartup_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // The first tick only counts. The second stops the timer and closes and disposes
                // the form, so the final message stays visible for one full interval.
                if (_startupTimerCount > 0)
                {
                    tmrStartup.Stop();
                    tmrStartup.Enabled = false;
                    this.Close();
                    base.Dispose();
                }
                else
                {
                    _startupTimerCount++;
                }
            }
            catch { }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This only raises the flag. The running loop sees it after the current item, and
                // only because DoEvents lets this click be processed at all.
                _cancel = true;
            }
            catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the image list and the timer, so disposing it releases
            // both.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.imlSmall = new System.Windows.Forms.ImageList(this.components);
            this.lblCurrentAction = new System.Windows.Forms.Label();
            this.tmrStartup = new System.Windows.Forms.Timer(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.pgbProgress = new System.Windows.Forms.ProgressBar();
            this.lblCurrentStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(282, 16);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(64, 64);
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // imlSmall
            // 
            this.imlSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlSmall.ImageStream")));
            this.imlSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imlSmall.Images.SetKeyName(0, "");
            this.imlSmall.Images.SetKeyName(1, "");
            this.imlSmall.Images.SetKeyName(2, "");
            // 
            // lblCurrentAction
            // 
            this.lblCurrentAction.Location = new System.Drawing.Point(13, 16);
            this.lblCurrentAction.Name = "lblCurrentAction";
            this.lblCurrentAction.Size = new System.Drawing.Size(263, 44);
            this.lblCurrentAction.TabIndex = 1;
            this.lblCurrentAction.Text = "";
            this.lblCurrentAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tmrStartup
            // 
            this.tmrStartup.Interval = 700;
            this.tmrStartup.Tick += new System.EventHandler(this.tmrStartup_Tick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(282, 87);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new System.Drawing.Point(13, 87);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new System.Drawing.Size(263, 23);
            this.pgbProgress.TabIndex = 13;
            // 
            // lblCurrentStatus
            // 
            this.lblCurrentStatus.AutoEllipsis = true;
            this.lblCurrentStatus.Location = new System.Drawing.Point(13, 64);
            this.lblCurrentStatus.Name = "lblCurrentStatus";
            this.lblCurrentStatus.Size = new System.Drawing.Size(263, 20);
            this.lblCurrentStatus.TabIndex = 1;
            this.lblCurrentStatus.Text = "";
            this.lblCurrentStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 121);
            this.Controls.Add(this.pgbProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblCurrentStatus);
            this.Controls.Add(this.lblCurrentAction);
            this.Controls.Add(this.picIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgress";
            this.ShowInTaskbar = false;
            this.Text = "Insert ScheduleXL View";
            this.Load += new System.EventHandler(this.frmProgress_Load);
            this.Shown += new System.EventHandler(this.frmGettingStarted_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
