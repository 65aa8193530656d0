/*
 * A small fixed dialog with one checkbox that controls whether the window size and position are
 * remembered for the next session. The constructor loads the stored setting into the checkbox. OK
 * writes the value and saves the settings; Cancel closes without saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.Analytics;

namespace TELBEZO.CIM.PartsSwapper
{
    internal class OptionsForm : Form
    {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private CheckBox cbRememberWindowPosition;
        private Button bOk;
        private Button bCancel;

        /// <summary>
        /// InitializeComponent must run first so the checkbox exists. If reading the setting
        /// throws, the box keeps its designer default of checked.
        /// </summary>
        internal OptionsForm()
        {
            InitializeComponent();
            try
            {
                cbRememberWindowPosition.Checked = TELBEZO.CIM.PartsSwapper.Properties.Settings.Default.RememberLastWindowSizeAndPosition;
            }
            catch { }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.cbRememberWindowPosition = new System.Windows.Forms.CheckBox();
            this.bOk = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbRememberWindowPosition
            // 
            this.cbRememberWindowPosition.AutoSize = true;
            this.cbRememberWindowPosition.Checked = true;
            this.cbRememberWindowPosition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRememberWindowPosition.Location = new System.Drawing.Point(13, 13);
            this.cbRememberWindowPosition.Name = "cbRememberWindowPosition";
            this.cbRememberWindowPosition.Size = new System.Drawing.Size(270, 17);
            this.cbRememberWindowPosition.TabIndex = 0;
            this.cbRememberWindowPosition.Text = "Remember window size and position for next session";
            this.cbRememberWindowPosition.UseVisualStyleBackColor = true;
            // 
            // bOk
            // 
            this.bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bOk.Location = new System.Drawing.Point(219, 120);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(75, 23);
            this.bOk.TabIndex = 1;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(300, 120);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.bOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(384, 150);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.cbRememberWindowPosition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        //Cancel
        private void bCancel_Click(object sender, EventArgs e)
        { 
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                Common.SaveErrLog(ex, "OptionsForm.cs:120", this);
            }
        }

        //OK button
        private void bOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The setting is saved before the dialog closes. If saving throws, the error is
                // logged and the dialog stays open.
                TELBEZO.CIM.PartsSwapper.Properties.Settings.Default.RememberLastWindowSizeAndPosition = cbRememberWindowPosition.Checked;
                TELBEZO.CIM.PartsSwapper.Properties.Settings.Default.Save();
                Close();
            }
            catch (Exception ex)
            {
                Common.SaveErrLog(ex, "OptionsForm.cs:137", this);
            }
        }

    } //EOF OptionsForm
}
