// Stand-in for PresentationCore's System.Windows.Visibility: whether an element is shown (the shared WPF library's view
// models keep one for their progress bar, cancel button and licensing command).
namespace System.Windows
{
    public enum Visibility : byte
    {
        Visible,
        Hidden,
        Collapsed
    }
}
