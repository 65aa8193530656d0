using System;
using System.Collections.Generic;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class ElementLog
    {
        /// <summary>
        /// Element data write entry point.
        /// </summary>
        /// <param name="docId">Doc GUID (FK).</param>
        /// <param name="centralFileName">Central file name, net path.</param>
        /// <param name="added">List of added elements.</param>
        /// <param name="deleted">List of deleted elements.</param>
        /// <param name="modified">List of modified elements.</param>
        public static async void Write(Guid docId, string centralFileName,
                                       List<LogElementDTO> added, List<LogElementDTO> deleted, List<LogElementDTO> modified,
                                       bool isWorkshared)
        {
        }
    }
}
