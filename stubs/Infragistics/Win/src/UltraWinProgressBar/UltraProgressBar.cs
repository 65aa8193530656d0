// Replacement for Infragistics.Win.UltraWinProgressBar.UltraProgressBar: a WinForms progress bar.
namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : System.Windows.Forms.ProgressBar
    {
        /// <summary>Moves the bar on by the amount (not past its maximum).</summary>
        public void IncrementValue(int amount) => Increment(amount);
    }
}
