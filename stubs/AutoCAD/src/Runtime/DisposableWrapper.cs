// Stand-in for Autodesk.AutoCAD.Runtime.DisposableWrapper (AutoCAD managed wrapper base).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract partial class DisposableWrapper : IDisposable
    {
        [Newtonsoft.Json.JsonIgnore]
        public bool IsDisposed { get; private set; }

        /// <summary>Objects of the stand-in live in the database; disposing a wrapper only marks it.</summary>
        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
