/*
 * Declares an internal class whose static constructor, instance constructor and Initialize method
 * have empty bodies.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AssemblySupport
{
	internal class AssemblyBootstrap
	{
		private static bool initialized = false;

		/// <summary>
		/// NoInlining keeps a call to this empty method as a real call that the JIT cannot inline
		/// away.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AssemblyBootstrap()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AssemblyBootstrap()
		{
		}
	}
}
