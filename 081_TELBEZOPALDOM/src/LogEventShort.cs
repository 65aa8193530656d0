namespace TELBEZO.PAL.DOM
{
    using System;

    /// <summary>
    /// DOM data objects for recording a short form of individual events within a particular Revit usage session
    /// - LT-MODL-START-AND-VIEW-I-CA code for storing time and score data along with any associated information.
    /// </summary>
    public class LogEventShort
    {
        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-UUID code for storing a unique ID for each LogEventShort object.
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing DocSessionID property which refers to the primary key of the document session to which the event belongs.
        /// </summary>
        public Guid DocSessionID { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-S25 code for storing EventName property which is the text description of the event type for each associated time and score record object. Refer to text currently shown on Revit's event log.
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-S100 code for storing ViewName property which is set to the description of the current view when a particular event occurs.
        /// </summary>
        public string ViewName { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-INT code for storing ActionCt property which is set to the number of sequential ACTION logging events for that document session immediately preceding each EVENT.
        /// </summary>
        public int? ActionCt { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-DT code for storing EventDateTime property which is set to the universal (GMT) time that a particular event occurs.
        /// </summary>
        public DateTime EventDateTime { get; set; }

        /// <summary>
        /// - LT-MODL-START-AND-VIEW-DBL code for storing EventDuration property which is set to the duration of a particular event.
        /// </summary>
        public double EventDuration { get; set; }

        /// <summary>
        ///  - LT-MODL-START-AND-VIEW-CONSTRUCTOR code for creating an instance of the LogEventShort class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LogEventShort()
        {
            //  LT-MODL-START-AND-VIEW-ID
            this.ID = Guid.Empty;

            // This short record carries the same core values as LogEvent, with the same defaults,
            // but has no table mapping, key attribute or navigation property. DocSessionID here is
            // a plain value, so nothing on this class enforces a link to a document session.
            // EventName and ViewName start with text from
            // PalGlobal.GetRandomString(12) instead of null. EventDateTime starts as
            // local midnight converted to universal time. With a local offset of +02:00, that
            // gives 22:00 UTC on the day before the local date. EventDuration starts at zero, and
            // ActionCt starts as null.
            this.DocSessionID = Guid.Empty;

            //  LT-MODL-START-AND-VIEW-EVENT-NAME
            this.EventName = PalGlobal.GetRandomString(12);

            //  LT-MODL-START-AND-VIEW-VIEW-NAME
            this.ViewName = PalGlobal.GetRandomString(12);

            //  LT-MODL-START-AND-VIEW-EVENT-DATETIME
            this.EventDateTime = DateTime.Today.ToUniversalTime();
        }
    }
}
