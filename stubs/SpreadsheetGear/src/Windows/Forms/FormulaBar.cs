// Stands in for SpreadsheetGear.Windows.Forms.FormulaBar: the bar above a workbook view showing the active cell's
// address and formula (read-only text boxes here, filled when the bar is attached to a view).
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class FormulaBar : UserControl
    {
        private readonly TextBox address = new TextBox { Dock = DockStyle.Left, Width = 80, ReadOnly = true };
        private readonly TextBox formula = new TextBox { Dock = DockStyle.Fill, ReadOnly = true };

        public FormulaBar()
        {
            Controls.Add(formula);
            Controls.Add(address);
        }

        internal void Show(WorkbookView view)
        {
            address.Text = view.ActiveCell.Address;
            formula.Text = view.ActiveCell.Formula;
        }
    }
}
