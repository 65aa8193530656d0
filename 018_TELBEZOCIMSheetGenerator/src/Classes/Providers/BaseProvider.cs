/*
 * Abstract base that gives derived providers a public AutoCAD DBObject field as context.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator.Classes.Providers
{
    internal abstract class BaseProvider
    {
        public DBObject context;
    }
}
