/*
 * Holds a log entry in an earlier shape that keys the entry and its document session by integers
 * instead of Guids. It is the input to LogAddInUpgrader, which reads only Name and LogDateTime
 * from each entry. The integer ID, the integer DocSessionID and LogDocument are dropped, and the
 * session is replaced by one Guid for the whole list.
 */
using System.Runtime.CompilerServices;
using System;
namespace TELBEZO.PAL.Models
{
    public class LogAddInOldDTO
    {
        private int id;
        /// <summary>
        /// This is an integer session key; nothing here maps it to the Guid DocSessionID of
        /// LogAddInDTO, so the upgrade cannot derive the new key from this value.
        /// </summary>
        private int docSessionId;
        private string name;
        private DateTime logDateTime;
        /// <summary>
        /// This is the same LogDocSessionDTO type as in LogAddInDTO, yet the upgrader does not copy
        /// it across.
        /// </summary>
        private LogDocSessionDTO logDocument;
        public int ID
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

        public int DocSessionID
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
        public LogAddInOldDTO()
        {
        }
    }
}
