// Stand-in for Autodesk.AutoCAD.Windows.Window: AutoCAD's main window (the host has none on screen).
using System;

namespace Autodesk.AutoCAD.Windows
{
    public class Window
    {
        public IntPtr Handle => IntPtr.Zero;
    }
}
