// Replacement for Infragistics.Win.Appearance: the colours and text settings of a UI element.
using System.Drawing;

namespace Infragistics.Win
{
    public partial class Appearance
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color BackColor2 { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public string TextHAlignAsString { get; set; } = "Default";
        public TextTrimming TextTrimming { get; set; }
    }
}
