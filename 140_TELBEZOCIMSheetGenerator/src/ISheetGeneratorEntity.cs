/*
 * Exposes an entity's AutoCAD ObjectIds (its own, its owner's and a block table record's) plus its
 * SheetGeneratorEntityType.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorEntity
    {
        ObjectId BlockTableRecordID { get; }

        ObjectId ObjectID { get; }

        ObjectId OwnerID { get; }

        SheetGeneratorEntityType Type { get; }
    }
}
