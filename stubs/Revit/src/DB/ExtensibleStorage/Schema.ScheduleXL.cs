// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.Schema (members ScheduleXL calls): erasing a schema (it is no
// longer found by Lookup).
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Schema
    {
        public static void EraseSchemaAndAllEntities(Schema schema, bool overrideWriteAccessWithUserPermission)
        {
            if (schema != null) Registered.Remove(schema.GUID);
        }
    }
}
