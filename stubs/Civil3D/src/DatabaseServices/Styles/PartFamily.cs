// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartFamily: a family of pipes or structures of a parts list and
// its sizes; a size is found by its description.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PartFamily : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;

        /// <summary>Pipe or structure family.</summary>
        public DomainType Domain { get; set; }

        public List<ObjectId> PartSizeIds { get; set; } = new List<ObjectId>();

        public int PartSizeCount => PartSizeIds.Count;

        public ObjectId this[int index] => PartSizeIds[index];

        /// <summary>The size whose description this is; null id when none.</summary>
        public ObjectId this[string description] =>
            PartSizeIds.FirstOrDefault(id => ((PartSize)id.GetObject(OpenMode.ForRead)).Description == description);
    }
}
