/*
 * Abstract base that gives providers a public DBObject field, which is null until assigned.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator.Classes.Providers
{
    abstract class BaseProvider
    {
        

        public DBObject DBObject = null;

        
    }


}
