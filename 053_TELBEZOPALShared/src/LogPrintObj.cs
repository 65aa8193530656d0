using System;
using TELBEZO.PAL.Shared.Infrastructure;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// A print job sent during one document session.
    /// </summary>
    public class LogPrintObj : BaseChildEntity
    {
        public int JobId { get; set; }
        public string UserName { get; set; }
        public string Printed { get; set; }
        public string Failed { get; set; }
        public int PrintCt { get; set; }
        public int FailCt { get; set; }
        public DateTimeOffset JobStart { get; set; }
        public DateTimeOffset JobEnd { get; set; }
    }
}
