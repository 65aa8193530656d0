/*
 * Holds one logged record linking a view id to a sheet within a document session, with a timestamp
 * and optional references to the parent session and sheet records, all as unguarded get/set
 * properties. The scalar DocSessionID and SheetId are not tied to the LogDocument and LogSheet
 * references, so callers must set both sides themselves. The constructor stamps the record with
 * today's date in UTC.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogSheetViewDTO
    {
        private Guid id;

        private Guid docSessionId;

        private int sheetId;

        /// <summary>
        /// Defaults to 0 when never assigned.
        /// </summary>
        private int viewId;

        private DateTime logDateTime;

        private LogDocSessionDTO logDocument;

        /// <summary>
        /// Nothing checks that this sheet's SheetId or DocSessionID match the values stored on this
        /// record.
        /// </summary>
        private LogSheetDTO logSheet;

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

        public int ViewId
        {
            get
            {
                return viewId;
            }
            set
            {
                viewId = value;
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

        public LogSheetDTO LogSheet
        {
            get
            {
                return logSheet;
            }
            set
            {
                logSheet = value;
            }
        }

        public LogSheetViewDTO()
        {
            // As in LogSheetDTO, this is the UTC instant of local midnight, not the moment of
            // creation, so it can fall on the previous UTC day at positive offsets.
            logDateTime = DateTime.Today.ToUniversalTime();
        }

    }
}
