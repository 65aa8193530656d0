/*
 * Carries one logged event in short form, identified by Guids and linked to its document session
 * through DocSessionID.
 */
namespace TELBEZO.PAL.Models
{
    public class LogEventShortDTO
    {
        public System.Guid ID { get; set; }
        public System.Guid DocSessionID { get; set; }
        public string EventName { get; set; }
        public string ViewName { get; set; }
        public int ActionCt { get; set; }
        public System.DateTime EventDateTime { get; set; }
        public double EventDuration { get; set; }
    }
}
