/*
 * Converts an old-format document session record into the current format by copying every field
 * across, taking the new ID from the caller and always setting Status to true. The only computed
 * field is CentralFilePath, taken from CentralFileName.
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.PAL.Models
{
	public class LogDocSessionUpgrader
	{
		/// <summary>
		/// Prevents the JIT from inlining this method, so it keeps its own stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static LogDocSessionDTO Upgrade(LogDocSessionOldDTO oldVersion, Guid guid)
		{
			string sFX = string.Empty;
			// LastIndexOf returns -1 when the string from that lookup is absent and 0 when it is
			// found only at the very start, and both cases skip trimming. A null oldVersion or
			// CentralFileName throws here.
			if (oldVersion.CentralFileName.LastIndexOf(XI7o9Rrkw1I6Plj98o.m4bpguG5abU260W8Ln.IAINEKCBINEOCMEPKBPPHBJPHJDGIMIOJIKO(0)) > 0)
			{
				sFX = Common.RemoveLastSegment(oldVersion.CentralFileName);
			}
			else
			{
				// Without a usable match past the first character, the whole central file name
				// doubles as the path.
				sFX = oldVersion.CentralFileName;
			}

			// ID comes from the guid argument rather than the old record, and Status is set to
			// true whatever the old record held.
			return new LogDocSessionDTO
			{
				ID = guid,
				ProjectID = oldVersion.ProjectID,
				CompanyID = oldVersion.CompanyID,
				MachineName = oldVersion.MachineName,
				UserName = oldVersion.UserName,
				Server = oldVersion.Server,
				CentralFileName = oldVersion.CentralFileName,
				CentralFilePath = sFX,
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
				WorksetEditCt = oldVersion.WorksetEditCt,
				WorksetOpenCt = oldVersion.WorksetOpenCt,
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
				BasePoint = oldVersion.BasePoint,
				SurveyPoint = oldVersion.SurveyPoint,
				AngleToTrueNorth = oldVersion.AngleToTrueNorth,
				SiteLatLong = oldVersion.SiteLatLong,
				Status = true
			};
		}
	}
}
