using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace TELBEZO.PAL.DOM
{
    /// <summary>
    /// This is the class that defines the LogDocSession table object.
    /// </summary>
    [Table("LogDocSession", Schema ="pal")]
    public class LogDocSession
    {
        /// <summary>
        /// Guid key used to join to the log databaseLogSource table, used to insert an entry to the LogDocSession table.
        /// </summary>
        [Key, Column(Order = 0)]
        public Guid ID { get; set; }

        /// <summary>
        /// int value of the project linked to the session. Not tied to the project for safety
        /// </summary>
        public int? ProjectID { get; set; }

        /// <summary>
        /// int value to the Company information(class) to link the doc session to the company
        /// </summary>
        [ForeignKey("Company"), Column(Order = 1)]
        public int CompanyID { get; set; }

        /// <summary>
        /// Navigation property to the Company
        /// </summary>
        public virtual Company Company { get; set; }

        /// <summary>
        /// Machine name of the user's.
        /// </summary>
        [StringLength(255)]
        public string MachineName { get; set; }

        /// <summary>
        /// Username of the current user accesssing the Revit model.
        /// </summary>
        [StringLength(100)]
        public string UserName { get; set; }

        /// <summary>
        /// The address of the server registered in the Revit model.
        /// </summary>
        [StringLength(255)]
        public string Server { get; set; }

        /// <summary>
        /// The central file name of the Revit model.
        /// </summary>
        [StringLength(255)]
        public string CentralFileName { get; set; }

        /// <summary>
        /// Full path for the Central file name 
        /// </summary>
        [StringLength(255)]
        public string CentralFilePath { get; set; }

        /// <summary>
        /// Short name of the revit file being updated
        /// </summary>
        [StringLength(255)]
        public string ShortFileName { get; set; }

        /// <summary>
        /// Full path for the local file taken out of the Central Path.
        /// </summary>
        [StringLength(255)]
        public string LocalFileName { get; set; }

        /// <summary>
        /// Size of the local file being accessed.
        /// </summary>
        public int LocalFileSize { get; set; }

        /// <summary>
        /// Collaboration version of the Revit that the user is accessing the model with/
        /// </summary>
        [StringLength(50)]
        public string RevitVersion { get; set; }

        /// <summary>
        /// True if audit being performed in the Revit session.
        /// </summary>
        public bool IsAudit { get; set; }

        /// <summary>
        /// DateTime of the session access.
        /// </summary>
        [Required]
        public DateTime DocDateTime { get; set; }

        /// <summary>
        /// Time in seconds to load the Revit Model from the server.
        /// </summary>
        public double LoadTime { get; set; }

        /// <summary>
        /// Duration in seconds to save the Revit model. Not used
        /// </summary>
        public double STCDuration { get; set; }

        /// <summary>
        /// Date and time in hours of when the session was saved.
        /// </summary>
        public DateTime STCDateTime { get; set; }

        /// <summary>
        /// Total saved session hours in workset coordination studies.
        /// </summary>
        public double SessionHours { get; set; }

        /// <summary>
        /// Count of phases in the Revit file.
        /// </summary>
        public int PhaseCt { get; set; }

        /// <summary>
        /// Count of Design Options in the Revit file.
        /// </summary>
        public int DesOptCt { get; set; }

        /// <summary>
        /// The count of views in the Revit file.
        /// </summary>
        public int ViewCt { get; set; }

        /// <summary>
        /// The count of the active worksets in the project being accessed in the Revit session.
        /// </summary>
        public int WorksetCt { get; set; }

        /// <summary>
        /// Count of Workset items that had been edited in the Revit session.
        /// </summary>
        public int WorksetEditCt { get; set; }

        /// <summary>
        /// Count of Wotksets that had been opened in the Revit session.
        /// </summary>
        public int WorksetOpenCt { get; set; }

        /// <summary>
        /// Count of Groups in the Revit File.
        /// </summary>
        public int GroupCt { get; set; }

        /// <summary>
        /// Count of Families in the Revit File.
        /// </summary>
        public int FamilyCt { get; set; }

        /// <summary>
        /// Count of instances in the Revit File.
        /// </summary>
        public int InstanceCt { get; set; }

        /// <summary>
        /// Count of unplaced families in the Revit File.
        /// </summary>
        public int UnplacedFamilyCt { get; set; }

        /// <summary>
        /// Count of In-Place families in the Revit File.
        /// </summary>
        public int InPlaceCt { get; set; }

        /// <summary>
        /// Count of unplaced room in the Revit File.
        /// </summary>
        public int UnPlacedRoomCt { get; set; }

        /// <summary>
        /// Count of unenclosed rooms in the Revit File.
        /// </summary>
        public int UnenclosedRoomCt { get; set; }

        /// <summary>
        /// Count of placed rooms in the Revit file.
        /// </summary>
        public int PlacedRoomCt { get; set; }

        /// <summary>
        /// Count of unplaced spaces in the Revit file.
        /// </summary>
        public int UnPlacedSpaceCt { get; set; }

        /// <summary>
        /// Count of unenclosed spaces in the Revit File.
        /// </summary>
        public int UnenclosedSpaceCt { get; set; }

        /// <summary>
        /// Count of placed spaces in the Revit File.
        /// </summary>
        public int PlacedSpaceCt { get; set; }

        /// <summary>
        /// Count of the materials in the Revit file.
        /// </summary>
        public int MaterialCt { get; set; }

        /// <summary>
        /// Count of view filters in the Revit File.
        /// </summary>
        public int ViewFilterCt { get; set; }

        /// <summary>
        /// Count of the levels in the Revit file.
        /// </summary>
        public int LevelCt { get; set; }

        /// <summary>
        /// count of elements in the Revit File created during the Revit session.
        /// </summary>
        public int ElemAddedCt { get; set; }

        /// <summary>
        /// Count of the elements deleted during the Revit session in the Revit File.
        /// </summary>
        public int ElemDeletedCt { get; set; }

        /// <summary>
        /// Count of the elements modified in the Revit session.
        /// </summary>
        public int ElemModifiedCt { get; set; }

        /// <summary>
        /// Count of warnings in the Revit file during the session.
        /// </summary>
        public int WarningCt { get; set; }

        /// <summary>
        /// True if the session has been closed.
        /// </summary>
        public bool HasClosed { get; set; }

        /// <summary>
        /// Status flag of the session.
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// Site Base point in the x,y,z coordinate and angle it is rotated.
        /// </summary>
        [StringLength(50)]
        public string BasePoint { get; set; }

        /// <summary>
        /// Survey point (x,y,z) and angle off in the Revit model.
        /// </summary>
        [StringLength(50)]
        public string SurveyPoint { get; set; }

        /// <summary>
        /// Angle of True North from the Project North in the Revit model.
        /// </summary>
        public double? AngleToTrueNorth { get; set; }

        /// <summary>
        /// Site Long Lat from teh Revit model.
        /// </summary>
        [StringLength(50)]
        public string SiteLatLong { get; set; }

        /// <summary>
        /// Creates a session with default values.
        /// </summary>
        public LogDocSession()
        {
            // New records link to the Company whose key is 1 unless the caller sets another value.
            // Because CompanyID is a foreign key, a Company row with that key must exist when the
            // record is saved, or the insert fails.
            CompanyID = 1;
            // Text columns start as empty strings rather than null, so a record saved without them
            // stores empty text instead of null. Values assigned later must still fit the
            // StringLength limits, which are 255 characters for most names and paths here.
            MachineName = "";
            UserName = "";
            Server = "";
            CentralFileName = "";
            CentralFilePath = "";
            ShortFileName = "";
            LocalFileName = "";
            // RevitVersion has a 50 character limit, stricter than the file and path fields.
            RevitVersion = "";
            // DateTime.Today is local midnight, and ToUniversalTime shifts it by the machine's
            // offset. On a machine at UTC+2, midnight on the 10th is stored as 22:00 UTC on the
            // 9th. The stored default therefore depends on the time zone of the machine that
            // creates the record. Callers that need the real access time must overwrite it.
            DocDateTime = DateTime.Today.ToUniversalTime();
            // STCDateTime is a non-nullable DateTime, so it would otherwise start at
            // DateTime.MinValue. It gets the same UTC-shifted midnight as DocDateTime, so both
            // defaults are equal. A record that is never saved cannot be told apart from one saved
            // at that moment.
            STCDateTime = DateTime.Today.ToUniversalTime();
            // New sessions start out marked as closed. Code that tracks an open session must set
            // this to false itself.
            HasClosed = true;
            // Status defaults to true for the same reason. Only an explicit assignment stores
            // false.
            Status = true;
            // BasePoint, SurveyPoint and SiteLatLong each allow only 50 characters. Formatted
            // coordinate text longer than that fails validation on save.
            BasePoint = "";
            SurveyPoint = "";
            // AngleToTrueNorth is nullable, but the constructor sets it to 0, so null is stored
            // only when a caller assigns it. A stored 0 may be either a measured angle or this
            // default.
            AngleToTrueNorth = 0d;
            // Fields not set here keep their type defaults. ProjectID stays null, and the count,
            // size and time fields stay at 0, so a zero count may also mean the value was never
            // filled in.
            SiteLatLong = "";
        }
    }
}
