/*
 * Holds one summary of counts for a document session: an id, the session's id, an event id,
 * eighteen integer counts, the time of the summary and a link to the session object.
 * LogSummarySBUpgrader.Upgrade reads these properties to build a LogSummaryDTO. Each member is a
 * plain field behind a get/set property with no checks, so any int, including a negative one, is
 * stored as given.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSummarySBDTO
    {
        /// <summary>
        /// Upgrade does not read this property, so the record's Id is not carried over to the new
        /// record.
        /// </summary>
        Guid id;
        /// <summary>
        /// Upgrade does not carry this over either; it sets the new record's DocSessionID from its
        /// guid argument instead of from this field.
        /// </summary>
        Guid docSessionId;
        int eventId;

        /// <summary>
        /// Eighteen counters run from here to viewFilterCt. Upgrade copies each one into the
        /// property of the same name, and each stays zero if its setter is never called.
        /// </summary>
        int groupCt;
        int inPlaceCt;
        int unPlacedRoomCt;
        int unenclosedRoomCt;
        int placedRoomCt;
        int unPlacedSpaceCt;
        int unenclosedSpaceCt;
        int placedSpaceCt;
        int levelCt;
        int viewCt;
        int phaseCt;
        int desOptCt;
        int worksetCt;
        int familyCt;
        int instanceCt;
        int unplacedFamilyCt;
        int materialCt;
        int viewFilterCt;
        /// <summary>
        /// Upgrade copies this unchanged into SummaryDateTime. If it is never set, it keeps the
        /// struct default, DateTime.MinValue.
        /// </summary>
        DateTime summaryDateTime;
        /// <summary>
        /// Link to the owning session object. Upgrade does not copy it to the new record.
        /// </summary>
        LogDocSessionDTO logDocument;

        public Guid Id { get { return id; } set { id = value; } }
        public Guid DocSessionId { get { return docSessionId; } set { docSessionId = value; } }
        public int EventId { get { return eventId; } set { eventId = value; } }

        public int GroupCt { get { return groupCt; } set { groupCt = value; } }
        public int InPlaceCt { get { return inPlaceCt; } set { inPlaceCt = value; } }
        public int UnPlacedRoomCt { get { return unPlacedRoomCt; } set { unPlacedRoomCt = value; } }
        public int UnenclosedRoomCt { get { return unenclosedRoomCt; } set { unenclosedRoomCt = value; } }
        public int PlacedRoomCt { get { return placedRoomCt; } set { placedRoomCt = value; } }

        public int UnPlacedSpaceCt { get { return unPlacedSpaceCt; } set { unPlacedSpaceCt = value; } }
        public int UnenclosedSpaceCt { get { return unenclosedSpaceCt; } set { unenclosedSpaceCt = value; } }
        public int PlacedSpaceCt { get { return placedSpaceCt; } set { placedSpaceCt = value; } }
        public int LevelCt { get { return levelCt; } set { levelCt = value; } }
        public int ViewCt { get { return viewCt; } set { viewCt = value; } }

        public int PhaseCt { get { return phaseCt; } set { phaseCt = value; } }
        public int DesOptCt { get { return desOptCt; } set { desOptCt = value; } }
        public int WorksetCt { get { return worksetCt; } set { worksetCt = value; } }
        public int FamilyCt { get { return familyCt; } set { familyCt = value; } }
        public int InstanceCt { get { return instanceCt; } set { instanceCt = value; } }

        public int UnplacedFamilyCt { get { return unplacedFamilyCt; } set { unplacedFamilyCt = value; } }
        public int MaterialCt { get { return materialCt; } set { materialCt = value; } }
        public int ViewFilterCt { get { return viewFilterCt; } set { viewFilterCt = value; } }

        public DateTime SummaryDateTime { get { return summaryDateTime; } set { summaryDateTime = value; } }
        public LogDocSessionDTO LogDocument { get { return logDocument; } set { logDocument = value; } }

        /// <summary>
        /// Leaves every field at its default, so a record is filled one property at a time after it
        /// is created.
        /// </summary>
        public LogSummarySBDTO() { }
    }
}
