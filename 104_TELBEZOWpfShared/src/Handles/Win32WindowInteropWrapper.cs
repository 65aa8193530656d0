/*
 * Exposes a raw handle, a WPF Window or a WinForms Form through the WPF interop IWin32Window
 * interface. The handle is read and stored in the constructor, so later changes to the source are
 * not seen.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Interop;

namespace TELBEZO.Wpf.Shared.Handles;

public class Win32WindowInteropWrapper : IWin32Window
{
    private readonly nint BackingHandle;

    public nint Handle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return BackingHandle;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Win32WindowInteropWrapper(nint handle)
    {
        BackingHandle = handle;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Win32WindowInteropWrapper(Window window)
    {
        BackingHandle = new WindowInteropHelper(window).Handle;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Win32WindowInteropWrapper(System.Windows.Forms.Form form)
    {
        // Reading Form.Handle creates the form's native window if it does not exist yet.
        BackingHandle = form.Handle;
    }
}
