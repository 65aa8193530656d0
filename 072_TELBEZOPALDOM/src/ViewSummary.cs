/*
 * Extends LogSummary with a user name and a project id that may be null.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class ViewSummary : LogSummary
    {
        public Guid? ProjectId { get; set; }
        public string UserName { get; set; }
    }
}
