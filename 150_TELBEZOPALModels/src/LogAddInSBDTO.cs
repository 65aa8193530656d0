/*
 * Describes one add-in log entry: its Guid, owning session Guid, name, timestamp and linked
 * session object.
 */
using System;
 
 namespace TELBEZO.PAL.Models
 {
     public class LogAddInSBDTO
     {
         #region Propriedades
         public Guid Id { get; set; }
         public Guid DocSessionId { get; set; }
         public string Name { get; set; }
         public DateTime LogDateTime { get; set; }
         public LogDocSessionDTO LogDocument { get; set; }
         #endregion
     }
 }
