/*
 * A plain data-carrying class with only auto-properties and no logic: it groups identifiers, file
 * names and sizes, timings, per-category integer counts, location strings and a linked company
 * object into one record.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class LogDocSessionOldDTO
    {
        public int ID { get; set; }
        public Guid GUID { get; set; }
        /// <summary>
        /// Nullable, so a record can carry no project at all, while CompanyID is a plain int that
        /// reads zero until assigned.
        /// </summary>
        public int? ProjectID { get; set; }
        public int CompanyID { get; set; }
        public string MachineName { get; set; }
        public string UserName { get; set; }
        public string Server { get; set; }
        public string CentralFileName { get; set; }
        public string ShortFileName { get; set; }
        public string LocalFileName { get; set; }
        /// <summary>
        /// Held as an int, so sizes above 2,147,483,647 cannot be stored here.
        /// </summary>
        public int LocalFileSize { get; set; }
        public string RevitVersion { get; set; }
        public bool IsAudit { get; set; }
        public DateTime DocDateTime { get; set; }
        public double LoadTime { get; set; }
        public double STCDuration { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime STCDateTime { get; set; }
        public double SessionHours { get; set; }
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
        /// Nullable, so null marks an absent angle, whereas 0.0 is a real value.
        /// </summary>
        public double? AngleToTrueNorth { get; set; }
        public string SiteLatLong { get; set; }
        /// <summary>
        /// Starts null, and nothing in this class keeps it consistent with CompanyID; callers must
        /// set both.
        /// </summary>
        public CompanyDTO Company { get; set; }
    }
}
