namespace TELBEZO.RET.SheetAssistant.Classes
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    // Custom ComboBox which stretches to fit the Combo
    internal class StretchingComboBox : ComboBox
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Size MeasureOverride(Size a)
        {
            // Measures with the current rendered width instead of the offered width. On the first
            // pass ActualWidth is still 0.
            return base.MeasureOverride(new Size(ActualWidth, a.Height));
        }
    }
}
