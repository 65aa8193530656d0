namespace TELBEZO.RET.SheetAssistant.Runtime
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    internal class DelegateBinder
    {
        internal static Module ManifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void BindDelegates(int typemdt)
        {
            // ResolveType needs a full token, so the row number is added to a fixed base.
            Type a = ManifestModule.ResolveType(33554432 + typemdt);
            FieldInfo[] array = a.GetFields();
            foreach (FieldInfo e in array)
            {
                // Each field's token, shifted by a fixed offset, must match a method. Otherwise
                // ResolveMethod throws.
                MethodInfo g = (MethodInfo)ManifestModule.ResolveMethod(e.MetadataToken + 100663296);
                // Fields are static, so the target is null. Type a is also used as the delegate
                // type.
                e.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(a, g));
            }
        }

        static DelegateBinder()
        {
            ManifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }

        internal delegate void ObjectHandler(object o);
    }
}
