namespace TELBEZO.PAL.DOM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;

    /// <summary>
    /// DOM primary data objects for recording individual events within a particular Revit usage session
    /// - LT-MODL-START-AND-VIEW-I-CA code for storing time and score data along with any associated information.
    /// </summary>
    [Table("LogEvent", Schema = "pal")]
    public class LogEvent
    {
        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-UUID code for storing a unique ID for each LogEvent object.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public Guid ID { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing DocSessionID property which refers to the primary key of the document session to which the event belongs.
        /// - This is a foreign key property for the LogDocument navigation property.
        /// </summary>
        [Column(Order = 1)]
        [ForeignKey("LogDocument")]
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing EventID property which is set to the event ID from the Revit session event log for each associated time and score record object.
        /// </summary>
        public int EventId { get; set; }

        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-S10 code for storing EventType property which is the text description of the event type, EVENT or ACTION, for easier interpretation when examining records in the SQL tables.
        /// </summary>
        [Required]
        [StringLength(10)]
        public string EventType { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-S25 code for storing EventName property which is the text description of the event type for each associated time and score record object. Refer to text currently shown on Revit's event log.
        /// </summary>
        [Required]
        [StringLength(25)]
        public string EventName { get; set; }

        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-S100 code for storing ViewName property which is set to the description of the current view when a particular event occurs.
        /// </summary>
        [StringLength(100)]
        public string ViewName { get; set; }

        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-INT code for storing OpenViewCt property which is set to the number of open views at the time of the event.
        /// </summary>
        public int OpenViewCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-S255 code for storing ActiveWorksetName property which is set to the name of the active workset at the time of the event.
        /// </summary>
        [StringLength(255)]
        public string ActiveWorksetName { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing ActionCt property which is set to the number of sequential ACTION logging events for that document session immediately preceding each EVENT.
        /// </summary>
        public int? ActionCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing FamilyWorksetOpenCt property which is set to the number of open family worksets.
        /// </summary>
        public int? FamilyWorksetOpenCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing FamilyWorksetEditCt property which is set to the number of editable family worksets.
        /// </summary>
        public int? FamilyWorksetEditCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing StandardWorksetOpenCt property which is set to the number of open standard worksets.
        /// </summary>
        public int? StandardWorksetOpenCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing StandardWorksetEditCt property which is set to the number of editable standard worksets.
        /// </summary>
        public int? StandardWorksetEditCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing UserWorksetOpenCt property which is set to the number of open user worksets.
        /// </summary>
        public int? UserWorksetOpenCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing UserWorksetEditCt property which is set to the number of editable user worksets.
        /// </summary>
        public int? UserWorksetEditCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing ViewWorksetOpenCt property which is set to the number of open view worksets.
        /// </summary>
        public int? ViewWorksetOpenCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing ViewWorksetEditCt property which is set to the number of editable view worksets.
        /// </summary>
        public int? ViewWorksetEditCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-DT code for storing EventDateTime property which is set to the universal (GMT) time that a particular event occurs.
        /// </summary>
        [Required]
        public DateTime EventDateTime { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-DBL code for storing EventDuration property which is set to the duration of a particular event.
        /// </summary>
        public double EventDuration { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-LOGDOCSESSION code for defining an object property to hold a reference to the associated LogDocSession object for this object.
        /// </summary>
        public virtual LogDocSession LogDocument { get; set; }

        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-CONSTRUCTOR code for creating an instance of the LogEvent class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LogEvent()
        {
            //  LT-MODL-START-AND-VIEW-ID
            this.ID = Guid.NewGuid();

            this.DocSessionID = Guid.Empty;

            //  LT-MODL-START-AND-VIEW-EVENT-TYPE
            this.EventType = PalGlobal.GetRandomString(12);

            //  LT-MODL-START-AND-VIEW-EVENT-NAME
            this.EventName = PalGlobal.GetRandomString(12);

            //  LT-MODL-START-AND-VIEW-VIEW-NAME
            this.ViewName = PalGlobal.GetRandomString(12);

            //  LT-MODL-START-AND-VIEW-EVENT-DATETIME
            this.EventDateTime = DateTime.Today.ToUniversalTime();
        }
    }
}
