using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    public partial class Commands
    {
        /// <summary>Zooms to the given profile views.</summary>
        internal static void ZoomToProfileViews(List<ObjectId> viewIds)
        {
            ZoomToEntities(new ObjectIdCollection(viewIds.ToArray()));
        }
    }
}
