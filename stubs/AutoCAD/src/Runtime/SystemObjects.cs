// Stand-in for Autodesk.AutoCAD.Runtime.SystemObjects (AutoCAD's system singletons).
namespace Autodesk.AutoCAD.Runtime
{
    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }
}
