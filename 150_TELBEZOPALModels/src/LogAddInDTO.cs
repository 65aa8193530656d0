/*
 * Carries one log entry keyed by Guids: its own ID, the document session it belongs to, a name, a
 * timestamp and an optional LogDocSessionDTO reference. LogAddInUpgrader builds these from
 * LogAddInOldDTO entries and fills only DocSessionID, Name and LogDateTime, so upgraded entries
 * keep ID as Guid.Empty and LogDocument as null.
 */
using System.Runtime.CompilerServices;
using System;
namespace TELBEZO.PAL.Models
{
    public class LogAddInDTO
    {
        /// <summary>
        /// Defaults to Guid.Empty; no new Guid is generated here, so callers must assign one.
        /// </summary>
        private Guid id;
        private Guid docSessionId;
        private string name;
        private DateTime logDateTime;
        /// <summary>
        /// This object reference sits alongside DocSessionID; nothing here keeps the two in
        /// agreement, and it is null until assigned.
        /// </summary>
        private LogDocSessionDTO logDocument;
        public Guid ID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                id = value;
            }
        }

        public Guid DocSessionID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return docSessionId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                docSessionId = value;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// The upgrade copies this value unchanged from the old entry.
        /// </summary>
        public DateTime LogDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return logDateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                logDateTime = value;
            }
        }

        public LogDocSessionDTO LogDocument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return logDocument;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                logDocument = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogAddInDTO()
        {
        }
    }
}
