/*
 * A Guid-keyed log entry recording an element ID and an integer action type with a timestamp,
 * linked to its document session through DocSessionID.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogElementDTO
    {
        #region Public Fields
        public Guid ID { get; set; }
        public Guid DocSessionID { get; set; }
        public int ElementId { get; set; }
        public int ActionType { get; set; }
        public DateTime LogDateTime { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
        #endregion
    }
}
