/*
 * A site entity exposes only its ObjectId and its SheetGeneratorEntityType category.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    internal interface ISheetGeneratorSiteEntity
    {
        ObjectId ObjectId { get; }

        SheetGeneratorEntityType EntityType { get; }
    }
}
