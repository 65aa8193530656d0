/*
 * Contract for a tracked drawing object: its ids and which entity kind it is.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorEntity
    {
        ObjectId Handle { get; }
        ObjectId OwnerId { get; }
        ObjectId ObjectId { get; }
        SheetGeneratorEntityType Type { get; }
    }
}
