/*
 * Wraps the Revit main window handle as a Windows Forms IWin32Window, so it can be passed wherever
 * a window handle is expected. The handle is read once at construction.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace TELBEZO.Revit.Shared;

public class RevitWindowHandle : IWin32Window
{
    private readonly IntPtr _handle;

    public IntPtr Handle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _handle;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RevitWindowHandle(
        UIApplication uiApplication)
    {
        // A null UIApplication throws at once instead of storing a zero handle.
        if (uiApplication == null)
        {
            throw new ArgumentNullException(nameof(uiApplication));
        }

        _handle = uiApplication.MainWindowHandle;
    }
}
