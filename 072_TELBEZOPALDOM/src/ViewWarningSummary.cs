/*
 * Extends LogWarningSummary with a user name and a project id that may be null.
 */
using System;

namespace TELBEZO.PAL.DOM
{
    public class ViewWarningSummary : LogWarningSummary
    {
        public Guid? ProjectId { get; set; }
        public string UserName { get; set; }
    }
}
