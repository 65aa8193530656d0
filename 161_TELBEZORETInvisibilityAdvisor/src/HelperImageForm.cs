using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Shows a help picture in a window of its size.
    /// </summary>
    internal class HelperImageForm : Form
    {
        internal HelperImageForm(Image image)
        {
            Text = "Help";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = image.Size;
            Controls.Add(new PictureBox { Image = image, Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom });
        }
    }
}
