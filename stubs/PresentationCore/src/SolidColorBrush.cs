// Stand-in for PresentationCore's System.Windows.Media.SolidColorBrush: a brush of one colour, named here by that colour.
namespace System.Windows.Media
{
    public sealed class SolidColorBrush : Brush
    {
        internal SolidColorBrush(string colour) { Colour = colour; }

        internal string Colour { get; }

        public override string ToString() => Colour;
    }
}
