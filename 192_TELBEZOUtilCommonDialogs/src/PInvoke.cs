/*
 * Native declarations for the shell folder-browse dialog. SHBrowseForFolder takes a BROWSEINFO,
 * whose lpfn callback receives dialog messages, and returns a PIDL. SHGetPathFromIDList turns that
 * PIDL into a file-system path. The shell allocator obtained through SHGetMalloc is the IMalloc
 * that releases shell-allocated PIDLs.
 */
namespace TELBEZO.Util.CommonDialogs
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    internal static class PInvoke
    {
        /// <summary>
        /// Native code calls this delegate while the dialog is open, so the delegate instance must
        /// stay reachable until SHBrowseForFolder returns.
        /// </summary>
        public delegate int BrowseFolderCallbackProc(IntPtr hwnd, int msg, IntPtr lParam, IntPtr lpData);

        /// <summary>
        /// Field order must match the native BROWSEINFO, since Sequential layout maps fields by
        /// position. As a class it is passed by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
        public class BROWSEINFO
        {
            public IntPtr hwndOwner;
            public IntPtr pidlRoot;
            /// <summary>
            /// Caller-allocated buffer the shell writes the display name into; it must hold at
            /// least MAX_PATH characters.
            /// </summary>
            public IntPtr pszDisplayName;
            public string lpszTitle;
            public int ulFlags;
            public PInvoke.BrowseFolderCallbackProc lpfn;
            public IntPtr lParam;
            public int iImage;
        }

        /// <summary>
        /// Standard IMalloc IID. Methods must keep vtable order, and PreserveSig returns raw
        /// results without HRESULT-to-exception translation.
        /// </summary>
        [Guid("00000002-0000-0000-c000-000000000046"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), SuppressUnmanagedCodeSecurity]
        public interface IMalloc
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            IntPtr Alloc(int cb);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            IntPtr Realloc(IntPtr pv, int cb);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            void Free(IntPtr pv);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            int GetSize(IntPtr pv);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            int DidAlloc(IntPtr pv);
            [MethodImpl(MethodImplOptions.PreserveSig)]
            void HeapMinimize();
        }

        [SuppressUnmanagedCodeSecurity]
        internal static class Shell32
        {
            [DllImport("shell32.dll", CharSet=CharSet.Auto)]
            public static extern IntPtr SHBrowseForFolder([In] PInvoke.BROWSEINFO lpbi);
            [DllImport("shell32.dll", CharSet=CharSet.Auto)]
            public static extern bool SHGetPathFromIDList(IntPtr pidl, IntPtr pszPath);
            [DllImport("shell32.dll")]
            public static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, ref IntPtr lppidl);
            [DllImport("shell32.dll")]
            public static extern int SHGetMalloc([Out, MarshalAs(UnmanagedType.LPArray)] PInvoke.IMalloc[] lpMalloc);
        }

        internal static class User32
        {
            [DllImport("user32.dll", CharSet=CharSet.Auto)]
            public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, string lParam);
            [DllImport("user32.dll", CharSet=CharSet.Auto)]
            public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);
            [DllImport("user32.dll", SetLastError=true)]
            public static extern IntPtr FindWindowEx(HandleRef hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);
            [DllImport("user32.dll", SetLastError=true)]
            public static extern bool SetWindowText(IntPtr hWnd, string lpString);
        }
    }
}
