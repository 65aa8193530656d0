/*
 * Unit system the application works in, either imperial or metric.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal enum ApplicationUnits
    {
        Imperial,
        Metric
    }
}
