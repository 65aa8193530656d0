using System.Diagnostics;

namespace TELBEZO.RET.BIMAutomation.Api
{
	/// <summary>
	/// Because the Revit API is single-threaded and only one instance of an add-in can be started per Revit instance,
	/// the BIM Automation API instance creates a unique port based on the current process ID.
	/// </summary>
	/// <remarks>
	/// https://stackoverflow.com/a/15978387/4637974
	/// </remarks>
	internal class BimAutomationApiPortBuilder
	{
		/// <summary>
		/// Turns the process ID into a port. Example: ID 1234567 is cut to 12345, then 10 is added,
		/// giving 12355. ID 65530 gives 65540, which is over 65535 and becomes 31076. Two processes
		/// can still end up with the same port.
		/// </summary>
		internal int Build()
		{
			var processId = Process.GetCurrentProcess().Id;

			// Shorter port numbers
			if ( processId.ToString().Length > 5 )
				processId = int.Parse( processId.ToString().Substring( 0, 5 ) );

			// Avoid TCP Port collisions
			processId += 10;

			// Catch TCP port boundary
			return processId > 65535
				? processId - 34464
				: processId;
		}
	}
}
