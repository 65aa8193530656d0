// Stand-in, under Mono only, for System.Windows.Media.Brushes (PresentationCore): the named brushes AutoGrader's chart
// preview paints with.
namespace System.Windows.Media
{
    public static class Brushes
    {
        public static SolidColorBrush White { get; } = new SolidColorBrush(0xFFFFFFFF);

        public static SolidColorBrush CornflowerBlue { get; } = new SolidColorBrush(0xFF6495ED);

        public static SolidColorBrush Yellow { get; } = new SolidColorBrush(0xFFFFFF00);
    }
}
