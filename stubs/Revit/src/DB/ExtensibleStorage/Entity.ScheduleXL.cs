// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.Entity (members ScheduleXL calls): the GUID of its schema
// (the empty GUID for an entity of no schema).
using System;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Entity
    {
        public Guid SchemaGUID => Schema?.GUID ?? Guid.Empty;
    }
}
