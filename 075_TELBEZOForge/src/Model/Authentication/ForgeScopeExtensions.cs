/*
 * Turns enum values into scope strings: an enum field tagged with ForgeScopeAttribute yields its
 * Scope text, and any other field yields its plain name. The array overload converts each element
 * through the single-value overload and joins the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace TELBEZO.Forge.Model.Authentication
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
	public class ForgeScopeAttribute : Attribute 
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ForgeScopeAttribute(String val)
		{
			this.Scope = val;
		}
		public virtual String Scope { get; set; }
		}

		public static class ForgeScopeExtensions
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public static String AsString<T>(this T me) where T : struct
		{
			Type type = me.GetType();
			if (!type.IsEnum) throw new ArgumentException("ForgeScopeExtensions.AsString can only be used for enums", "ire");
			// A combined flags value such as "A, B" matches no single member, so no attribute is
			// found and the name text is returned.
			MemberInfo[] members = type.GetMember(me.ToString());
			if (members != null && members.Length > 0)
			{
				var attributes = members[0].GetCustomAttributes(typeof(ForgeScopeAttribute), false);
				if (attributes != null && attributes.Length > 0) return ((ForgeScopeAttribute)attributes[0]).Scope;
			}
			return me.ToString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static String AsString<T>(this T[] me) where T : struct
		{
			var out_list = new List<String>();

			foreach (T x in me)
			{
				out_list.Add(AsString<T>(x));
			}

			// Two values tagged "x" and "y" give "x y", and an empty array gives an empty string.
			return String.Join(" ", out_list.ToArray());
		}
	}

}
