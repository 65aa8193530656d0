using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace RuntimeBinding
{
	/// <summary>
	/// Fills each static delegate field of a type with a delegate to a method, found by metadata
	/// token.
	/// </summary>
	internal class DelegateFieldBinder
	{
		internal static Module manifestModule;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindDelegates(int typemdt)
		{
			// 33554432 is 0x02000000, the TypeDef token table, so typemdt is a row number.
			Type type = DelegateFieldBinder.manifestModule.ResolveType(33554432 + typemdt);
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				// Changes a field token (0x04) into a method token (0x06) with the same row
				// number, so each field pairs with the method in its row.
				MethodInfo method = (MethodInfo)DelegateFieldBinder.manifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateFieldBinder()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateFieldBinder()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
			DelegateFieldBinder.manifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
		}

		internal delegate void ObjectCallback(object o);
	}
}
