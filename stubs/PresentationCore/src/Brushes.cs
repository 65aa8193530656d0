// Stand-in for PresentationCore's System.Windows.Media.Brushes: the named brushes the callers paint rows with.
namespace System.Windows.Media
{
    public static class Brushes
    {
        public static SolidColorBrush White { get; } = new SolidColorBrush("White");
    }
}
