/*
 * Holds one crash log entry: user, central and local file names, application version, local file
 * size, exception time, description, log time and linked document session.
 */
using System;
 
 namespace TELBEZO.PAL.Models
 {
     public class LogCrashDTO
     {
         public LogCrashDTO()
         {           
         }
 
         #region Propriedades
         /// <summary>
         /// ID and DocSessionID are Guids here, unlike the int keys of LogCrashOldDTO that
         /// LogCrashUpgrader converts from.
         /// </summary>
         public Guid ID { get; set; }
         public Guid DocSessionID { get; set; }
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
