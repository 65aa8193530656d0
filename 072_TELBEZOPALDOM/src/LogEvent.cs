/*
 * Plain data record for one logged event, extending BaseChildEntity with identifiers, view
 * details, a duration, action counts and per-category workset counts.
 */
namespace TELBEZO.PAL.DOM
{
    public class LogEvent : BaseChildEntity
    {
        public LogEvent()
        {
        }

        public int EventId { get; set; }
        public string EventType { get; set; }
        public string EventName { get; set; }
        public string ViewName { get; set; }
        /// <summary>
        /// Nullable, so an event may have no view id.
        /// </summary>
        public int? ViewId { get; set; }
        public int OpenViewCt { get; set; }
        public double EventDuration { get; set; }
        public int ActionCt { get; set; }
        public string ActiveWorksetName { get; set; }
        /// <summary>
        /// All the workset open and edit counts are nullable, so a missing count stays distinct
        /// from zero.
        /// </summary>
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
