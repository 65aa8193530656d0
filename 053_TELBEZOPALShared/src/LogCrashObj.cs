using System;
using TELBEZO.PAL.Shared.Infrastructure;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// A crash recorded during one document session.
    /// </summary>
    public class LogCrashObj : BaseChildEntity
    {
        public string UserName { get; set; }
        public string CentralFileName { get; set; }
        public string LocalFileName { get; set; }
        public string RevitVersion { get; set; }
        public int LocalFileSize { get; set; }
        public string Description { get; set; }
    }
}
