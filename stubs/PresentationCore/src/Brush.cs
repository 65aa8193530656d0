// Stand-in, under Mono only, for System.Windows.Media.Brush (PresentationCore): what a chart series is painted with.
namespace System.Windows.Media
{
    public abstract class Brush
    {
    }
}
