/*
 * A small WinForms window whose only control is a picture box, exposed through the internal
 * ImageView field so an image can be shown in it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.Revit.FileReader
{
    internal class DebugWindow : Form
    {
        public DebugWindow()
        {
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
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
            ImageView = new PictureBox();
            ((ISupportInitialize)ImageView).BeginInit();
            SuspendLayout();
            ImageView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ImageView.Location = new Point(4, 4);
            ImageView.Name = "PictureBox1";
            ImageView.Size = new Size(280, 257);
            ImageView.TabIndex = 0;
            ImageView.TabStop = false;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(288, 266);
            Controls.Add(ImageView);
            Name = "DebugWindow";
            Text = "DebugWindow";
            ((ISupportInitialize)ImageView).EndInit();
            ResumeLayout(false);
        }

        private IContainer components;

        /// <summary>
        /// Anchored on all four sides, the picture box keeps a 4-pixel margin and resizes with the
        /// window.
        /// </summary>
        internal PictureBox ImageView;
    }
}
