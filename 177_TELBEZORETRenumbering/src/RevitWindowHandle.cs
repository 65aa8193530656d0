/*
 * Exposes the Revit main window handle through IWin32Window, so WinForms can use Revit's window as
 * the owner of a dialog.
 */
#region Namespaces

using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;

#endregion

namespace TELBEZO.RET.Renumbering
{
  using System.Runtime.CompilerServices;

  internal class RevitWindowHandle : IWin32Window
  {
    private readonly IntPtr _hwnd;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal RevitWindowHandle(UIApplication app)
    {
      if (app == null)
      {
        throw new ArgumentNullException(EncodedStrings.Get(7000));
      }

      // The handle is read once, at construction, and is not refreshed afterwards.
      this._hwnd = app.MainWindowHandle;
    }

    public IntPtr Handle
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._hwnd;
      }
    }
  }
}
