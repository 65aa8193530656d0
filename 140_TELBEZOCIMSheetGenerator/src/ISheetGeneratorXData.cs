/*
 * Implementers give a single string form of their data through Serialize.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorXData
    {
        string Serialize();
    }
}
