// Stand-in for Autodesk.AutoCAD.DatabaseServices.SubentityId: a part of an entity (Null: the whole entity).
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct SubentityId
    {
        public SubentityId(SubentityType type, IntPtr index) { Type = type; IndexPtr = index; }

        public SubentityType Type { get; }
        public IntPtr IndexPtr { get; }
    }
}
