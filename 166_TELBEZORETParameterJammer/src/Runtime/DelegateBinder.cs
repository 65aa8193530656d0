/*
 * Fills each public field of a resolved type with a delegate to a method that is looked up by
 * metadata token in this assembly's manifest module.
 */
using System;
using System.Reflection;

namespace TELBEZO.RET.ParameterJammer.Runtime
{
	internal class DelegateBinder
	{
		internal delegate void ObjectCallback(object value);

		internal static Module ManifestModule;

		internal static void BindDelegates(int typeToken)
		{
			// The resolved type is also used as the delegate type passed to CreateDelegate.
			Type type = ManifestModule.ResolveType(33554432 + typeToken);
			foreach (FieldInfo field in type.GetFields())
			{
				MethodInfo method = (MethodInfo)ManifestModule.ResolveMethod(field.MetadataToken + 100663296);
				field.SetValue(null, Delegate.CreateDelegate(type, method));
			}
		}

		public DelegateBinder()
		{
		}

		/// <summary>
		/// The static constructor runs before BindDelegates, so ManifestModule is always set before
		/// first use.
		/// </summary>
		static DelegateBinder()
		{
			ManifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
		}
	}
}
