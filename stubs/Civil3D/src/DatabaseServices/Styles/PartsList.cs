// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartsList: a named parts list and its part families, kept in the
// drawing as an object of its own.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PartsList : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;

        public List<ObjectId> PartFamilyIds { get; set; } = new List<ObjectId>();

        public int PartFamilyCount => PartFamilyIds.Count;

        public ObjectId this[int index] => PartFamilyIds[index];
    }
}
