/*
 * An older int-keyed form of LogElementDTO with the same element, action and time fields;
 * LogElementUpgrader converts lists of it.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogElementOldDTO
    {
        #region Public Fields
        public int ID { get; set; }
        public int DocSessionID { get; set; }
        public int ElementId { get; set; }
        public int ActionType { get; set; }
        public DateTime LogDateTime { get; set; }
        public LogDocSessionDTO LogDocument { get; set; }
        #endregion
    }
}
