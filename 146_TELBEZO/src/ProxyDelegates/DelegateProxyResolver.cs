/*
 * Binds delegates at run time: a type picked by metadata row is resolved in this assembly's
 * module, and each public field gets a delegate of that type, bound to a method resolved from the
 * field's own token.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using ObfuscatorRuntime;

namespace ProxyDelegates
{
	internal class DelegateProxyResolver
	{
		internal delegate void ProxyDelegate(object o);

		internal static Module ManifestModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeProxyDelegates(int typemdt)
		{
			Type type = ManifestModule.ResolveType(0x2000000 + typemdt, null, null);
			FieldInfo[] fields = type.GetFields();
			foreach (FieldInfo fieldInfo in fields)
			{
				// Field token 0x04000005 plus 0x06000000 gives 0x0A000005, the MemberRef row with
				// the same index.
				MethodInfo methodInfo = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296, null, null);

				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateProxyResolver()
		{
			RuntimeGuard.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateProxyResolver()
		{
			RuntimeGuard.Initialize();
			// Set in the static constructor so ManifestModule is ready before
			// InitializeProxyDelegates resolves anything.
			ManifestModule = typeof(DelegateProxyResolver).Assembly.ManifestModule;
		}
	}
}
