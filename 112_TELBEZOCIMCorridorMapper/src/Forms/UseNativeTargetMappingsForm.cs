/*
 * Dialog prompt that shows a corridor name and a message and closes with Yes, No or OK. Each
 * button carries its own DialogResult, so no click handlers are needed to close the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.CorridorMapper.Forms 
{
    public class UseNativeTargetMappingsForm : Form
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public UseNativeTargetMappingsForm(string corridorName)
        {
            XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.GMEMMKFCBOBELCJCNGNAJGABGDPIHCFBOFBP();
            InitializeComponent();
            // This must run after InitializeComponent, which creates the label; setting it earlier
            // would fail, and the designer's default text would replace it.
            labelCorridorName.Text = corridorName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer-held components are released only on explicit disposal, not when Dispose is
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UseNativeTargetMappingsForm));
            labelMessage = new Label();
            labelCorridorName = new Label();
            buttonNo = new Button();
            buttonYes = new Button();
            buttonOK = new Button();
            SuspendLayout();
            // 
            // labelMessage
            // 
            labelMessage.AutoSize = true;
            labelMessage.Location = new System.Drawing.Point(12, 38);
            labelMessage.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20794);
            labelMessage.Size = new System.Drawing.Size(416, 39);
            labelMessage.TabIndex = 11;
            labelMessage.Text = resources.GetString(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22690));
            // 
            // labelCorridorName
            // 
            labelCorridorName.AutoSize = true;
            labelCorridorName.Font = new System.Drawing.Font(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3596), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelCorridorName.ForeColor = SystemColors.ControlText;
            labelCorridorName.Location = new System.Drawing.Point(12, 9);
            labelCorridorName.MaximumSize = new System.Drawing.Size(376, 70);
            labelCorridorName.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21042);
            labelCorridorName.Size = new System.Drawing.Size(107, 18);
            labelCorridorName.TabIndex = 12;
            labelCorridorName.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21076);
            // 
            // buttonNo
            // 
            buttonNo.DialogResult = DialogResult.No;
            buttonNo.Location = new System.Drawing.Point(350, 95);
            buttonNo.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(20394);
            buttonNo.Size = new System.Drawing.Size(100, 35);
            buttonNo.TabIndex = 17;
            buttonNo.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22714);
            buttonNo.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            buttonYes.DialogResult = DialogResult.Yes;
            buttonYes.Location = new System.Drawing.Point(244, 95);
            buttonYes.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(21138);
            buttonYes.Size = new System.Drawing.Size(100, 35);
            buttonYes.TabIndex = 15;
            buttonYes.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22776);
            buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(140, 95);
            buttonOK.Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22824);
            buttonOK.Size = new System.Drawing.Size(98, 35);
            buttonOK.TabIndex = 18;
            buttonOK.Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22860);
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // UseNativeTargetMappingsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(462, 144);
            Controls.Add(buttonNo);
            Controls.Add(buttonYes);
            Controls.Add(buttonOK);
            Controls.Add(labelCorridorName);
            Controls.Add(labelMessage);
            Name = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22906);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(22964);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private Label labelMessage;
        private Label labelCorridorName;
        private Button buttonNo;
        private Button buttonYes;
        private Button buttonOK;
    }
}
