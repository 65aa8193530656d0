/*
 * One chart point: a string date label and integer value.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Models
{
    public class UsageChartDataPoint
    {
        public string DateAxis { get; set; }

        public int ValueAxis { get; set; }
    }
}
