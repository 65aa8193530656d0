/*
 * Empty WPF application class whose constructor does no setup.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader
{
	public class App : Application
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public App()
		{
		}
	}
}
