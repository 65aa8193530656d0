// Stand-in, under Mono only, for System.Windows.Media.SolidColorBrush (PresentationCore): a brush of one colour, kept as
// its ARGB value.
namespace System.Windows.Media
{
    public sealed class SolidColorBrush : Brush
    {
        internal SolidColorBrush(uint argb) { Argb = argb; }

        internal uint Argb { get; }
    }
}
