/*
 * Shows a dialog for borrowing the current license until a date the user picks on a calendar. The
 * constructor pauses the license manager's floating-license heartbeats if they are running. It
 * limits the calendar to dates from tomorrow through the manager's maximum number of borrow days,
 * and preselects tomorrow. OK turns the chosen date into a whole number of days and passes it to
 * BorrowLicense, then reports success or the exception. When the form closes, heartbeats restart
 * only if they were running before and the license is still network floating and not borrowed.
 */
using System;
using System.Windows.Forms;

namespace TELBEZO.Licensing.Client
{
    internal class frmBorrowLicense : Form
    {
        public frmBorrowLicense(LicenseManager lm)
        {
            if (lm == null)
            {
                throw new ArgumentNullException("lm");
            }
            licenseManager = lm;
            // Records the heartbeat state before stopping it, so FormClosed restarts only what
            // this dialog paused.
            heartbeatsWereRunning = licenseManager.HeartbeatsAreRunning;
            if (heartbeatsWereRunning)
            {
                licenseManager.StopNetworkFloatingLicensingHeartbeats();
            }
            InitializeComponent();
            lblProductName.Text = licenseManager.ProductName;
            calReturnDate.MaxSelectionCount = 1;
            // A minimum of tomorrow means btnOK_Click always computes at least one day.
            calReturnDate.MinDate = DateTime.Today.AddDays(1.0);
            calReturnDate.MaxDate = DateTime.Today.AddDays(licenseManager.GetMaxBorrowDays());
            lblDateRange.Text = calReturnDate.MinDate.ToLongDateString() + " through " + calReturnDate.MaxDate.ToLongDateString();
            calReturnDate.SetDate(DateTime.Today.AddDays(1.0));
            // Sets lblReturnDate for the preselected date directly; the handler ignores its event
            // args, so passing null is harmless.
            calReturnDate_DateChanged(this, null);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both dates fall at midnight, so TotalDays is whole: picking the date three days
            // after today gives days = 3.
            int days = (int)calReturnDate.SelectionRange.Start.Subtract(DateTime.Today).TotalDays;
            try
            {
                // The wait cursor is reset on both the success and the failure path.
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                licenseManager.BorrowLicense(days, false, this);
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                MessageBox.Show("The license has been successfully borrowed through " + calReturnDate.SelectionRange.Start.ToLongDateString() + ".  A License Server Heartbeat Log has been written on the machine to which you borrowed." + Environment.NewLine + Environment.NewLine + "You can continue using this license before and after this date, but the traditional licensing limitations (1 license per machine, 1 simultaneous license per user, etc.) will now apply indefinitely.", "License Successfully Borrowed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                ExceptionDialog.ShowException(ex, licenseManager.ProductName, licenseManager.ProductVersion, licenseManager.ProductId, licenseManager.CustomerId, licenseManager.LicenseId, this);
            }
            // Runs after success or failure, which raises FormClosed and its heartbeat check.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void calReturnDate_DateChanged(object sender, DateRangeEventArgs e)
        {
            lblReturnDate.Text = calReturnDate.SelectionRange.Start.ToLongDateString();
        }

        private void frmBorrowLicense_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a successful borrow, IsBorrowed is true, so heartbeats stay stopped.
            if (licenseManager.CurrentLicenseType == LicenseType.NetworkFloating && !licenseManager.IsBorrowed && heartbeatsWereRunning)
            {
                licenseManager.StartNetworkFloatingLicensingHeartbeats();
            }
            // Drops the manager reference once closing is done, so no handler may use it after
            // this point.
            licenseManager = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(frmBorrowLicense));
            lblInstructions = new global::System.Windows.Forms.Label();
            lblDateRange = new global::System.Windows.Forms.Label();
            lblSelectDate = new global::System.Windows.Forms.Label();
            btnOK = new global::System.Windows.Forms.Button();
            btnCancel = new global::System.Windows.Forms.Button();
            calReturnDate = new global::System.Windows.Forms.MonthCalendar();
            lblProductName = new global::System.Windows.Forms.Label();
            lblReturnedOn = new global::System.Windows.Forms.Label();
            lblReturnDate = new global::System.Windows.Forms.Label();
            grpSeparatorBottom = new global::System.Windows.Forms.GroupBox();
            grpSeparatorTop = new global::System.Windows.Forms.GroupBox();
            lblAutoReturn = new global::System.Windows.Forms.Label();
            lblBorrowLimit = new global::System.Windows.Forms.Label();
            lblWarning = new global::System.Windows.Forms.Label();
            SuspendLayout();
            lblInstructions.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblInstructions.Location = new global::System.Drawing.Point(12, 71);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new global::System.Drawing.Size(381, 59);
            lblInstructions.TabIndex = 2;
            lblInstructions.Text = "You can borrow the license for a specified number of days.  Use the calendar below to select the return date, then click the OK button.  Until that date, you will be able to use the license in the absence of a connection to the TELBEZO Licensing Server.";
            lblDateRange.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblDateRange.Location = new global::System.Drawing.Point(3, 205);
            lblDateRange.Name = "lblDateRange";
            lblDateRange.Size = new global::System.Drawing.Size(397, 20);
            lblDateRange.TabIndex = 4;
            lblDateRange.Text = "lblDateRange";
            lblDateRange.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            lblSelectDate.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblSelectDate.Location = new global::System.Drawing.Point(13, 185);
            lblSelectDate.Name = "lblSelectDate";
            lblSelectDate.Size = new global::System.Drawing.Size(380, 17);
            lblSelectDate.TabIndex = 3;
            lblSelectDate.Text = "Select a date on the calendar in the range:";
            lblSelectDate.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            btnOK.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            btnOK.Location = new global::System.Drawing.Point(86, 506);
            btnOK.Name = "btnOK";
            btnOK.Size = new global::System.Drawing.Size(114, 23);
            btnOK.TabIndex = 9;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new global::System.EventHandler(btnOK_Click);
            btnCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
            btnCancel.Location = new global::System.Drawing.Point(206, 506);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new global::System.Drawing.Size(114, 23);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new global::System.EventHandler(btnCancel_Click);
            calReturnDate.Location = new global::System.Drawing.Point(93, 234);
            calReturnDate.Name = "calReturnDate";
            calReturnDate.TabIndex = 5;
            calReturnDate.DateChanged += new global::System.Windows.Forms.DateRangeEventHandler(calReturnDate_DateChanged);
            lblProductName.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblProductName.Location = new global::System.Drawing.Point(2, 4);
            lblProductName.Name = "lblProductName";
            lblProductName.Size = new global::System.Drawing.Size(399, 23);
            lblProductName.TabIndex = 0;
            lblProductName.Text = "lblProductName";
            lblProductName.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            lblReturnedOn.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblReturnedOn.Location = new global::System.Drawing.Point(4, 405);
            lblReturnedOn.Name = "lblReturnedOn";
            lblReturnedOn.Size = new global::System.Drawing.Size(397, 20);
            lblReturnedOn.TabIndex = 6;
            lblReturnedOn.Text = "The license will be returned on:";
            lblReturnedOn.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            lblReturnDate.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblReturnDate.Location = new global::System.Drawing.Point(4, 425);
            lblReturnDate.Name = "lblReturnDate";
            lblReturnDate.Size = new global::System.Drawing.Size(397, 20);
            lblReturnDate.TabIndex = 7;
            lblReturnDate.Text = "lblReturnDate";
            lblReturnDate.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            grpSeparatorBottom.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            grpSeparatorBottom.Location = new global::System.Drawing.Point(-9, 449);
            grpSeparatorBottom.Name = "grpSeparatorBottom";
            grpSeparatorBottom.Size = new global::System.Drawing.Size(423, 10);
            grpSeparatorBottom.TabIndex = 8;
            grpSeparatorBottom.TabStop = false;
            grpSeparatorTop.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            grpSeparatorTop.Location = new global::System.Drawing.Point(-10, 26);
            grpSeparatorTop.Name = "grpSeparatorTop";
            grpSeparatorTop.Size = new global::System.Drawing.Size(423, 10);
            grpSeparatorTop.TabIndex = 1;
            grpSeparatorTop.TabStop = false;
            lblAutoReturn.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right);
            lblAutoReturn.Location = new global::System.Drawing.Point(12, 462);
            lblAutoReturn.Name = "lblAutoReturn";
            lblAutoReturn.Size = new global::System.Drawing.Size(381, 41);
            lblAutoReturn.TabIndex = 8;
            lblAutoReturn.Text = "If you do not return the license by that date, it will be taken back automatically if needed by another user.";
            lblBorrowLimit.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            lblBorrowLimit.ForeColor = global::System.Drawing.Color.Red;
            lblBorrowLimit.Location = new global::System.Drawing.Point(12, 39);
            lblBorrowLimit.Name = "lblBorrowLimit";
            lblBorrowLimit.Size = new global::System.Drawing.Size(377, 32);
            lblBorrowLimit.TabIndex = 12;
            lblBorrowLimit.Text = "If you must use the Licensing Server but will be temporarily disconnected from the network, you can borrow the license for up to 60 days.";
            lblWarning.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            lblWarning.ForeColor = global::System.Drawing.Color.Red;
            lblWarning.Location = new global::System.Drawing.Point(12, 130);
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new global::System.Drawing.Size(377, 46);
            lblWarning.TabIndex = 13;
            lblWarning.Text = "Warning:  The borrow functionality is meant only for cases in which you expect to temporarily need the license but will be unable to check out the license from the Licensing Server.";
            AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new global::System.Drawing.Size(401, 537);
            Controls.Add(lblWarning);
            Controls.Add(lblBorrowLimit);
            Controls.Add(grpSeparatorBottom);
            Controls.Add(lblReturnDate);
            Controls.Add(lblReturnedOn);
            Controls.Add(lblProductName);
            Controls.Add(grpSeparatorTop);
            Controls.Add(calReturnDate);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(lblSelectDate);
            Controls.Add(lblDateRange);
            Controls.Add(lblAutoReturn);
            Controls.Add(lblInstructions);
            FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmBorrowLicense";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Borrow License";
            FormClosed += new global::System.Windows.Forms.FormClosedEventHandler(frmBorrowLicense_FormClosed);
            ResumeLayout(false);
        }

        private LicenseManager licenseManager;

        /// <summary>
        /// This is set once in the constructor and read only in FormClosed.
        /// </summary>
        private bool heartbeatsWereRunning;

        private System.ComponentModel.IContainer components;

        internal System.Windows.Forms.Label lblInstructions;

        internal System.Windows.Forms.Label lblDateRange;

        internal System.Windows.Forms.Label lblSelectDate;

        internal System.Windows.Forms.Button btnOK;

        internal System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.MonthCalendar calReturnDate;

        private System.Windows.Forms.Label lblProductName;

        internal System.Windows.Forms.Label lblReturnedOn;

        internal System.Windows.Forms.Label lblReturnDate;

        private System.Windows.Forms.GroupBox grpSeparatorBottom;

        private System.Windows.Forms.GroupBox grpSeparatorTop;

        internal System.Windows.Forms.Label lblAutoReturn;

        private System.Windows.Forms.Label lblBorrowLimit;

        private System.Windows.Forms.Label lblWarning;
    }
}
