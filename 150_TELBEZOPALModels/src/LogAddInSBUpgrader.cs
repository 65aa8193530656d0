/*
 * Converts old add-in log records into LogAddInDTO records, one per input in the same order, all
 * tied to the caller's session guid.
 */
using System;
 using System.Collections.Generic;
 
 namespace TELBEZO.PAL.Models
 {
     public class LogAddInSBUpgrader
     {
         public static List<LogAddInDTO> Upgrade(List<LogAddInSBDTO> oldList, Guid guid)
         {
             var newList = new List<LogAddInDTO>();
             foreach (var oldReg in oldList)
             {
                 // The old record's DocSessionId, Id and LogDocument are not copied.
                 var newReg = new LogAddInDTO
                 {
                     DocSessionID = guid,
                     Name = oldReg.Name,
                     LogDateTime = oldReg.LogDateTime
                 };
                 newList.Add(newReg);
             }
             return newList;
         }
     }
 }
