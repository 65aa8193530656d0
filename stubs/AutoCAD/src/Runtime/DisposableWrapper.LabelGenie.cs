// Stand-in for Autodesk.AutoCAD.Runtime.DisposableWrapper: the native object behind a wrapper; the stand-in's objects
// have none (IntPtr.Zero), so a call into AutoCAD's own libraries with it fails as outside AutoCAD (LabelGenie).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract partial class DisposableWrapper
    {
        [Newtonsoft.Json.JsonIgnore]
        public IntPtr UnmanagedObject => IntPtr.Zero;
    }
}
