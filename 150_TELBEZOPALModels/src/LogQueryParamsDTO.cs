/*
 * Carries a document GUID and a date-time, both as strings, for log queries.
 */
namespace TELBEZO.PAL.Models
{
    public class LogQueryParamsDTO
    {
        public string DocGUID { get; set; }
        public string DocDateTime { get; set; }
    }
}
