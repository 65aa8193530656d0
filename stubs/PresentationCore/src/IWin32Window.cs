// Stand-in for PresentationCore's System.Windows.Interop.IWin32Window: a window handle (the point file converter's
// Common names it in a signature).
namespace System.Windows.Interop
{
    public interface IWin32Window
    {
        IntPtr Handle { get; }
    }
}
