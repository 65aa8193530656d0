// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartsList: a pipe network's parts list, kept in the drawing as an
// object of its own: its name and part families; the parts it offers are the parts it owns (Part.GetAvailableParts).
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
