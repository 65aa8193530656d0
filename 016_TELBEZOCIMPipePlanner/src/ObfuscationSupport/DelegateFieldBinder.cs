namespace ObfuscationSupport
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ObfuscationRuntime;

    internal class DelegateFieldBinder
    {
        internal delegate void ObjectCallback(object o);

        internal static Module ManifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateFieldBinder()
        {
            RuntimeInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typemdt)
        {
            // Adding 0x2000000 turns a TypeDef row number into a full metadata token; row 5 gives
            // 0x02000005.
            Type type = ManifestModule.ResolveType(0x2000000 + typemdt);
            foreach (FieldInfo fieldInfo in type.GetFields())
            {
                // A field token (0x04xxxxxx) plus 0x06000000 lands in the MemberRef table
                // (0x0Axxxxxx), so each field's row number must match the row of its target method
                // reference.
                MethodInfo method = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                // The null target means every field of the type must be static.
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateFieldBinder()
        {
            // Start-up runs before the module is cached, so it is complete before any binding
            // call.
            RuntimeInitializer.Initialize();
            ManifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }
    }
}
