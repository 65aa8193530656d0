/*
 * Fills the static fields of a delegate type with delegates resolved from metadata tokens in this
 * assembly's manifest module. The static constructor captures that module after calling
 * XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.FCILPILKANJMCNCPBKDOPDIBPKIJPJIILGEK.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DelegateSupport
{
	internal class DelegateResolver
	{
		internal static Module ManifestModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateResolver()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.FCILPILKANJMCNCPBKDOPDIBPKIJPJIILGEK();
			ManifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeDelegates(int typemdt)
		{
			// 0x02000000 is the TypeDef table prefix, so typemdt is a TypeDef row number.
			Type type = ManifestModule.ResolveType(0x2000000 + typemdt);
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				// A field token carries the 0x04000000 prefix, so adding 0x06000000 yields a
				// MemberRef token (0x0A) with the field's row number.
				MethodInfo methodInfo = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 0x6000000);
                // A null target means the fields are static, and each one receives a delegate of
                // the resolved type.
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateResolver()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.FCILPILKANJMCNCPBKDOPDIBPKIJPJIILGEK();
		}

		internal delegate void ObjectHandler(object o);
	}
}
