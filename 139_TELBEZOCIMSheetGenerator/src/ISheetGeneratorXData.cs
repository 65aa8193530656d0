/*
 * Contract for extended data objects that write themselves out as a string.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorXData
    {
        string Serialize();
    }
}
