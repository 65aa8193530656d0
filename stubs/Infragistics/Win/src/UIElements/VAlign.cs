// Replacement for Infragistics.Win.VAlign: vertical alignment of an element's text.
namespace Infragistics.Win
{
    public enum VAlign { Default, Top, Middle, Bottom }
}
