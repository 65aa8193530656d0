/*
 * Holds a crash log entry in the older shape, with the same fields as LogCrashDTO but int ID and
 * DocSessionID instead of Guids.
 */
using System;
 
 namespace TELBEZO.PAL.Models
 {
     public class LogCrashOldDTO
     {
         public LogCrashOldDTO()
         {
         }
 
         #region Propriedades
         /// <summary>
         /// LogCrashUpgrader discards both int keys, creating a new Guid ID and using a session
         /// Guid supplied by its caller.
         /// </summary>
         public int ID { get; set; }
         public int DocSessionID { get; set; }
         public string UserName { get; set; }
         public string CentralFileName { get; set; }
         public string LocalFileName { get; set; }
         public string RevitVersion { get; set; }
         public int LocalFileSize { get; set; }
         public DateTime ExceptionDateTime { get; set; }
         public string Description { get; set; }
         public DateTime LogDateTime { get; set; }
         public LogDocSessionDTO LogDocument { get; set; }
         #endregion
     }
 }
