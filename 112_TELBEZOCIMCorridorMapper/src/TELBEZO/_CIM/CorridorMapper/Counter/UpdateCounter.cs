/*
 * Resolves a type from typemdt plus a fixed offset. It then sets each public static field of that
 * type to a delegate of the same type, bound to the method at the field's token plus another
 * offset, resolved from the assembly's manifest module.
 */
using System;
using System.Reflection;

namespace TELBEZO._CIM.CorridorMapper.Counter
{
    class UpdateCounter
    {
        internal static Module ManifestModule;
        internal static void BindDelegateFields(int typemdt)
        {
            Type type = ManifestModule.ResolveType(33554432 + typemdt);
            foreach (FieldInfo field in type.GetFields())
            {
                MethodInfo method = (MethodInfo)ManifestModule.ResolveMethod(field.MetadataToken + 100663296);
                field.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }
        public UpdateCounter()
        { }

        static UpdateCounter()
        {
            ManifestModule = typeof(UpdateCounter).Assembly.ManifestModule;
        }
        internal delegate void ObjectCallback(object o);
    }
}
