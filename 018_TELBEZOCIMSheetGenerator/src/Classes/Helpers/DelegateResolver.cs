/*
 * Fills static delegate fields at run time from metadata tokens. The given number selects a type
 * in this assembly's module. Each public field of that type then gets a delegate to a method found
 * from the field's own token.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator.Classes.Helpers
{
	internal class DelegateResolver
	{
		internal static global::System.Reflection.Module ManifestModule;

        static DelegateResolver()
        {
            ManifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResolveDelegates(int typemdt)
        {
            // Fixed offsets are added to the argument here and to each field token below. A token
            // that resolves to nothing throws.
            Type type = ManifestModule.ResolveType(33554432 + typemdt);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.MethodInfo methodInfo = (System.Reflection.MethodInfo)ManifestModule.ResolveMethod(fields[i].MetadataToken + 100663296);
                fields[i].SetValue(null, global::System.Delegate.CreateDelegate(type, methodInfo));
            }
        }

        internal delegate void ObjectHandler(object o);
	}
}
