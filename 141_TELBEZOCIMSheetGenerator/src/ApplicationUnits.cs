/*
 * Two unit systems the application can work in: imperial or metric.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal enum ApplicationUnits
    {
        Imperial,
        Metric
    }
}
