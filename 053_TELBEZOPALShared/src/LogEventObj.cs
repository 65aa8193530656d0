using System;
using TELBEZO.PAL.Shared.Infrastructure;

namespace TELBEZO.PAL.Shared
{
    /// <summary>
    /// A view or model event recorded during one document session.
    /// </summary>
    public class LogEventObj : BaseChildEntity
    {
        public int EventId { get; set; }
        public string EventType { get; set; }
        public string EventName { get; set; }
        public string ViewName { get; set; }
        public int? ViewId { get; set; }
        public int OpenViewCt { get; set; }
        public double EventDuration { get; set; }
        public int ActionCt { get; set; }
        public string ActiveWorksetName { get; set; }
        public int? FamilyWorksetOpenCt { get; set; }
        public int? FamilyWorksetEditCt { get; set; }
        public int? StandardWorksetOpenCt { get; set; }
        public int? StandardWorksetEditCt { get; set; }
        public int? UserWorksetOpenCt { get; set; }
        public int? UserWorksetEditCt { get; set; }
        public int? ViewWorksetOpenCt { get; set; }
        public int? ViewWorksetEditCt { get; set; }
    }
}
