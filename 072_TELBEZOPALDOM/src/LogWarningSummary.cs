/*
 * Holds a warning summary: element ids, a description and a warning count.
 */
namespace TELBEZO.PAL.DOM
{
    public class LogWarningSummary : BaseChildEntity
    {
        public LogWarningSummary()
        {
        }

        public string ElementIds { get; set; }

        public string Description { get; set; }

        public int WarningCt { get; set; }
    }
}
