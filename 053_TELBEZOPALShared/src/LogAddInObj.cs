using System;
using TELBEZO.PAL.Shared.Infrastructure;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// An add-in loaded during one document session.
    /// </summary>
    public class LogAddInObj : BaseChildEntity
    {
        public string Name { get; set; }
    }
}
