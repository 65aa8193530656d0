/*
 * Dialog that lets the user pick a future date and borrow a license until then through a
 * LicenseManagerCore. The constructor pauses the manager's heartbeat if it is running and records
 * that it was. It then limits the calendar to the range from tomorrow to ActivationCount days
 * ahead. The borrow button turns the chosen date into a whole number of days from today, calls
 * BorrowLicense, reports success or the exception, and closes. On close, the heartbeat restarts
 * only for a network floating license that was not borrowed and whose heartbeat was running when
 * the dialog opened.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.AppLicensing
{
    internal class frmBorrowLicense : Form
    {
        private LicenseManagerCore licenseManager;
        /// <summary>
        /// Heartbeat state captured when the dialog opened; FormClosed restarts the heartbeat only
        /// when this is true.
        /// </summary>
        private bool heartbeatWasEnabled;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label titleLabel;
        internal System.Windows.Forms.Label rangeLabel;
        internal System.Windows.Forms.Label hintLabel;
        internal System.Windows.Forms.Button borrowButton;
        internal System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.MonthCalendar calendar;
        private System.Windows.Forms.Label applicationNameLabel;
        internal System.Windows.Forms.Label noticeLabel;
        internal System.Windows.Forms.Label selectedDateLabel;
        private System.Windows.Forms.GroupBox bottomSeparator;
        private System.Windows.Forms.GroupBox topSeparator;
        internal System.Windows.Forms.Label footerLabel;
        public frmBorrowLicense(LicenseManagerCore e)
        {
            if (e == null) {
                throw new System.ArgumentNullException(StringTable.StringTable.Get(17678));
            }
            this.licenseManager = e;
            // Read before StopHeartbeat is called, so the state from before the dialog opened is
            // what gets stored.
            this.heartbeatWasEnabled = this.licenseManager.IsHeartbeatEnabled;
            if ((this.heartbeatWasEnabled)) {
                this.licenseManager.StopHeartbeat();
            }
            this.InitializeComponent();
            this.applicationNameLabel.Text = this.licenseManager.applicationName;
            this.calendar.MaxSelectionCount = 1;
            this.calendar.MinDate = System.DateTime.Today.AddDays((double)(1));
            // The latest selectable day is ActivationCount days after today; with a count of 7 and
            // tomorrow as MinDate, six or seven calendar days are offered.
            this.calendar.MaxDate = System.DateTime.Today.AddDays((double)(this.licenseManager.ActivationCount));
            this.rangeLabel.Text = ((this.calendar.MinDate.ToLongDateString() + (StringTable.StringTable.Get(17718) + this.calendar.MaxDate.ToLongDateString())));
            this.calendar.SetDate(System.DateTime.Today.AddDays((double)(1)));
            // The handler uses neither argument, so calling it directly fills selectedDateLabel
            // for the initial date set just above.
            this.calendar_DateChanged(this, null);
        }
        void borrowButton_Click(object e, System.EventArgs o)
        {
            // Today carries no time of day, so choosing the date two days ahead gives a difference
            // of 2 days. The cast drops any fractional part.
            int ai = (int)this.calendar.SelectionRange.Start.Subtract((System.DateTime.Today)).TotalDays;
            try {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Windows.Forms.Cursor.Show();
                this.licenseManager.BorrowLicense(ai, false, this);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Cursor.Show();
                System.Windows.Forms.MessageBox.Show(string.Format(StringTable.StringTable.Get(17728), (calendar.SelectionRange.Start).ToLongDateString()), StringTable.StringTable.Get(17856), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            catch (System.Exception ap) {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                System.Windows.Forms.Cursor.Show();
                ExceptionDialog.ShowException(ap, (this.licenseManager).applicationName, this.licenseManager.hostAssembly, this.licenseManager.applicationVersion, this.licenseManager.applicationFolderPath, this.licenseManager.applicationContact, this);
            }
            // Runs after both success and failure; closing raises FormClosed, which restores the
            // heartbeat.
            this.Close();
        }
        void cancelButton_Click(object e, System.EventArgs o)
        {
            this.Close();
        }
        void calendar_DateChanged(object e, System.Windows.Forms.DateRangeEventArgs o)
        {
            this.selectedDateLabel.Text = (this.calendar.SelectionRange.Start).ToLongDateString();
        }
        void frmBorrowLicense_FormClosed(object e, System.Windows.Forms.FormClosedEventArgs o)
        {
            if (this.licenseManager.currentLicenseType == LicenseType.NetworkFloating && !this.licenseManager.isBorrowedLicense && this.heartbeatWasEnabled) {
                this.licenseManager.StartHeartbeat();
            }
            // Cleared only after the heartbeat check above, which still needs it.
            this.licenseManager = null;
        }
        protected override void Dispose(bool e)
        {
            if (e && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(e);
        }

        #region Windows Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBorrowLicense));
            this.titleLabel = new System.Windows.Forms.Label();
            this.rangeLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.borrowButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.calendar = new System.Windows.Forms.MonthCalendar();
            this.applicationNameLabel = new System.Windows.Forms.Label();
            this.noticeLabel = new System.Windows.Forms.Label();
            this.selectedDateLabel = new System.Windows.Forms.Label();
            this.bottomSeparator = new System.Windows.Forms.GroupBox();
            this.topSeparator = new System.Windows.Forms.GroupBox();
            this.footerLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.titleLabel.Location = new System.Drawing.Point(12, 40);
            this.titleLabel.Name = StringTable.StringTable.Get(17892);
            this.titleLabel.Size = new System.Drawing.Size(381, 41);
            this.titleLabel.TabIndex = 2;
            this.titleLabel.Text = StringTable.StringTable.Get(17924);
            // 
            // rangeLabel
            // 
            this.rangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rangeLabel.Location = new System.Drawing.Point(3, 101);
            this.rangeLabel.Name = StringTable.StringTable.Get(18224);
            this.rangeLabel.Size = new System.Drawing.Size(397, 20);
            this.rangeLabel.TabIndex = 4;
            this.rangeLabel.Text = StringTable.StringTable.Get(18262);
            this.rangeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // hintLabel
            // 
            this.hintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.hintLabel.Location = new System.Drawing.Point(13, 81);
            this.hintLabel.Name = StringTable.StringTable.Get(18312);
            this.hintLabel.Size = new System.Drawing.Size(380, 17);
            this.hintLabel.TabIndex = 3;
            this.hintLabel.Text = StringTable.StringTable.Get(18348);
            this.hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // borrowButton
            // 
            this.borrowButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.borrowButton.Location = new System.Drawing.Point(86, 400);
            this.borrowButton.Name = StringTable.StringTable.Get(18420);
            this.borrowButton.Size = new System.Drawing.Size(114, 23);
            this.borrowButton.TabIndex = 9;
            this.borrowButton.Text = StringTable.StringTable.Get(18442);
            this.borrowButton.UseVisualStyleBackColor = true;
            this.borrowButton.Click += new System.EventHandler(this.borrowButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelButton.Location = new System.Drawing.Point(206, 400);
            this.cancelButton.Name = StringTable.StringTable.Get(18474);
            this.cancelButton.Size = new System.Drawing.Size(114, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = StringTable.StringTable.Get(18496);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // calendar
            // 
            this.calendar.Location = new System.Drawing.Point(93, 130);
            this.calendar.Name = StringTable.StringTable.Get(18512);
            this.calendar.TabIndex = 5;
            this.calendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.calendar_DateChanged);
            // 
            // applicationNameLabel
            // 
            this.applicationNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.applicationNameLabel.Location = new System.Drawing.Point(2, 4);
            this.applicationNameLabel.Name = StringTable.StringTable.Get(18542);
            this.applicationNameLabel.Size = new System.Drawing.Size(399, 23);
            this.applicationNameLabel.TabIndex = 0;
            this.applicationNameLabel.Text = StringTable.StringTable.Get(18566);
            this.applicationNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // noticeLabel
            // 
            this.noticeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.noticeLabel.Location = new System.Drawing.Point(4, 301);
            this.noticeLabel.Name = StringTable.StringTable.Get(18606);
            this.noticeLabel.Size = new System.Drawing.Size(397, 20);
            this.noticeLabel.TabIndex = 6;
            this.noticeLabel.Text = StringTable.StringTable.Get(18652);
            this.noticeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // selectedDateLabel
            // 
            this.selectedDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedDateLabel.Location = new System.Drawing.Point(4, 321);
            this.selectedDateLabel.Name = StringTable.StringTable.Get(18774);
            this.selectedDateLabel.Size = new System.Drawing.Size(397, 20);
            this.selectedDateLabel.TabIndex = 7;
            this.selectedDateLabel.Text = StringTable.StringTable.Get(18808);
            this.selectedDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bottomSeparator
            // 
            this.bottomSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomSeparator.Location = new System.Drawing.Point(-9, 345);
            this.bottomSeparator.Name = StringTable.StringTable.Get(18858);
            this.bottomSeparator.Size = new System.Drawing.Size(423, 10);
            this.bottomSeparator.TabIndex = 8;
            this.bottomSeparator.TabStop = false;
            // 
            // topSeparator
            // 
            this.topSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.topSeparator.Location = new System.Drawing.Point(-10, 26);
            this.topSeparator.Name = StringTable.StringTable.Get(18880);
            this.topSeparator.Size = new System.Drawing.Size(423, 10);
            this.topSeparator.TabIndex = 1;
            this.topSeparator.TabStop = false;
            // 
            // footerLabel
            // 
            this.footerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.footerLabel.Location = new System.Drawing.Point(12, 358);
            this.footerLabel.Name = StringTable.StringTable.Get(18902);
            this.footerLabel.Size = new System.Drawing.Size(381, 41);
            this.footerLabel.TabIndex = 8;
            this.footerLabel.Text = StringTable.StringTable.Get(18938);
            // 
            // frmBorrowLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 431);
            this.Controls.Add(this.bottomSeparator);
            this.Controls.Add(this.selectedDateLabel);
            this.Controls.Add(this.noticeLabel);
            this.Controls.Add(this.applicationNameLabel);
            this.Controls.Add(this.topSeparator);
            this.Controls.Add(this.calendar);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.borrowButton);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.rangeLabel);
            this.Controls.Add(this.footerLabel);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.StringTable.Get(19160))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.StringTable.Get(19184);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.StringTable.Get(19220);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmBorrowLicense_FormClosed);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
