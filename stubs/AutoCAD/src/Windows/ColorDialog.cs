// Stand-in for Autodesk.AutoCAD.Windows.ColorDialog: AutoCAD's colour picker, shown as a plain modal form that the
// host's dialog answers close (OK keeps the colour it was given).
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public class ColorDialog
    {
        public Colors.Color Color { get; set; } = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, 7);
        public bool IncludeByBlockByLayer { get; set; }

        public DialogResult ShowDialog()
        {
            using (var form = new Form { Text = "Select Color", ShowInTaskbar = false })
                return form.ShowDialog();
        }
    }
}
