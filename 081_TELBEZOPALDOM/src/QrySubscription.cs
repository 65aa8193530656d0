/*
 * A subscription query row; every field, EndDate included, is held as a string.
 */
namespace TELBEZO.PAL.DOM
{
    public class QrySubscription
    {
        public string CompanyId { get; set; }
        public string SerialNumber { get; set; }
        public string EndDate { get; set; }
    }
}
