// Part of the AutoCAD stand-in (no AutoCAD counterpart): base for stand-in objects whose Dispose does work.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract class DisposableWrapperBase : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
            OnDispose();
        }

        protected abstract void OnDispose();
    }
}
