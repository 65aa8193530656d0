/*
 * Defines a warning summary in two shapes, one keyed by Guids and an older one keyed by ints, plus
 * a converter from the old shape to the new. LogWarningSummaryUpgrader.Upgrade reads each old
 * summary in order and builds a new one that keeps the description, element ids and time. The int
 * keys are dropped: the new ID comes from the new object's own Guid initializer and DocSessionID
 * from the guid argument.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class LogWarningSummaryDTO
    {
        // Id
        private Guid _id = Guid.NewGuid();
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        // foreign key to Log document session
        private Guid _docSessionId = Guid.NewGuid();
        public Guid DocSessionID
        {
            get { return _docSessionId; }
            set { _docSessionId = value; }
        }

        // warning Description
        private String _description;
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        // warning element ids
        private String _elementIds;
        public String ElementIds
        {
            get { return _elementIds; }
            set { _elementIds = value; }
        }

        // warning date/time
        private DateTime _logDateTime;
        public DateTime LogDateTime
        {
            get { return _logDateTime; }
            set { _logDateTime = value; }
        }

        // TELBEZO Log Session which this warning belongs to
        private LogDocSessionDTO _logDocument;
        public LogDocSessionDTO LogDocument
        {
            get { return _logDocument; }
            set { _logDocument = value; }

        }

        // Constructor
        public LogWarningSummaryDTO()
        {
        }
    }

    /// <summary>
    /// Both int keys start at -1 until assigned, whereas the Guid-keyed summary starts each key
    /// with Guid.NewGuid().
    /// </summary>
    public class LogWarningSummaryOldDTO
    {
        // int Id
        private int _id = -1;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        // foreign key to Log document session
        private int _docSessionId = -1;
        public int DocSessionID
        {
            get { return _docSessionId; }
            set { _docSessionId = value; }
        }

        // warning Description
        private String _description;
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        // warning element ids
        private String _elementIds;
        public String ElementIds
        {
            get { return _elementIds; }
            set { _elementIds = value; }
        }

        // warning date/time
        private DateTime _logDateTime;
        public DateTime LogDateTime
        {
            get { return _logDateTime; }
            set { _logDateTime = value; }
        }

        // TELBEZO Log Session which this warning belongs to
        private LogDocSessionDTO _logDocument;
        public LogDocSessionDTO LogDocument
        {
            get { return _logDocument; }
            set { _logDocument = value; }

        }

        // Constructor
        public LogWarningSummaryOldDTO()
        {
        }
    }

    public class LogWarningSummaryUpgrader
    {
        /// <summary>
        /// A null oldList throws at the foreach, and an empty one returns an empty list.
        /// LogDocument is not copied, so each result starts with it null. For example, two old rows
        /// with ID 5 and 6 and DocSessionID 1 become two rows with distinct fresh ID Guids, both
        /// with DocSessionID equal to guid.
        /// </summary>
        public static List<LogWarningSummaryDTO> Upgrade(List<LogWarningSummaryOldDTO> oldList, Guid guid)
        {
            List<LogWarningSummaryDTO> newList = new List<LogWarningSummaryDTO>();
            foreach (var itm in oldList)
            {
                LogWarningSummaryDTO itmNew = new LogWarningSummaryDTO()
                {
                    DocSessionID = guid,
                    Description = itm.Description,
                    ElementIds = itm.ElementIds,
                    LogDateTime = itm.LogDateTime,
                };
                newList.Add(itmNew);
            }
            return newList;
        }
    }
}
