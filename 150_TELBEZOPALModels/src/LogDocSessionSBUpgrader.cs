/*
 * Converts a session record in the older LogDocSessionSBDTO shape into a full LogDocSessionDTO in
 * one static call, with no shared state. Values the old record has are copied field by field. A
 * folder path is derived from the central file name. Every field the old shape lacks gets a fixed
 * value.
 */
using System;
using System.Runtime.CompilerServices;


namespace TELBEZO.PAL.Models
{
    public class LogDocSessionSBUpgrader
    {
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static LogDocSessionDTO Upgrade(LogDocSessionSBDTO oldVersion,  Guid guid)
        {
            // The path is worked out before the result is built, so the object initializer stays a
            // plain list of assignments; a null CentralFileName throws NullReferenceException
            // here.
            string centralFilePath = "";
            // Only a backslash after the first character triggers trimming: for "S:\Proj\A.rvt"
            // the index is 7 and the last segment is removed, while a name with no backslash
            // (index -1) or one starting with it (index 0) is kept whole.
            if (oldVersion.CentralFileName.LastIndexOf("\\") > 0)
                centralFilePath = Common.RemoveLastSegment(oldVersion.CentralFileName);
            else
                centralFilePath = oldVersion.CentralFileName;
            // ID keeps the old Id; ProjectID, CompanyID, MachineName, the workset edit and open
            // counts, the site fields and Status get constant values because the old record has no
            // source for them.
            return new LogDocSessionDTO
            {
                ID = oldVersion.Id,
                ProjectID = null,
                CompanyID = 1,
                MachineName = "",
                UserName = oldVersion.UserName,
                Server = oldVersion.Server,
                CentralFileName = oldVersion.CentralFileName,
                CentralFilePath = centralFilePath,
                ShortFileName = oldVersion.ShortFileName,
                LocalFileName = oldVersion.LocalFileName,
                LocalFileSize = oldVersion.LocalFileSize,
                RevitVersion = oldVersion.RevitVersion,
                IsAudit = oldVersion.IsAudit,
                DocDateTime = oldVersion.DocDateTime,
                LoadTime = oldVersion.LoadTime,
                STCDuration = oldVersion.STCDuration,
                STCDateTime = oldVersion.STCDateTime,
                SessionHours = oldVersion.SessionHours,

                PhaseCt = oldVersion.PhaseCt,
                DesOptCt = oldVersion.DesOptCt,
                WorksetCt = oldVersion.WorksetCt,
                WorksetEditCt = 0,
                WorksetOpenCt = 0,
                ViewCt = oldVersion.ViewCt,
                GroupCt = oldVersion.GroupCt,
                FamilyCt = oldVersion.FamilyCt,
                InstanceCt = oldVersion.InstanceCt,
                UnplacedFamilyCt = oldVersion.UnplacedFamilyCt,
                InPlaceCt = oldVersion.InPlaceCt,
                UnPlacedRoomCt = oldVersion.UnPlacedRoomCt,
                UnenclosedRoomCt = oldVersion.UnenclosedRoomCt,
                PlacedRoomCt = oldVersion.PlacedRoomCt,
                UnPlacedSpaceCt = oldVersion.UnPlacedSpaceCt,
                UnenclosedSpaceCt = oldVersion.UnenclosedSpaceCt,
                PlacedSpaceCt = oldVersion.PlacedSpaceCt,
                MaterialCt = oldVersion.MaterialCt,
                ViewFilterCt = oldVersion.ViewFilterCt,
                LevelCt = oldVersion.LevelCt,
                ElemAddedCt = oldVersion.ElemAddedCt,
                ElemDeletedCt = oldVersion.ElemDeletedCt,
                ElemModifiedCt = oldVersion.ElemModifiedCt,
                WarningCt = oldVersion.WarningCt,

                HasClosed = oldVersion.HasClosed,
                BasePoint = "",
                SurveyPoint = "",
                AngleToTrueNorth = 0,
                SiteLatLong = "",
                Status = true
            };
        }
    }
}
