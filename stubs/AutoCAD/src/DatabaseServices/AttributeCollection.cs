// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeCollection: the ids of a block reference's attributes.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class AttributeCollection : List<ObjectId>
    {
    }
}
