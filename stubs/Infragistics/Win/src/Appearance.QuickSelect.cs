// Replacement for Infragistics.Win.Appearance (members QuickSelect sets): the image shown with an element.
namespace Infragistics.Win
{
    public partial class Appearance
    {
        public object Image { get; set; }
    }
}
