using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.Extensions
{
    /// <summary>
    /// The drawings a database references (written from DatabaseInfo, its caller).
    /// </summary>
    internal static class DatabaseExtensions
    {
        /// <summary>The xref nodes the host drawing references directly (their blocks stand in the host).</summary>
        public static IEnumerable<XrefGraphNode> GetXrefs(this Database db)
        {
            var root = db.GetHostDwgXrefGraph(false).RootNode;
            for (int i = 0; i < root.NumOut; i++)
            {
                yield return (XrefGraphNode)root.Out(i);
            }
        }
    }
}
