/*
 * Holds one warning record keyed by Guids with string defaults, and converts lists of these
 * records into LogWarningDTO objects. LogWarningSBUpgrader.Upgrade walks the input list in order
 * and copies the warning fields across one by one. It stamps every result with the single session
 * Guid passed in, so the output has the same order and count as the input.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    /// <summary>
    /// Each new instance gets its own Guid.NewGuid() values for Id, DocSessionId and WarningId
    /// until a caller sets them. Strings start as "None" and ElementId as -1, while WarningDateTime
    /// starts at DateTime.MinValue and CheckVal at null.
    /// </summary>
    public class LogWarningSBDTO
    {
        // Id
        private Guid _id = Guid.NewGuid();
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        // foreign key to Log document session
        private Guid _docSessionId = Guid.NewGuid();
        public Guid DocSessionId
        {
            get { return _docSessionId; }
            set { _docSessionId = value; }
        }

        // warning Id
        private Guid _warningId = Guid.NewGuid();
        public Guid WarningId
        {
            get { return _warningId; }
            set { _warningId = value; }
        }

        // Warning severity
        private String _severity = "None";
        public string Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        // warning Description
        private String _description = "None";
        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }


        // element ID
        private int _elementId = -1;
        public int ElementId
        {
            get { return _elementId; }
            set { _elementId = value; }
        }

        // element Name
        private String _elementName = "None";
        public string ElementName
        {
            get { return _elementName; }
            set { _elementName = value; }
        }

        // Element level name
        private String _levelName = "None";
        public string LevelName
        {
            get { return _levelName; }
            set { _levelName = value; }
        }

        // Workset
        private String _workset = "None";
        public string Workset
        {
            get { return _workset; }
            set { _workset = value; }
        }

        // warning date/time
        private DateTime _warningDateTime;
        /// <summary>
        /// This field has no initializer, so it stays DateTime.MinValue until set, and Upgrade
        /// copies that value unchanged.
        /// </summary>
        public DateTime WarningDateTime
        {
            get { return _warningDateTime; }
            set { _warningDateTime = value; }
        }

        // check value
        private String _checkVal;
        public String CheckVal
        {
            get { return _checkVal; }
            set { _checkVal = value; }
        }

        // TELBEZO Log Session which this warning belongs to
        private LogDocSessionDTO _logDocument;
        public LogDocSessionDTO LogDocument
        {
            get { return _logDocument; }
            set { _logDocument = value; }

        }


        // Constructor
        public LogWarningSBDTO()
        {
        }
    }

    public class LogWarningSBUpgrader
    {
        /// <summary>
        /// Returns a new list: an empty input gives an empty list, and a null input throws at the
        /// foreach. Id, CheckVal and LogDocument are not carried over. The record's own
        /// DocSessionId is ignored in favour of guid, so three warnings from any sessions all come
        /// out with DocSessionID equal to guid.
        /// </summary>
        public static List<LogWarningDTO> Upgrade(List<LogWarningSBDTO> oldList, Guid guid)
        {
            List<LogWarningDTO> newList = new List<LogWarningDTO>();
            foreach (var itm in oldList)
            {
                LogWarningDTO itmNew = new LogWarningDTO()
                {
                    DocSessionID = guid,
                    WarningId = itm.WarningId,
                    Severity = itm.Severity,
                    Description = itm.Description,
                    ElementId = itm.ElementId,
                    ElementName = itm.ElementName,
                    LevelName = itm.LevelName,
                    Workset = itm.Workset,
                    WarningDateTime = itm.WarningDateTime
                };
                newList.Add(itmNew);
            }
            return newList;
        }
    }
}
