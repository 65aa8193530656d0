// Replacement for Infragistics.Win.Appearance.TextHAlign (ModelCompare): the horizontal alignment of the text, kept with
// its name in TextHAlignAsString.
namespace Infragistics.Win
{
    public enum HAlign { Default, Left, Center, Right }

    public partial class Appearance
    {
        public HAlign TextHAlign
        {
            get => System.Enum.TryParse(TextHAlignAsString, out HAlign value) ? value : HAlign.Default;
            set => TextHAlignAsString = value.ToString();
        }
    }
}
