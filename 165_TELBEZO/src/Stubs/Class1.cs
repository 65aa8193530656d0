/*
 * Declares a no-op initializer, add-in command values and a progress event delegate.
 */
namespace Stubs
{
	internal class EmptyHolder
	{
		internal static void Initialize()
		{
		}
	}
}

namespace TELBEZO.RET.ModelCompare
{
	internal enum AddInRevitCommand
	{
		None = 0,
		/// <summary>
		/// Nonzero values are distinct powers of two, each using its own bit.
		/// </summary>
		NewComparison = 1,
		UpdateSelection = 2,
		TakeSnapshot = 4
	}

	internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
