/*
 * An implementer turns its data into a string through Serialize.
 */
namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorXData
    {
        string Serialize();
    }
}
