/*
 * Turns one old int-keyed project-change record into a LogDocumentProjChangeDTO, using the
 * caller's Guid as the new ID and copying the file name, project IDs, user and date.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogDocumentProjChangeUpgrader
    {
        public static LogDocumentProjChangeDTO Upgrade(LogDocumentProjChangeOldDTO oldVersion, Guid guid)
        {
            // A null oldVersion throws NullReferenceException at the first property read.
            LogDocumentProjChangeDTO newVersion = new LogDocumentProjChangeDTO()
            {
                ID = guid,
                CentralFileName = oldVersion.CentralFileName,
                OldProjID = oldVersion.OldProjID,
                NewProjID = oldVersion.NewProjID,
                UserName = oldVersion.UserName,
                DateCreated = oldVersion.DateCreated
            };

            return newVersion;
        }
    }
}
