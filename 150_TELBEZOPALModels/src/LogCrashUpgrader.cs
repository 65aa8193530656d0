/*
 * Converts one old crash log record into a LogCrashDTO, copying its text, size and time fields
 * unchanged.
 */
using System;
 
 namespace TELBEZO.PAL.Models
 {
     public class LogCrashUpgrader
     {
         public static LogCrashDTO Upgrade(LogCrashOldDTO oldVersion, Guid guid)
         {
             // ID is a fresh Guid on every call, so upgrading the same record twice yields two
             // different IDs; LogDocument is not copied and stays null.
             return new LogCrashDTO
             {
                 ID = Guid.NewGuid(),
                 DocSessionID = guid,
                 UserName = oldVersion.UserName,
                 CentralFileName = oldVersion.CentralFileName,
                 LocalFileName = oldVersion.LocalFileName,
                 RevitVersion = oldVersion.RevitVersion,
                 LocalFileSize = oldVersion.LocalFileSize,
                 ExceptionDateTime = oldVersion.ExceptionDateTime,
                 Description = oldVersion.Description,
                 LogDateTime = oldVersion.LogDateTime
             };
         }
     }
 }
