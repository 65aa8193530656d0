/*
 * Static initialization entry point whose Initialize body is empty, so calling it does nothing.
 */
using System.Windows.Forms;


using System.Runtime.CompilerServices;
using System.Security.Principal;


namespace Initialization
{	
	internal class InitializationHelper
	{
		static bool initialized = false;

		/// <summary>
		/// NoInlining keeps Initialize as a real call rather than merged into callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}
	}
}
