/*
 * Lets a transaction build a ModelSpaceBundle directly, passing the database and both open modes
 * through unchanged.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles
{
    static class ModelSpaceBundleExtensions
    {
        public static ModelSpaceBundle GetModelSpaceBundle(this Transaction transaction, Database database, OpenMode openMode = OpenMode.ForRead, OpenMode openModeTable = OpenMode.ForRead)
            => new ModelSpaceBundle(transaction, database, openMode, openModeTable);
    }
}
