/*
 * Holds one logged sheet record as plain mutable data: identifiers, title-block text fields and a
 * timestamp, each exposed through a get/set property over a private field with no validation or
 * change logic. The DocSessionID value and the LogDocument reference are assigned independently,
 * and nothing here keeps them in agreement. Only the constructor does any work, stamping the
 * record with today's date converted to UTC.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSheetDTO
    {
        /// <summary>
        /// Stays Guid.Empty until a caller assigns it; no identifier is generated here.
        /// </summary>
        private Guid id;

        private Guid docSessionId;

        /// <summary>
        /// Defaults to 0 when never assigned, so 0 cannot be told apart from an unset sheet.
        /// </summary>
        private int sheetId;

        /// <summary>
        /// Every string field defaults to null rather than an empty string if never assigned.
        /// </summary>
        private string titleblock;

        private string name;

        private string number;

        /// <summary>
        /// Kept as free text; it is never parsed or checked as a date.
        /// </summary>
        private string issueDate;

        private string designedBy;

        private string drawnBy;

        private string checkedBy;

        private string approvedBy;

        private string scale;

        private string workset;

        private DateTime logDateTime;

        /// <summary>
        /// May be null even when docSessionId is set, since the two are assigned separately.
        /// </summary>
        private LogDocSessionDTO logDocument;

        public Guid ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public Guid DocSessionID
        {
            get
            {
                return docSessionId;
            }
            set
            {
                docSessionId = value;
            }
        }

        public int SheetId
        {
            get
            {
                return sheetId;
            }
            set
            {
                sheetId = value;
            }
        }

        public string Titleblock
        {
            get
            {
                return titleblock;
            }
            set
            {
                titleblock = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public string IssueDate
        {
            get
            {
                return issueDate;
            }
            set
            {
                issueDate = value;
            }
        }

        public string DesignedBy
        {
            get
            {
                return designedBy;
            }
            set
            {
                designedBy = value;
            }
        }

        public string DrawnBy
        {
            get
            {
                return drawnBy;
            }
            set
            {
                drawnBy = value;
            }
        }

        public string CheckedBy
        {
            get
            {
                return checkedBy;
            }
            set
            {
                checkedBy = value;
            }
        }

        public string ApprovedBy
        {
            get
            {
                return approvedBy;
            }
            set
            {
                approvedBy = value;
            }
        }

        public string Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
            }
        }

        public string Workset
        {
            get
            {
                return workset;
            }
            set
            {
                workset = value;
            }
        }

        public DateTime LogDateTime
        {
            get
            {
                return logDateTime;
            }
            set
            {
                logDateTime = value;
            }
        }

        public LogDocSessionDTO LogDocument
        {
            get
            {
                return logDocument;
            }
            set
            {
                logDocument = value;
            }
        }

        /// <summary>
        /// Only the date part of the creation moment is kept, so two records made at different
        /// hours of the same day get the same LogDateTime.
        /// </summary>
        public LogSheetDTO()
        {
            // DateTime.Today is local midnight with Kind Local, and ToUniversalTime shifts it by
            // the machine's offset: at UTC+2 it becomes 22:00 UTC on the previous day, at UTC-5 it
            // becomes 05:00 UTC on the same day.
            logDateTime = DateTime.Today.ToUniversalTime();
        }

    }
}
