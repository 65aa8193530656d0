// Stand-in for Autodesk.AutoCAD.Internal.ObjectContexts: giving an annotative object an annotation scale.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Internal
{
    public static class ObjectContexts
    {
        public static void AddContext(DBObject dbObject, ObjectContext context) => dbObject.AddContext(context);
    }
}
