/*
 * Declares an entry point for element-change logging that takes a document id, central file name,
 * lists of added, deleted and modified element records, and the workshared flag.
 */
using Autodesk.Revit.DB;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.ProjectActivityLogger
{
    internal static class ElementLog
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async void Write(Guid docId, string centralFname, List<LogElementDTO> added, List<LogElementDTO> deleted, List<LogElementDTO> modified, Boolean isWorkshared)
        {
        }


    }
}
