/*
 * Fills a type's public delegate fields at run time: Resolve turns a row number into a type token
 * and resolves the type from ManifestModule. It then binds each field to the method whose token is
 * the field's metadata token plus MethodDefinitionTable. The static constructor sets
 * ManifestModule before Resolve can run.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ModelCompareProxies
{
    internal class DelegateResolver
    {
        /// <summary>
        /// The high byte of a metadata token names its table, so adding a row number gives a full
        /// token; row 5 becomes 0x02000005.
        /// </summary>
        private const int TypeDefinitionTable = 0x02000000;
        private const int MethodDefinitionTable = 0x06000000;

        internal static Module ManifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Resolve(int typeToken)
        {
            Type delegateType = ManifestModule.ResolveType(TypeDefinitionTable + typeToken);
            MethodInfo target;
            foreach (FieldInfo field in delegateType.GetFields())
            {
                target = (MethodInfo)ManifestModule.ResolveMethod(field.MetadataToken + MethodDefinitionTable);
                // The null instance means the fields must be static. CreateDelegate throws if the
                // method does not match the delegate's signature.
                field.SetValue(null, Delegate.CreateDelegate(delegateType, target));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateResolver()
        {
            ModelCompareLoader.ModuleInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateResolver()
        {
            ModelCompareLoader.ModuleInitializer.Initialize();
            ManifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
        }

        internal delegate void ObjectHandler(object o);
    }
}
