// FilterWindowForm: the dialog ObjectSelectionHandler opens to choose the objects matchlines avoid (written from its
// caller): it holds the filter view model it is given (the filter settings and the objects picked so far) for the
// category named in its title, and answers OK or Cancel; the caller reads the settings back from the view model.
using System.Drawing;
using System.Windows.Forms;
using TELBEZO.C3D.Shared.ViewModels.Windows;
using TELBEZO.CIM.SheetGenerator.Classes.Models;

namespace TELBEZO.CIM.SheetGenerator.Forms
{
    internal class FilterWindowForm : Form
    {
        private readonly FilterViewModel _dataContext;

        internal FilterWindowForm(FilterViewModel dataContext, MatchlineAvoidObjectCategory category)
        {
            _dataContext = dataContext;
            Text = "Objects to avoid: " + category;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 90);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(140, 50), Size = new Size(80, 28) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(228, 50), Size = new Size(80, 28) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        internal FilterViewModel GetDataContext() => _dataContext;
    }
}
