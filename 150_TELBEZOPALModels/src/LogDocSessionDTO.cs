/*
 * Carries one session record for a document as plain auto-properties with no logic or validation;
 * each member holds whatever the caller assigns, and an unset one keeps its type's default.
 */
using System;

namespace TELBEZO.PAL.Models
{ 
    public class LogDocSessionDTO
    {
		/// <summary>
		/// Stays Guid.Empty until assigned; nothing here generates it.
		/// </summary>
		public Guid ID { get; set; }
		/// <summary>
		/// Nullable, so a record may have no project, while CompanyID reads zero when unset.
		/// </summary>
		public int? ProjectID { get; set; }
		public int CompanyID { get; set; }
		public string MachineName { get; set; }
		public string UserName { get; set; }
		public string Server { get; set; }
		public string CentralFileName { get; set; }
		public string CentralFilePath { get; set; }
		public string ShortFileName { get; set; }
		public string LocalFileName { get; set; }
		public int LocalFileSize { get; set; }
		public string RevitVersion { get; set; }
		public bool IsAudit { get; set; }
		/// <summary>
		/// When unset, this and STCDateTime read as DateTime.MinValue, not null.
		/// </summary>
		public DateTime DocDateTime { get; set; }
		public double LoadTime { get; set; }
		public double STCDuration { get; set; }
		public DateTime STCDateTime { get; set; }
		public double SessionHours { get; set; }
		/// <summary>
		/// Counts default to zero and no range is checked, so negative values are accepted.
		/// </summary>
		public int PhaseCt { get; set; }
		public int DesOptCt { get; set; }
		public int WorksetCt { get; set; }
		public int WorksetEditCt { get; set; }
		public int WorksetOpenCt { get; set; }
		public int ViewCt { get; set; }
		public int GroupCt { get; set; }
		public int FamilyCt { get; set; }
		public int InstanceCt { get; set; }
		public int UnplacedFamilyCt { get; set; }
		public int InPlaceCt { get; set; }
		public int UnPlacedRoomCt { get; set; }
		public int UnenclosedRoomCt { get; set; }
		public int PlacedRoomCt { get; set; }
		public int UnPlacedSpaceCt { get; set; }
		public int UnenclosedSpaceCt { get; set; }
		public int PlacedSpaceCt { get; set; }
		public int MaterialCt { get; set; }
		public int ViewFilterCt { get; set; }
		public int LevelCt { get; set; }
		public int ElemAddedCt { get; set; }
		public int ElemDeletedCt { get; set; }
		public int ElemModifiedCt { get; set; }
		public int WarningCt { get; set; }
		public bool HasClosed { get; set; }
		public string BasePoint { get; set; }
		public string SurveyPoint { get; set; }
		/// <summary>
		/// Nullable, so a missing angle stays null rather than zero.
		/// </summary>
		public double? AngleToTrueNorth { get; set; }
		public string SiteLatLong { get; set; }
		public bool Status { get; set; }
		/// <summary>
		/// Assigned independently of CompanyID; nothing here keeps the two consistent.
		/// </summary>
		public CompanyDTO Company { get; set; }
	}
}
