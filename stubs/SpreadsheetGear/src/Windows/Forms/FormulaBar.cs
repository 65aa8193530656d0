// Stands in for SpreadsheetGear.Windows.Forms.FormulaBar: the bar above a workbook view showing the active cell's
// formula; here a text box.
namespace SpreadsheetGear.Windows.Forms
{
    public class FormulaBar : System.Windows.Forms.TextBox
    {
    }
}
