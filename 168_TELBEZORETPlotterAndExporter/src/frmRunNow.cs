/*
 * Shows the options for running a task immediately and reports the user's choice through
 * DialogResult. It is set to No at construction and by Cancel, and to Yes only when OK passes
 * validation. The constructor seeds the checkboxes and address box from the stored defaults, then
 * LayoutControls stacks the controls vertically, and the Resize handler reruns it. The checkbox
 * and text box fields are public, so the caller can read the chosen options after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace TELBEZO.RET.PlotterAndExporter
{
    /// <summary>
    /// Form for editing options for when the user runs a task immediately
    /// </summary>
    internal partial class frmRunNow : Form
    {
        #region Constructor

        /// <summary>
        /// Default constructor. This calls InitializeComponent().
        /// </summary>
        public frmRunNow()
        {
            // InitializeComponent must run first so the controls exist before the defaults below
            // are assigned to them.
            InitializeComponent();

            // Starting at No means any close other than a validated OK reports No to the caller.
            DialogResult = DialogResult.No;

            // Each line fetches the default settings again and copies one stored value into its
            // control, so the dialog opens showing the saved defaults.
            chkCreateLogFiles.Checked = Common.GetPlotterAndExporterDefaultSettings().CreateLogFiles;
            chkShowLogWhenDone.Checked = Common.GetPlotterAndExporterDefaultSettings().RunNowShowLogWhenDone;
            chkEmailLog.Checked = Common.GetPlotterAndExporterDefaultSettings().RunNowEmailLog;
            txtEmailTo.Text = Common.GetPlotterAndExporterDefaultSettings().RunNowEmailToAddress;
            
            // Recomputes every position, replacing the fixed locations set in the designer.
            LayoutControls();
        }

        #endregion

        #region Event Handlers
        
        /// <summary>
        /// Called when the user clicks the cancel button
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs of the event.</param>
        private void btnCancel_Click( Object sender, EventArgs e )
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// Called when the user clicks the OK button
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs of the event.</param>
        private void btnOK_Click( Object sender, EventArgs e )
        {
            // Checks run only when emailing is chosen, in this order: server configured, settings
            // free of errors, address not blank, address well formed. The first failure shows a
            // message and returns, leaving the dialog open with DialogResult unchanged.
            if( chkEmailLog.Checked )
            {
                if( string.IsNullOrWhiteSpace( Common.GetPlotterAndExporterDefaultSettings().EmailServer ) )
                {
                    MessageBox.Show( this,
                        StringResources.Get(54680), 
                        StringResources.Get(54862), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error );

                    return;
                }

                // Only Error-severity events block here; warnings in the results are ignored.
                TELBEZO.Util.LoggingTools.EventLoggingDS validationResults = Common.GetPlotterAndExporterDefaultSettings().ValidateData( false );

                if( validationResults.GetEventCount( TELBEZO.Util.LoggingTools.SeverityLevel.Error ) > 0 )
                {
                    TELBEZO.Util.LoggingTools.frmErrorsOrWarnings errorsForm = new TELBEZO.Util.LoggingTools.frmErrorsOrWarnings( 
                        new TELBEZO.Util.LoggingTools.ErrorsOrWarningsViewerSettings
                        ( 
                            validationResults, 
                            StringResources.Get(54922),
                            StringResources.Get(54982), 
                            false, 
                            true, 
                            false, 
                            false, 
                            false,
                            null ) );

                    errorsForm.ShowDialog( this );

                    return;
                }
                else if( string.IsNullOrWhiteSpace( txtEmailTo.Text ) )
                {   
                    MessageBox.Show( this,
                        StringResources.Get(55140), 
                        StringResources.Get(55272), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error );

                    return;
                }
                else
                {
                    // The email helper is built from the shared email settings only to check the
                    // address format.
                    TELBEZO.Util.EmailTools.EmailFunctions emailFunctions =  new TELBEZO.Util.EmailTools.EmailFunctions(
                        Common.GetEmailSettings() );

                    if( !emailFunctions.IsEmailAddressOfValidFormat( txtEmailTo.Text ) )
                    {   
                        MessageBox.Show( this,
                            StringResources.Get(55140), 
                            StringResources.Get(55320), 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error );

                        return;
                    }
                }
            }

            // Yes tells the caller to go ahead with the run using the chosen options.
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Called when the form is resized
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs of the event.</param>
        private void frmRunNow_Resize( Object sender, EventArgs e )
        {
            LayoutControls();
        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// Lays out the form components
        /// </summary>
        private void LayoutControls()
        {
            // Exceptions during layout are caught and ignored, so construction and resizing carry
            // on with the controls left where they were.
            try
            {
                #region Vars

                // x is the spacing unit in pixels: 8 pixels between rows and 16 pixels of extra
                // indent for the address box.
                int x = 4;
                
                #endregion
                #region Laying Out Controls

                lblInstructions.Location = new Point( 2 * x, 2 * x );                
                // Each row is placed below the previous one using its current Height, so this
                // order matters. For example, a label at top 8 with height 13 puts this checkbox
                // at top 29.
                chkPrimaryOption.Top = lblInstructions.Top + lblInstructions.Height + 2 * x;
                chkPrimaryOption.Left = lblInstructions.Left + 2 * x;

                chkShowLogWhenDone.Top = chkPrimaryOption.Top + 
                    chkPrimaryOption.Height + 2 * x;
                
                chkShowLogWhenDone.Left = chkPrimaryOption.Left;

                chkCreateLogFiles.Top = chkShowLogWhenDone.Top + 
                    chkShowLogWhenDone.Height + 2 * x;

                chkCreateLogFiles.Left = chkPrimaryOption.Left;
                
                chkEmailLog.Top = chkCreateLogFiles.Top + 
                    chkCreateLogFiles.Height + 2 * x;

                chkEmailLog.Left = chkPrimaryOption.Left;

                txtEmailTo.Left = chkEmailLog.Left + 4 * x;

                txtEmailTo.Top = chkEmailLog.Top + chkEmailLog.Height + x;
                // Stretches the box to the right edge, less an 8 pixel margin. With client width
                // 486 and left 32, the width is 446.
                txtEmailTo.Width = ClientSize.Width - txtEmailTo.Left - 2 * x;
                
                // The invisible option still reserves a row, because Top and Height do not depend
                // on Visible.
                chkHiddenOption.Top = txtEmailTo.Top +
                    txtEmailTo.Height + 2 * x;

                chkHiddenOption.Left = chkPrimaryOption.Left;

                // OK ends 4 pixels left of centre and Cancel starts 4 pixels right of it. With
                // width 486 and 75-pixel buttons, OK is at 164 and Cancel at 247.
                btnOK.Location = new Point( ClientSize.Width / 2 - 
                    btnOK.Width - x, chkHiddenOption.Top + 
                    chkHiddenOption.Height + 2 * x );

                btnCancel.Location = new Point( btnOK.Left + 
                    btnOK.Width + 2 * x, btnOK.Top );

                // The title bar and border height is added back so the client area ends 4 pixels
                // below the buttons.
                int nonClientVerticalSpace = this.Height - ClientSize.Height;

                // When this changes Height it raises Resize, which runs the layout again. That
                // second pass computes the same height, so it stops there.
                this.Height = btnCancel.Top + btnCancel.Height + 
                    x + nonClientVerticalSpace;

                #endregion
            }
            catch
            {
            }
        }

        #endregion

        #region Clean-Up
        
        /// <summary>
        /// Releases the unmanaged resources used by this frmRunNow and optionally releases 
        /// the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on explicit disposal. The base call then releases the
            // form itself.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }

            base.Dispose( disposing );
        }

        #endregion
    }
}
