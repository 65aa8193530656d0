/*
 * Gives an entity's own ObjectId, its parent and block ObjectIds, and its SheetGeneratorEntityType
 * category.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorEntity
    {
        ObjectId ParentId { get; }

        ObjectId BlockId { get; }

        ObjectId ObjectId { get; }

        SheetGeneratorEntityType EntityType { get; }
    }
}
