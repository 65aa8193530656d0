// Stand-in for Autodesk.Civil.DatabaseServices.NetworkRule: a pipe network design rule and its numbers.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class NetworkRule : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public List<ParamDouble> ParamsDouble { get; set; } = new List<ParamDouble>();
    }
}
