/*
 * Three string properties with no logic; EndDate is kept as text, so no date parsing happens here.
 */
namespace TELBEZO.PAL.Models
{
    public class QrySubscriptionDTO
    {
        public string CompanyId { get; set; }
        public string SerialNumber { get; set; }
        public string EndDate { get; set; }
    }
}
