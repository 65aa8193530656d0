/*
 * NoInlining keeps each member a real call that the JIT does not inline.
 */
using System.Runtime.CompilerServices;

namespace LabelGenieRuntime
{
	internal class RuntimeHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeHelper()
		{
		}

		/// <summary>
		/// A first call runs the static constructor before this body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		private static bool initialized;
	}
}
