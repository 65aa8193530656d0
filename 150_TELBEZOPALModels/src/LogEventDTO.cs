/*
 * Carries one logged event as settable properties with no logic of its own: identifiers, event and
 * view details, open and edit counts for each workset category, timing, and a linked
 * LogDocSessionDTO.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogEventDTO
    {
        #region Event Info

        public Guid ID { get; set; }

        /// <summary>
        /// DocSessionID and LogDocument are set independently, so nothing in this class keeps them
        /// in step.
        /// </summary>
        public Guid DocSessionID { get; set; }
        public int EventId { get; set; }
        public string EventType { get; set; }
        public string EventName { get; set; }
        public string ViewName { get; set; }
        public int OpenViewCt { get; set; }
        public int ActionCt { get; set; }

        public string ActiveWorksetName { get; set; }
        #endregion

        #region Workset results
        /// <summary>
        /// Each workset category has an open and an edit counter, and every counter reads zero
        /// until it is set.
        /// </summary>
        public int FamilyWorksetOpenCt { get; set; }
        public int FamilyWorksetEditCt { get; set; }
        public int StandardWorksetOpenCt { get; set; }
        public int StandardWorksetEditCt { get; set; }
        public int UserWorksetOpenCt { get; set; }
        public int UserWorksetEditCt { get; set; }
        public int ViewWorksetOpenCt { get; set; }
        public int ViewWorksetEditCt { get; set; }
        #endregion

        public DateTime EventDateTime { get; set; }
        public double EventDuration { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
    }
}
