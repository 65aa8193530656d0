/*
 * An empty class whose constructors and Initialize are marked NoInlining, so each call to them
 * stays a real call rather than being inlined.
 */
using System.Runtime.CompilerServices;

namespace ModuleSupport
{
	internal class ModuleGuard
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleGuard()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleGuard()
		{
		}

		private static bool initialized;
	}
}
