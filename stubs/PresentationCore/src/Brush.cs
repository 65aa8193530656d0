// Stand-in for PresentationCore's System.Windows.Media.Brush: what an area is painted with (sheet rows keep their background).
namespace System.Windows.Media
{
    public abstract class Brush
    {
    }
}
