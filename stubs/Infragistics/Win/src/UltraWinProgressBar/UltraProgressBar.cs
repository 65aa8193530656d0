// Replacement for Infragistics.Win.UltraWinProgressBar.UltraProgressBar: a WinForms progress bar.
namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : System.Windows.Forms.ProgressBar
    {
    }
}
