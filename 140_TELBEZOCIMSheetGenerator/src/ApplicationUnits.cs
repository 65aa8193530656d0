/*
 * Names the two unit systems; Imperial is zero and so is the default value.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal enum ApplicationUnits
    {
        Imperial,
        Metric
    }
}
