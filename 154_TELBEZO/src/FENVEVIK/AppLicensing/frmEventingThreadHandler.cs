using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing;
// ReSharper disable AssignNullToNotNullAttribute
// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable SuggestUseVarKeywordEvident
// ReSharper disable SuggestUseVarKeywordVisible
// ReSharper disable LoopCanBeConvertedToQuery


namespace TELBEZO.RET.AppLicensing
{
    /// <summary>
    /// This class handles licensing internal events passed from the heartbeat thread to
    /// the main UI thread. It should only be constructed from the main UI thread. This
    /// class should never be directly exposed!
    /// </summary>
    internal class frmEventingThreadHandler : Form
    {
        private LicenseManagerCore m_Parent;
        private IContainer components;

        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmEventingThreadHandler(LicenseManagerCore e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Set before InitializeComponent so the parent is in place whenever a notice can
            // arrive.
            m_Parent = e;
            InitializeComponent();
        }

        /// <summary>
        /// This is the main placeholder function called to handle a license lost event from the heartbeat thread
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HandleLicenseLost(ref LicenseLostEventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the heartbeat thread until the UI thread has run the handler, so
                // OnLicenseLost always runs on the thread that created this form. The form's
                // handle must already exist or InvokeRequired reports false and the call runs on
                // the caller's thread.
                Invoke(new HeartbeatReportsLicenseLostDelegate(HandleLicenseLost), new object[] { e });
                return;
            }

            // Reached only on the UI thread, either directly or through the marshalled call above.
            m_Parent.OnLicenseLost(e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool e)
        {
            if (e && components != null)
            {
                components.Dispose();
            }
            base.Dispose(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1, 1);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(1, 1);
            this.MinimumSize = new System.Drawing.Size(1, 1);
            this.Name = "frmEventingThreadHandler";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "License Eventing";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Matches the signature of HandleLicenseLost so that method can be marshalled back to
        /// itself through Invoke.
        /// </summary>
        private delegate void HeartbeatReportsLicenseLostDelegate(ref LicenseLostEventArgs e);
    }
}
