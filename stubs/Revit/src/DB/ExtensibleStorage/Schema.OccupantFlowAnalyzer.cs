// Stand-in for Revit's Autodesk.Revit.DB.ExtensibleStorage.Entity (member OccupantFlowAnalyzer calls): its schema's GUID.
using System;

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    public partial class Entity
    {
        public Guid SchemaGUID => Schema?.GUID ?? Guid.Empty;
    }
}
