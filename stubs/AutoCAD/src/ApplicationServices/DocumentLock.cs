// Stand-in for Autodesk.AutoCAD.ApplicationServices.DocumentLock (nothing to lock in the stand-in).
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }
}
