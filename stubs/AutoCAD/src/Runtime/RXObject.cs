// Stand-in for Autodesk.AutoCAD.Runtime.RXObject (AutoCAD runtime base object).
using System;

namespace Autodesk.AutoCAD.Runtime
{
    public abstract class RXObject : DisposableWrapper
    {
        public static RXClass GetClass(Type type) => RXClass.GetClass(type);

        public virtual RXClass GetRXClass() => RXClass.GetClass(GetType());
    }
}
