/*
 * Shows a progress dialog for one ExportDocument and lets the user request cancellation. The
 * constructor subscribes to the document's progress and completed events. Each progress event
 * pumps the message queue, copies the percents and messages into two bars and two labels, and
 * turns a pending button click into args.Cancel. The completed event unsubscribes and closes the
 * form, and FormClosed unsubscribes too if the form closes first. SetControlSizes lays the
 * controls out top to bottom and then fits the form's height to them.
 */
using TELBEZO.RET.PlotterAndExporter;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace TELBEZO.RET.PlotterAndExporter
{
    internal partial class frmExportProgress : Form
    {
        #region Member Vars
        // Memberforms
        private IContainer components;
        /// <summary>
        /// Labelled OK, but clicking it requests cancellation rather than confirming anything.
        /// </summary>
        private Button btnOk;
        internal ProgressBar prgOverallProgress;
        internal Label lblCurrent;
        internal ProgressBar prgSingleTask;
        internal Label lblSingleTask;
        internal Label lblOverallProgress;

        // Private memberforms
        private ExportDocument _exportDocument;

        // Public memberforms
        internal bool CancelRequested;
        #endregion

        #region Constructor
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal frmExportProgress(ExportDocument exportDocument, bool showOkButton, string formTitle)
        {
            // This has to run first, because the lines below use btnOk and the other controls it
            // creates.
            InitializeComponent();

            if (exportDocument == null)
            {
                throw new ArgumentNullException($@"Cannot show the Export Progress Form when no export document is provided.");
            }
            //
            // Save the export document...
            //
            _exportDocument = exportDocument;

            // See if the OK button should be shown
            if (showOkButton)
            {
                btnOk.Enabled = true;
            }
            else
            {
                // With the button hidden, the user has no way to set CancelRequested, so the
                // export cannot be cancelled from this form.
                btnOk.Visible = false;
            }

            // See if we need to replace the form title
            if (!string.IsNullOrEmpty(formTitle) && !string.IsNullOrEmpty(formTitle.Trim()))
            {
                this.Text = formTitle;
            }

            CancelRequested = false;

            // The handlers stay attached until the completed event arrives or the form closes.
            _exportDocument.ExportProgress += ExportProgressEventHandler;
            _exportDocument.ExportCompleted += ExportCompletedEventHandler;
            SetControlSizes();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportProgressEventHandler(object sender, ExportProgressEventArgs args)
        {
            try
            {
                // Pumping messages here lets a pending btnOk click run before CancelRequested is
                // read at the end of this handler.
                System.Windows.Forms.Application.DoEvents();
            
                // 
                // Update the progress form
                // 
                prgOverallProgress.Value = args.OverallProgressPercent;
                // Both percents must lie in 0 to 100, or the Value setter throws. The catch then
                // reports the error, and the labels below are not updated for this event.
                prgSingleTask.Value = args.TaskProgressPercent;
                lblSingleTask.Text = args.TaskProgressMessage;
                lblCurrent.Text = args.OverallProgressMessage;

                // Iff the cancellation has been rejected...
                if(args.AbortCancel)
                {
                    // The exporter refused the cancellation. The form clears the flag, forgets the
                    // request and re-enables the button so the user can ask again.
                    args.AbortCancel = false;
                    this.CancelRequested = false;
                    this.btnOk.Enabled = true;
                }

                this.Refresh();
            
                System.Windows.Forms.Application.DoEvents();

                // This check comes after the second DoEvents, so a click handled during this event
                // is still passed on in the same event.
                if (CancelRequested) 
                {
                    args.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, $@"An error occurred while updating export status.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportCompletedEventHandler(object sender, ExportCompletedEventArgs args)
        {
            try
            {
                // Remove the event handlers
                if (_exportDocument != null)
                {
                    // The reference is set to null so that FormClosed, which runs during Close,
                    // skips unsubscribing a second time.
                    _exportDocument.ExportProgress -= ExportProgressEventHandler;
                    _exportDocument.ExportCompleted -= ExportCompletedEventHandler;
                    _exportDocument = null;
                }

                // Close the form
                this.Close();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, $@"An error occurred while closing the progress form.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmExportProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the handlers and the reference even when the form closes without the
            // completed event.
            if (_exportDocument != null)
            {
                _exportDocument.ExportProgress -= ExportProgressEventHandler;
                _exportDocument.ExportCompleted -= ExportCompletedEventHandler;
            }
            _exportDocument = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmExportProgress_Load(object sender, EventArgs e)
        {
            try
            {
                //
                // send the progress form to the center of the owner form
                //
                if (this.Owner != null)
                {
                    // Any failure here is swallowed, so loading goes on with the designer's
                    // CenterParent start position.
                    this.CenterToParent();
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The next progress event copies this flag into args.Cancel. The button stays
                // disabled until the exporter refuses the request through AbortCancel. Refresh and
                // DoEvents repaint the disabled button at once.
                this.CancelRequested = true;
                this.btnOk.Enabled = false;
                this.Refresh();
                System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception ex)
            {
                Common.HandleUnanticipatedException(ex, $@"An error occurred while requesting export cancellation.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetControlSizes()
        {
            // The gap in pixels between controls and to the client edges.
            const int MARGIN = 4;
            try
            {
                // Single Task Progress Message
                this.lblSingleTask.Location = new Point(MARGIN, MARGIN);
                // This fills the client width minus a margin on each side. For example, 440 − 4 −
                // 4 = 432.
                this.lblSingleTask.Width = (this.ClientSize.Width - this.lblSingleTask.Left - MARGIN);

                // Single Task Progress
                this.prgSingleTask.Location = new Point(MARGIN,
                    (this.lblSingleTask.Top + this.lblSingleTask.Height) + MARGIN);
                this.prgSingleTask.Width = (this.ClientSize.Width - this.prgSingleTask.Left - MARGIN);

                // Overall Progress Message
                this.lblOverallProgress.Location =
                    new Point(MARGIN, (this.prgSingleTask.Top + this.prgSingleTask.Height) + (MARGIN * 3));
                this.lblOverallProgress.Width = (this.ClientSize.Width - this.lblOverallProgress.Left - MARGIN);

                // Overall Task Progress Message
                this.lblCurrent.Location =
                    new Point(MARGIN, (this.lblOverallProgress.Top + this.lblOverallProgress.Height) + MARGIN);

                // Overall Task Progress
                this.prgOverallProgress.Location =
                    new Point(MARGIN, (this.lblCurrent.Top + this.lblCurrent.Height) + MARGIN);
                this.prgOverallProgress.Width = (this.ClientSize.Width - this.prgOverallProgress.Left - MARGIN);

                // Ok Button
                this.btnOk.Location = new Point((this.ClientSize.Width / 2) - (this.btnOk.Width / 2),
                    (this.prgOverallProgress.Top + this.prgOverallProgress.Height) + (MARGIN * 3));

                // Set the height of the form
                int widthMargin = (this.Height - this.ClientSize.Height);
                // Changing Height raises Resize, which runs this method again. That second pass
                // computes the same height, so the nesting stops there.
                this.Height = (this.btnOk.Top + this.btnOk.Height) + MARGIN + widthMargin;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmExportProgress_Resize(object sender, EventArgs e)
        {
            // The border is FixedSingle, so this mostly runs when the code itself changes the
            // size, such as the Height change in SetControlSizes.
            SetControlSizes();
        }

        #region Dispose of the Form
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The locations and widths set here are replaced when SetControlSizes runs from the
        /// constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.prgOverallProgress = new System.Windows.Forms.ProgressBar();
            this.lblSingleTask = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.prgSingleTask = new System.Windows.Forms.ProgressBar();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblOverallProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prgOverallProgress
            // 
            this.prgOverallProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgOverallProgress.Location = new System.Drawing.Point(15, 137);
            this.prgOverallProgress.Name = "prgOverallProgress";
            this.prgOverallProgress.Size = new System.Drawing.Size(413, 23);
            this.prgOverallProgress.TabIndex = 4;
            // 
            // lblSingleTask
            // 
            this.lblSingleTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleTask.Location = new System.Drawing.Point(12, 10);
            this.lblSingleTask.Name = "lblSingleTask";
            this.lblSingleTask.Size = new System.Drawing.Size(416, 37);
            this.lblSingleTask.TabIndex = 1;
            this.lblSingleTask.Text = "Exporting pages:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(177, 200);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(81, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // prgSingleTask
            // 
            this.prgSingleTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgSingleTask.Location = new System.Drawing.Point(15, 50);
            this.prgSingleTask.Name = "prgSingleTask";
            this.prgSingleTask.Size = new System.Drawing.Size(413, 23);
            this.prgSingleTask.TabIndex = 2;
            // 
            // lblCurrent
            // 
            this.lblCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrent.Location = new System.Drawing.Point(12, 113);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(416, 21);
            this.lblCurrent.TabIndex = 3;
            this.lblCurrent.Text = "Current Task";
            // 
            // lblOverallProgress
            // 
            this.lblOverallProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOverallProgress.Location = new System.Drawing.Point(12, 92);
            this.lblOverallProgress.Name = "lblOverallProgress";
            this.lblOverallProgress.Size = new System.Drawing.Size(416, 21);
            this.lblOverallProgress.TabIndex = 3;
            this.lblOverallProgress.Text = "Overall Task Progress";
            // 
            // frmExportProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 237);
            this.ControlBox = false;
            this.Controls.Add(this.prgSingleTask);
            this.Controls.Add(this.prgOverallProgress);
            this.Controls.Add(this.lblOverallProgress);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.lblSingleTask);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmExportProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Progress";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmExportProgress_FormClosed);
            this.Load += new System.EventHandler(this.frmExportProgress_Load);
            this.Resize += new System.EventHandler(this.frmExportProgress_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
