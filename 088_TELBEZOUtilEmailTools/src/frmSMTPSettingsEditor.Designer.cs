#region Using directives

using System.Windows.Forms;

#endregion

namespace TELBEZO.Util.EmailTools
{
    partial class frmSMTPSettingsEditor
    {
        #region Windows Form Designer generated code

        private Button m_btnOK;
        private Button m_btnCancel;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining
        )]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSMTPSettingsEditor));
            m_btnOK = new Button();
            m_btnCancel = new Button();
            ctlSMTPSettingsEditor = new ctlSMTPSettingsEditor();
            SuspendLayout();
            // 
            // m_btnOK
            // 
            m_btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            m_btnOK.Location = new System.Drawing.Point(267, 279);
            m_btnOK.Name = "m_btnOK";
            m_btnOK.Size = new System.Drawing.Size(75, 23);
            m_btnOK.TabIndex = 1;
            m_btnOK.Text = "&Save";
            m_btnOK.UseVisualStyleBackColor = true;
            m_btnOK.Click += OnOK_Click;
            // 
            // m_btnCancel
            // 
            m_btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            m_btnCancel.Location = new System.Drawing.Point(348, 279);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new System.Drawing.Size(75, 23);
            m_btnCancel.TabIndex = 2;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.UseVisualStyleBackColor = true;
            m_btnCancel.Click += OnCancel_Click;
            // 
            // ctlSMTPSettingsEditor
            // 
            ctlSMTPSettingsEditor.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right));
            ctlSMTPSettingsEditor.Location = new System.Drawing.Point(3, 2);
            ctlSMTPSettingsEditor.Name = "m_ctlSMTPSettingsEditor";
            ctlSMTPSettingsEditor.Size = new System.Drawing.Size(426, 263);
            ctlSMTPSettingsEditor.TabIndex = 0;
            // 
            // frmSMTPSettingsEditor
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(430, 309);
            Controls.Add(m_btnCancel);
            Controls.Add(m_btnOK);
            Controls.Add(ctlSMTPSettingsEditor);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(2000, 348);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(446, 348);
            Name = "frmSMTPSettingsEditor";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SMTP Settings";
            ResumeLayout(false);
        }

        #endregion
    }
}
