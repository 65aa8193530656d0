/*
 * Derives a port number from the current process id, so that separately running processes get
 * different ports without coordinating. The id is cut to at most its first five digits, raised by
 * 10, and lowered by 34464 when it passes 65535.
 */
using System.Diagnostics;

namespace TELBEZO.RET.BIMAutomation.Api;

/// <summary>
/// Build the BIM API Port number.
/// </summary>
internal class BimAutomationApiPortBuilder
{
    /// <summary>
    /// Build a port number based off the current processes Id.
    /// </summary>
    /// <remarks>
    /// Add 10 so it is not confused with any other BIM API.
    /// </remarks>
    internal int Build()
    {
        var processId =
            Process.GetCurrentProcess()
                .Id;

        // For example, id 1234567 has seven digits and becomes 12345, and then 12355 after the
        // offset below.
        if (processId.ToString()
                .Length > 5)
        {
            processId = int.Parse(
                processId.ToString()
                    .Substring(0, 5));
        }

        processId += 10;

        // For example, id 70000 becomes 70010 after the offset and is returned as 70010 - 34464 =
        // 35546.
        if (processId > 65535)
        {
            return processId - 34464;
        }

        return processId;
    }
}
